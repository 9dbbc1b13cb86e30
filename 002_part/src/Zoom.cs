using System;
using UnityEngine;

[Serializable]
public class Zoom : MonoBehaviour
{
	public Zoom()
	{
		this.fov = 60f;
		this.zoom_speed = 60f;
		this.zoom_min = 10f;
		this.zoom_max = 60f;
	}

	public virtual void Start()
	{
		this.cam = this.camera;
	}

	public virtual void Update()
	{
		// fov is applied before clamping, so a clamped value shows one frame later.
		this.cam.fieldOfView = this.fov;
		if (!(this.fov < this.zoom_max))
		{
			this.fov = this.zoom_max;
		}
		if (!(this.fov > this.zoom_min))
		{
			this.fov = this.zoom_min;
		}
		if (Input.GetButtonDown("Fire2"))
		{
			// Changes only on the press and release frames. For example, 60 × 1/60 = 1 degree
			// each.
			this.fov -= this.zoom_speed * Time.smoothDeltaTime;
		}
		else if (Input.GetButtonUp("Fire2"))
		{
			this.fov += this.zoom_speed * Time.smoothDeltaTime;
		}
	}

	private Camera cam;

	public float fov;

	public float zoom_speed;

	public float zoom_min;

	public float zoom_max;
}
