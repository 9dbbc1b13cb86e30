/*
 * Moves the hero by the movement axes at walk, run or boost speed, raises or lowers it with Fly
 * and Land, and slows time to 0.2 while Slow is held.
 */
using System;
using UnityEngine;

[Serializable]
public class SuperHeroMovement : MonoBehaviour
{
	public SuperHeroMovement()
	{
		this.walkSpeed = 3f;
		this.runSpeed = 22f;
		this.boostSpeed = 75f;
	}

	public virtual void Start()
	{
		this.speed = this.walkSpeed;
	}

	public virtual void Update()
	{
		float translation = Input.GetAxis("Vertical") * this.speed;
		float strafe = Input.GetAxis("Horizontal") * this.speed;
		translation *= Time.deltaTime;
		strafe *= Time.deltaTime;
		this.transform.Translate(0f, 0f, translation);
		this.transform.Translate(strafe, 0f, 0f);
		// The else-if chain lets only one of these three edges act in a frame, so a Boost press in
		// the same frame as a Run press or release is ignored.
		if (Input.GetButtonDown("Run"))
		{
			this.speed = this.runSpeed;
		}
		else if (Input.GetButtonUp("Run"))
		{
			this.speed = this.walkSpeed;
		}
		else if (Input.GetButtonDown("Boost"))
		{
			this.speed = this.boostSpeed;
		}
		// Releasing Boost always returns to walk speed, even with Run still held.
		if (Input.GetButtonUp("Boost"))
		{
			this.speed = this.walkSpeed;
		}
		if (Input.GetButton("Fly"))
		{
			// Fly climbs 6 units a second and Land sinks 4, both scaled by timeScale through
			// deltaTime.
			this.transform.Translate(0f, 6f * Time.deltaTime, 0f);
		}
		if (Input.GetButton("Land"))
		{
			this.transform.Translate(0f, -4f * Time.deltaTime, 0f);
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
				if (Time.timeScale == 0.2f)
				{
					Time.timeScale = 1f;
				}
			}
		}
	}

	public float walkSpeed;

	public float runSpeed;

	public float boostSpeed;

	public float speed;

	private bool sloMo;
}
