/*
 * Reads the movement axes and the R key each frame and hands them to the animator as Walk, Turn
 * and Run floats in FixedUpdate; Run is 0.5 while R is held and 0 otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class ShooterAnim : MonoBehaviour
{
	public virtual void Start()
	{
		this.animator = (Animator)this.GetComponent(typeof(Animator));
	}

	public virtual void Update()
	{
		this.v = Input.GetAxis("Vertical");
		this.h = Input.GetAxis("Horizontal");
		this.Running();
	}

	public virtual void FixedUpdate()
	{
		this.animator.SetFloat("Walk", this.v);
		this.animator.SetFloat("Turn", this.h);
		this.animator.SetFloat("Run", this.run);
		// Jump is read as held, so the trigger is set again on every physics step while pressed.
		if (Input.GetButton("Jump"))
		{
			this.animator.SetTrigger("Jump");
		}
	}

	public virtual void Running()
	{
		if (Input.GetKey(KeyCode.R))
		{
			this.run = 0.5f;
		}
		else
		{
			this.run = 0f;
		}
	}

	public float run;

	public float v;

	public float h;

	public Animator animator;
}
