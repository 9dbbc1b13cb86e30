/*
 * Removes its own object when a trigger collider tagged "Player" enters.
 */
using System;
using UnityEngine;

[Serializable]
public class KillOnCollision : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}
