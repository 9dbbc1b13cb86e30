/*
 * Gathers the hero's input each frame into public fields and passes them to the animator on each
 * physics step, while attack and block triggers fire straight from Update. Contact with an object
 * tagged "Floor" switches between ground and flight: leaving it sets Gravity and turns off
 * rigidbody gravity, landing reverses that, and both restore the rotation saved in Start and
 * rewrite the MyMouseLook limits. GUIControls writes run, boost and h here and reads Gravity.
 */
using System;
using UnityEngine;

[Serializable]
public class SuperHeroController : MonoBehaviour
{
	public virtual void Start()
	{
		this.animator = (Animator)this.GetComponent(typeof(Animator));
		this.mouse = (MyMouseLook)this.GetComponent(typeof(MyMouseLook));
		this.saveRotation = this.gameObject.transform.localRotation;
	}

	public virtual void Update()
	{
		this.v = Input.GetAxis("Vertical");
		this.h = Input.GetAxis("Horizontal");
		this.Running();
		this.Boost();
		this.Teleport();
		// Presses and releases are read in Update, as a frame may have no physics step or several.
		if (Input.GetButtonDown("Attack"))
		{
			this.animator.SetTrigger("Attack");
		}
		if (Input.GetButtonDown("Attack3"))
		{
			this.animator.SetTrigger("Attack3");
		}
		if (Input.GetButtonDown("Fire1"))
		{
			// telekinesis, sent to the animator as Attack2, turns on with a Fire1 press and off
			// with a Telekinesis release.
			this.telekinesis = true;
		}
		if (Input.GetButtonUp("Telekinesis"))
		{
			this.telekinesis = false;
		}
		if (Input.GetButtonDown("Block"))
		{
			this.animator.SetTrigger("Block");
		}
	}

	public virtual void FixedUpdate()
	{
		this.animator.SetFloat("Walk", this.v);
		this.animator.SetFloat("Turn", this.h);
		this.animator.SetFloat("Run", this.run);
		this.animator.SetFloat("Boost", this.boost);
		this.animator.SetBool("AntiGravity", this.Gravity);
		this.animator.SetBool("Attack2", this.telekinesis);
	}

	public virtual void Running()
	{
		if (Input.GetButton("Run"))
		{
			this.run = 0.5f;
		}
		else
		{
			this.run = 0f;
		}
	}

	public virtual void Boost()
	{
		if (Input.GetButton("Boost"))
		{
			this.boost = 0.5f;
		}
		else
		{
			this.boost = 0f;
		}
	}

	public virtual void Teleport()
	{
		if (Input.GetButtonDown("Teleport"))
		{
			// Jumps straight to the teleport transform's position, with no physics travel.
			this.transform.position = this.teleport.position;
		}
	}

	public virtual void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Floor")
		{
			// Gravity is true only while off the floor, when rigidbody gravity is off; the name
			// reads opposite to useGravity.
			this.Gravity = false;
			this.rigidbody.useGravity = true;
			this.mouse.minimumX = -360f;
			this.mouse.maximumX = 360f;
			this.mouse.minimumY = 0f;
			this.mouse.maximumY = 0f;
			// Restoring the saved rotation here drops any pitch added by the GUI up and down
			// buttons in flight.
			this.transform.rotation = this.saveRotation;
		}
	}

	public virtual void OnCollisionExit(Collision col)
	{
		if (col.gameObject.tag == "Floor")
		{
			this.Gravity = true;
			this.rigidbody.useGravity = false;
			this.mouse.minimumX = -360f;
			this.mouse.maximumX = 360f;
			this.mouse.minimumY = -90f;
			this.mouse.maximumY = 60f;
			this.transform.rotation = this.saveRotation;
		}
	}

	public float run;

	public bool Gravity;

	public bool telekinesis;

	public float v;

	public float h;

	public float boost;

	public Animator animator;

	public MyMouseLook mouse;

	public Transform teleport;

	public Quaternion saveRotation;
}
