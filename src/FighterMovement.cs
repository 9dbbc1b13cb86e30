/*
 * Moves a physics-driven character from the Vertical and Horizontal axes, switches between walk
 * and run speed on the Run button, and lets Jump set upward velocity only while it touches an
 * object tagged "Floor". Floor contact, tracked through the collision callbacks in the falling
 * flag, also feeds the animator's Falling bool and rewrites the look limits on the MyMouseLook
 * fetched in Start. Holding Slow drops Time.timeScale to 0.2 until release, which also slows
 * movement through deltaTime.
 */
using System;
using UnityEngine;

[Serializable]
public class FighterMovement : MonoBehaviour
{
	public FighterMovement()
	{
		this.walkSpeed = 2f;
		this.runSpeed = 9f;
		this.jumpSpeed = 13f;
	}

	public virtual void Start()
	{
		this.mouse = (MyMouseLook)this.GetComponent(typeof(MyMouseLook));
		this.animator = (Animator)this.GetComponent(typeof(Animator));
		this.speed = this.walkSpeed;
	}

	public virtual void Update()
	{
		float translation = Input.GetAxis("Vertical") * this.speed;
		float strafe = Input.GetAxis("Horizontal") * this.speed;
		// Axis times speed times deltaTime gives the distance per frame; at walk speed 2 and 60
		// frames a second, a full axis moves about 0.033 units a frame. The move happens before
		// the Run check, so a new speed shows from the next frame.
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
		if (Input.GetButtonDown("Slow"))
		{
			this.sloMo = true;
			if (this.sloMo)
			{
				if (Time.timeScale == 1f)
				{
					Time.timeScale = 0.2f;
				}
			}
		}
		if (Input.GetButtonUp("Slow"))
		{
			this.sloMo = false;
			if (!this.sloMo)
			{
				// Restores 1 only if the scale is still 0.2, leaving any other value set elsewhere
				// alone.
				if (Time.timeScale == 0.2f)
				{
					Time.timeScale = 1f;
				}
			}
		}
		if (Input.GetButton("Jump"))
		{
			// Jump is read as held, so while floor contact lasts the upward velocity is set again
			// each frame.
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
			this.speed = (Input.GetButton("Run") ? this.runSpeed : this.walkSpeed);
		}
	}

	public float walkSpeed;

	public float runSpeed;

	public float jumpSpeed;

	public float speed;

	private bool sloMo;

	private bool falling;

	private Animator animator;

	private MyMouseLook mouse;
}
