/*
 * On each Attack press, spawns prefabBullet at this object's position, turned like shootPosition,
 * and pushes it along shootPosition's forward by shootForce.
 */
using System;
using UnityEngine;

[Serializable]
public class Powers1 : MonoBehaviour
{
	public virtual void Update()
	{
		if (Input.GetButtonDown("Attack"))
		{
			Rigidbody bullet = (Rigidbody)UnityEngine.Object.Instantiate(this.prefabBullet, this.transform.position, this.shootPosition.rotation);
			bullet.rigidbody.AddForce(this.shootPosition.forward * this.shootForce);
		}
	}

	public Rigidbody prefabBullet;

	public float shootForce;

	public Transform shootPosition;
}
