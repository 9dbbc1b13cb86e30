/*
 * Draws an on-screen control pad with immediate-mode GUI that drives the same character as the
 * keyboard scripts. Held buttons move or turn the transform directly, using speeds from
 * SuperHeroMovement, and write run, boost and h on SuperHeroController so its animator sees them;
 * tap buttons set animator triggers, and two of them launch projectiles. The up and down pitch
 * buttons act only while the controller's Gravity flag is set, which happens on leaving the floor.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIControls : MonoBehaviour
{
	public virtual void Start()
	{
		this.controller = (SuperHeroController)this.GetComponent(typeof(SuperHeroController));
		this.speeds = (SuperHeroMovement)this.GetComponent(typeof(SuperHeroMovement));
		this.powers = (Powers1)this.GetComponentInChildren(typeof(Powers1));
	}

	public virtual void OnGUI()
	{
		// Button rectangles use fixed pixel positions, so their placement does not scale with
		// screen size.
		GUI.skin = this.skin;
		GUI.contentColor = Color.white;
		// RepeatButton reports true in every OnGUI call while pressed, and OnGUI can run several
		// times a frame, so each held action applies its step once per call.
		if (GUI.RepeatButton(new Rect(990f, 450f, 70f, 70f), this.run))
		{
			this.transform.Translate(0f, 0f, this.speeds.runSpeed * Time.deltaTime);
			// The controller's own Update rewrites run from the keyboard each frame, so this value
			// holds only until then.
			this.controller.run = 0.05f;
		}
		else
		{
			// Reset to the keyboard's value when released so the "Run" animator value drops back.
			this.controller.Running();
		}
		if (GUI.RepeatButton(new Rect(990f, 600f, 70f, 70f), this.boost))
		{
			this.transform.Translate(0f, 0f, this.speeds.boostSpeed * Time.deltaTime);
			this.controller.boost = 0.05f;
		}
		else
		{
			this.controller.Boost();
		}
		if (GUI.Button(new Rect(915f, 525f, 70f, 70f), this.fight))
		{
			this.controller.animator.SetTrigger("Attack3");
		}
		if (GUI.Button(new Rect(550f, 10f, 100f, 100f), this.website))
		{
			Application.OpenURL("http://games-studio.example");
		}
		if (GUI.Button(new Rect(50f, 10f, 70f, 70f), this.blast))
		{
			this.controller.animator.SetTrigger("Attack");
			// Spawns prefabBullet at shootPosition and pushes it along that point's forward by
			// shootForce; the block button does the same with the second set of fields.
			Rigidbody bullet = (Rigidbody)UnityEngine.Object.Instantiate(this.prefabBullet, this.shootPosition.position, this.shootPosition.rotation);
			bullet.rigidbody.AddForce(this.shootPosition.forward * this.shootForce);
		}
		if (GUI.Button(new Rect(1050f, 10f, 70f, 70f), this.block))
		{
			this.controller.animator.SetTrigger("Block");
			Rigidbody bullet2 = (Rigidbody)UnityEngine.Object.Instantiate(this.prefabBullet2, this.shootPosition2.position, this.shootPosition2.rotation);
			bullet2.rigidbody.AddForce(this.shootPosition2.forward * this.shootForce2);
		}
		if (GUI.RepeatButton(new Rect(1065f, 525f, 70f, 70f), this.fly))
		{
			this.transform.Translate(0f, 6f * Time.deltaTime, 0f);
		}
		if (GUI.RepeatButton(new Rect(990f, 525f, 70f, 70f), this.land))
		{
			this.transform.Translate(0f, -6f * Time.deltaTime, 0f);
		}
		if (GUI.RepeatButton(new Rect(100f, 500f, 70f, 70f), this.up))
		{
			if (this.controller.Gravity)
			{
				this.transform.Rotate(100f * Time.deltaTime, 0f, 0f);
			}
		}
		if (GUI.RepeatButton(new Rect(100f, 600f, 70f, 70f), this.down))
		{
			if (this.controller.Gravity)
			{
				this.transform.Rotate(-100f * Time.deltaTime, 0f, 0f);
			}
		}
		if (GUI.RepeatButton(new Rect(50f, 550f, 70f, 70f), this.left))
		{
			this.transform.Rotate(0f, -100f * Time.deltaTime, 0f);
			// h is rewritten from the Horizontal axis in the controller's next Update, so this
			// value lasts only until then.
			this.controller.h = -1f;
		}
		if (GUI.RepeatButton(new Rect(150f, 550f, 70f, 70f), this.right))
		{
			this.transform.Rotate(0f, 100f * Time.deltaTime, 0f);
			this.controller.h = 1f;
		}
	}

	public GUISkin skin;

	public Texture up;

	public Texture down;

	public Texture left;

	public Texture right;

	public Texture run;

	public Texture boost;

	public Texture fly;

	public Texture land;

	public Texture fight;

	public Texture blast;

	public Texture block;

	public Texture telekinesis;

	public SuperHeroController controller;

	public SuperHeroMovement speeds;

	public Powers1 powers;

	public Rigidbody prefabBullet;

	public Rigidbody prefabBullet2;

	public float shootForce;

	public float shootForce2;

	public Transform shootPosition;

	public Transform shootPosition2;

	public Texture website;
}
