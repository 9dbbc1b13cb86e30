/*
 * Moves the object each frame from the vertical and horizontal input axes. The Run button swaps
 * the speed, and holding Fire2 swaps which of the two cameras is active. Holding Slow scales game
 * time down. Jump sets an upward velocity while the falling flag is false, and the collision
 * callbacks with objects tagged Floor keep that flag.
 */
using UnityEngine;

public class MyMovement : MonoBehaviour
{
    public float walkSpeed = 2, runSpeed = 9, jumpSpeed = 13;
    public float speed;
    public bool sloMo = false;
    public bool falling = false;

    public Camera cam, camZ;

    // Use this for initialization
    void Start()
    {
        cam.active = true;
        camZ.active = false;

        // Speed starts at walking pace; pressing and releasing Run in Update switch it between
        // runSpeed and walkSpeed.
        speed = walkSpeed; 


    }

    // Update is called once per frame
    void Update()
    {
        float translation = Input.GetAxis("Vertical") * speed;
        float straffe = Input.GetAxis("Horizontal") * speed;
        // Scaling by deltaTime makes speed units per second: axis 1 at speed 2 over a 0.02 s frame
        // moves 0.04 units.
        translation *= Time.deltaTime;
        straffe *= Time.deltaTime;
        this.transform.Translate(0, 0, translation);
        this.transform.Translate(straffe, 0, 0);

        if (Input.GetButtonDown("Run"))
            speed = runSpeed; 
        else if (Input.GetButtonUp("Run")) 
            speed = walkSpeed;

        if (Input.GetButtonDown("Fire2"))
        {
            cam.active = false;
            camZ.active = true;
        }
        if (Input.GetButtonUp("Fire2"))
        {
            cam.active = true;
            camZ.active = false;
        }

        if (Input.GetButtonDown("Slow"))
        {
            sloMo = true;

            // Time scale is only lowered from exactly 1, and release only restores it from exactly
            // 0.2, so other scale values are left alone.
            if (sloMo && Time.timeScale == 1)
                Time.timeScale = 0.2f;
        }
        if (Input.GetButtonUp("Slow"))
        {
            sloMo = false;

            if (sloMo == false && Time.timeScale == 0.2f)
                Time.timeScale = 1;
        }
        // Held Jump resets the upward velocity every frame until leaving the floor sets falling.
        if (Input.GetButton("Jump") && falling == false)
        {
            Vector3 velocity = this.rigidbody.velocity;
            velocity.y = jumpSpeed;
            rigidbody.velocity = velocity;
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Floor")
            falling = false;
    }

    void OnCollisionExit(Collision other)
    {
        if (other.gameObject.tag == "Floor")
            falling = true;
    }
}
