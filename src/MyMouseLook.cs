/*
 * Turns the object toward a yaw angle that changes with horizontal mouse motion while the left
 * button is held, easing there by interpolation; pitch comes from yDeg and roll stays zero.
 */
using System;
using UnityEngine;

[Serializable]
public class MyMouseLook : MonoBehaviour
{
	public MyMouseLook()
	{
		this.MouseX = RotationAxes.MouseX;
		this.MouseY = RotationAxes.MouseY;
		this.MouseXandY = RotationAxes.MouseXandY;
		this.sensitivityX = 5f;
		this.sensitivityY = 2.5f;
		this.minimumX = -360f;
		this.maximumX = 360f;
		this.minimumY = 0f;
	}

	public virtual void Start()
	{
		if (this.rigidbody != null)
		{
			// Frozen so physics contacts don't spin the body while this script sets its rotation.
			this.rigidbody.freezeRotation = true;
		}
	}

	public virtual void Update()
	{
		if (Input.GetMouseButton(0))
		{
			this.xDeg -= Input.GetAxis("Mouse X") * this.speed;
			this.fromRotation = this.transform.rotation;
			this.toRotation = Quaternion.Euler(this.yDeg, this.xDeg, 0f);
			// t is deltaTime times lerpSpeed; with lerpSpeed 10 at 60 frames a second, each frame
			// covers about a sixth of the remaining turn, and a lerpSpeed of zero leaves it still.
			this.transform.rotation = Quaternion.Lerp(this.fromRotation, this.toRotation, Time.deltaTime * this.lerpSpeed);
		}
	}

	public RotationAxes axes;

	public RotationAxes MouseX;

	public RotationAxes MouseY;

	public RotationAxes MouseXandY;

	public float sensitivityX;

	public float sensitivityY;

	public float minimumX;

	public float maximumX;

	public float minimumY;

	public float maximumY;

	public float rotationY;

	public float xDeg;

	public float yDeg;

	public Quaternion fromRotation;

	public Quaternion toRotation;

	public int speed;

	public float lerpSpeed;
}
