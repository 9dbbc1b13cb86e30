/*
 * Destroys its own game object time seconds after Start runs.
 */
using System;
using UnityEngine;

[Serializable]
public class DesstroyOBJ : MonoBehaviour
{
	public virtual void Start()
	{
		UnityEngine.Object.Destroy(this.gameObject, this.time);
	}

	public float time;
}
