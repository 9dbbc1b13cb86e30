using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class Telekinesis : MonoBehaviour
{
	public Telekinesis()
	{
		this.OnMouseClick = true;
	}

	/// <summary>
	/// Active takes precedence, so the mouse mode runs only while Active is false.
	/// </summary>
	public virtual void Update()
	{
		if (this.Active)
		{
			this.ActiveForce();
		}
		else if (this.OnMouseClick)
		{
			this.FunctionOnMouse();
		}
	}

	public virtual void ActiveForce()
	{
		// Every tagged object is looked up each frame and must have a Rigidbody.
		Transform[] array = (from go in GameObject.FindGameObjectsWithTag(this.Tag)
			select go.transform).ToArray();
		for (int i = 0; i < array.Length; i++)
		{
			float num = Vector3.Distance(array[i].transform.position, this.transform.position);
			if (!(num > this.Distance))
			{
				// Points from the object toward this one. Positive Speed pulls and negative
				// pushes.
				Vector3 vector = this.transform.position - array[i].position;
				vector = vector.normalized;
				array[i].rigidbody.AddForce(vector * this.Speed);
			}
		}
	}

	public virtual void FunctionOnMouse()
	{
		if (Input.GetKeyDown(KeyCode.Z))
		{
			// Both branches negate Speed, so each Z press flips between pull and push.
			if (this.key_pressed % 2 == 0)
			{
				this.Speed = -this.Speed;
				this.key_pressed++;
			}
			else if (this.key_pressed % 2 == 1)
			{
				this.Speed = -this.Speed;
				this.key_pressed++;
			}
		}
		// Scrolling down adds 10 and scrolling up subtracts 10. What that does depends on Speed's
		// current sign.
		if (!(Input.GetAxis("Mouse ScrollWheel") >= 0f))
		{
			this.Speed += 10f;
		}
		if (!(Input.GetAxis("Mouse ScrollWheel") <= 0f))
		{
			this.Speed -= 10f;
		}
		Transform[] array = (from go in GameObject.FindGameObjectsWithTag(this.Tag)
			select go.transform).ToArray();
		for (int i = 0; i < array.Length; i++)
		{
			if (Input.GetButton("Fire1"))
			{
				float num = Vector3.Distance(array[i].transform.position, this.transform.position);
				if (!(num > this.Distance))
				{
					Vector3 vector = this.transform.position - array[i].position;
					vector = vector.normalized;
					array[i].rigidbody.AddForce(vector * this.Speed);
					// While Fire1 is held, objects in range float with custom drag.
					array[i].rigidbody.useGravity = false;
					array[i].rigidbody.isKinematic = false;
					array[i].rigidbody.drag = this.ObjDrag;
					array[i].rigidbody.angularDrag = this.ObjAnglularDrag;
				}
			}
			else
			{
				// On release, every tagged object gets gravity back whatever its distance.
				// angularDrag returns to 0.05.
				array[i].rigidbody.useGravity = true;
				array[i].rigidbody.drag = 0f;
				array[i].rigidbody.drag = 0f;
				array[i].rigidbody.angularDrag = 0.05f;
			}
		}
	}

	public virtual void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.green;
		// The wire sphere shows the reach set by Distance.
		Gizmos.DrawWireSphere(this.transform.position, this.Distance);
	}

	public bool Active;

	public bool OnMouseClick;

	public string Tag;

	public float Distance;

	public float Speed;

	public float ObjDrag;

	public float ObjAnglularDrag;

	private int key_pressed;
}
