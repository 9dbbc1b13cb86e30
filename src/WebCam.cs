using UnityEngine;

public class WebCam : MonoBehaviour
{
    private WebCamTexture tex;
    public Skybox Sky;

    void Start()
    {
        // Uses the default camera device.
        tex = new WebCamTexture();
    }
    void Update()
    {
        // Runs every frame, keeping the sky textured with the live feed.
        Sky.material.mainTexture = tex;
        tex.Play();
    }
    void OnDisable()
    {
        // Releases the camera device; Update plays it again once enabled.
        if (tex != null)
        {
            tex.Stop();
        }
    }
}
