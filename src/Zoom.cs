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
		// fov is applied before it changes, so a change shows one frame later.
		this.cam.fieldOfView = this.fov;
		if (Input.GetButton("Fire2"))
		{
			// Narrows every frame while held and widens every frame after, zoom_speed degrees a
			// second; the checks below keep it between zoom_min and zoom_max.
			this.fov -= this.zoom_speed * Time.smoothDeltaTime;
		}
		else
		{
			this.fov += this.zoom_speed * Time.smoothDeltaTime;
		}
		if (!(this.fov < this.zoom_max))
		{
			this.fov = this.zoom_max;
		}
		if (!(this.fov > this.zoom_min))
		{
			this.fov = this.zoom_min;
		}
	}

	private Camera cam;

	public float fov;

	public float zoom_speed;

	public float zoom_min;

	public float zoom_max;
}
