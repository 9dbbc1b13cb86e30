/*
 * Reads the movement axes and Run each frame, sets jump, attack and block triggers on their press
 * frame, and hands Walk, Turn and Run to the animator on each physics step. Run is 0.5 while held
 * and 0 otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class WitchController : MonoBehaviour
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
		// Triggers fire on the press frame, read in Update as a frame may have no physics step or
		// several.
		if (Input.GetButtonDown("Jump"))
		{
			this.animator.SetTrigger("Jump");
		}
		if (Input.GetButtonDown("Attack"))
		{
			this.animator.SetTrigger("Attack");
		}
		if (Input.GetButtonDown("Attack3"))
		{
			this.animator.SetTrigger("Attack3");
		}
		if (Input.GetButtonDown("Block"))
		{
			this.animator.SetTrigger("Block");
		}
	}

	public virtual void FixedUpdate()
	{
		// Floats read in Update are sent here, so each physics step uses the latest frame's input.
		this.animator.SetFloat("Walk", this.v);
		this.animator.SetFloat("Turn", this.h);
		this.animator.SetFloat("Run", this.run);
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

	private float run;

	private float v;

	private float h;

	private float boost;

	private Animator animator;
}
