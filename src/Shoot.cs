/*
 * Each Fire1 press spawns the bullet prefab at shootPosition and pushes it along that transform's
 * forward direction with shootForce.
 */
using UnityEngine;

public class Shoot : MonoBehaviour
{
    public Rigidbody prefabBullet;
    public float shootForce;
    public Transform shootPosition;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            Rigidbody clone;
            clone = (Rigidbody)Instantiate(prefabBullet, shootPosition.position, shootPosition.rotation);

            clone.rigidbody.AddForce(shootPosition.forward * shootForce);
        }
    }
}
