/*
 * Applies force to each object with the given tag that lies within Distance, pulling it toward
 * this object when Speed is positive and pushing when negative. In Active mode the force runs
 * every frame; otherwise, with OnMouseClick set, Z flips Speed's sign, the scroll wheel changes it
 * by 10, and force applies only while Fire1 is held, which also lifts gravity and sets drag. The
 * tag search runs anew each frame.
 */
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
		Transform[] objects = (from go in GameObject.FindGameObjectsWithTag(this.Tag)
			select go.transform).ToArray();
		for (int i = 0; i < objects.Length; i++)
		{
			float distance = Vector3.Distance(objects[i].transform.position, this.transform.position);
			// Objects exactly at Distance still count.
			if (!(distance > this.Distance))
			{
				// Direction points from the object to this one; with Speed 50 and an object 3
				// units along +x, the force is (-50, 0, 0), pulling it in.
				Vector3 direction = this.transform.position - objects[i].position;
				direction = direction.normalized;
				objects[i].rigidbody.AddForce(direction * this.Speed);
			}
		}
	}

	public virtual void FunctionOnMouse()
	{
		if (Input.GetKeyDown(KeyCode.Z))
		{
			// Both branches negate Speed, so every Z press flips it.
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
		// A negative wheel reading adds 10 and a positive one subtracts 10, once per frame the
		// wheel moves.
		if (!(Input.GetAxis("Mouse ScrollWheel") >= 0f))
		{
			this.Speed += 10f;
		}
		if (!(Input.GetAxis("Mouse ScrollWheel") <= 0f))
		{
			this.Speed -= 10f;
		}
		Transform[] objects = (from go in GameObject.FindGameObjectsWithTag(this.Tag)
			select go.transform).ToArray();
		for (int i = 0; i < objects.Length; i++)
		{
			if (Input.GetButton("Fire1"))
			{
				float distance = Vector3.Distance(objects[i].transform.position, this.transform.position);
				if (!(distance > this.Distance))
				{
					Vector3 direction = this.transform.position - objects[i].position;
					direction = direction.normalized;
					objects[i].rigidbody.AddForce(direction * this.Speed);
					objects[i].rigidbody.useGravity = false;
					objects[i].rigidbody.isKinematic = false;
					objects[i].rigidbody.drag = this.ObjDrag;
					objects[i].rigidbody.angularDrag = this.ObjAnglularDrag;
				}
			}
			else
			{
				// Without Fire1, every tagged object, near or far, gets gravity back and default
				// drag each frame.
				objects[i].rigidbody.useGravity = true;
				objects[i].rigidbody.drag = 0f;
				objects[i].rigidbody.drag = 0f;
				objects[i].rigidbody.angularDrag = 0.05f;
			}
		}
	}

	public virtual void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.green;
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
