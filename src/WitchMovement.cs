/*
 * Moves the witch from the movement axes at walk or run speed and lets Jump set upward velocity
 * only while it touches an object tagged "Floor". Floor contact, tracked in falling, also feeds
 * the animator's Falling bool and rewrites the look limits on MyMouseLook: pitch limits are zero
 * on the ground and -90 to 60 in the air.
 */
using System;
using UnityEngine;

[Serializable]
public class WitchMovement : MonoBehaviour
{
	public WitchMovement()
	{
		this.walkSpeed = 3f;
		this.runSpeed = 10f;
		this.jumpSpeed = 12f;
	}

	public virtual void Start()
	{
		this.mouse = (MyMouseLook)this.GetComponent(typeof(MyMouseLook));
		this.animator = (Animator)this.GetComponent(typeof(Animator));
		this.speed = this.walkSpeed;
	}

	public virtual void Update()
	{
		// At walk speed 3 and 60 frames a second a full axis moves 0.05 units a frame; the Run
		// change below applies from the next frame.
		float translation = Input.GetAxis("Vertical") * this.speed;
		float strafe = Input.GetAxis("Horizontal") * this.speed;
		translation *= Time.deltaTime;
		strafe *= Time.deltaTime;
		this.transform.Translate(0f, 0f, translation);
		this.transform.Translate(strafe, 0f, 0f);
		this.animator.SetBool("Falling", this.falling);
		if (Input.GetButtonDown("Run"))
		{
			this.speed = this.runSpeed;
		}
		else if (Input.GetButtonUp("Run"))
		{
			this.speed = this.walkSpeed;
		}
		if (Input.GetButton("Jump"))
		{
			if (!this.falling)
			{
				Vector3 velocity = this.rigidbody.velocity;
				velocity.y = this.jumpSpeed;
				this.rigidbody.velocity = velocity;
			}
		}
	}

	public virtual void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Floor")
		{
			this.falling = false;
			this.mouse.minimumX = -360f;
			this.mouse.maximumX = 360f;
			this.mouse.minimumY = 0f;
			this.mouse.maximumY = 0f;
		}
		if (col.gameObject.tag == "Obstacle")
		{
			// Touching "Obstacle" zeroes both speeds and the current one. Leaving it sets them to 2
			// and 9.
			this.walkSpeed = 0f;
			this.runSpeed = 0f;
			this.speed = 0f;
		}
	}

	public virtual void OnCollisionExit(Collision col)
	{
		if (col.gameObject.tag == "Floor")
		{
			this.falling = true;
			this.mouse.minimumX = -360f;
			this.mouse.maximumX = 360f;
			this.mouse.minimumY = -90f;
			this.mouse.maximumY = 60f;
		}
		if (col.gameObject.tag == "Obstacle")
		{
			this.walkSpeed = 2f;
			this.runSpeed = 9f;
			// Speed returns to run only if Run is held at the moment of leaving.
			this.speed = (Input.GetButton("Run") ? this.runSpeed : this.walkSpeed);
		}
	}

	public float walkSpeed;

	public float runSpeed;

	public float speed;

	public float jumpSpeed;

	private Animator animator;

	private bool falling;

	private MyMouseLook mouse;
}
