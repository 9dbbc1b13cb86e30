/*
 * Cycles currentWeapon through weaponsArray on each Left Shift press, wrapping from the last entry
 * back to index 0.
 */
using UnityEngine;

public class WeaponSwitch : MonoBehaviour {
	public GameObject currentWeapon;
	int currentWeaponIndex = 0;
	public GameObject[] weaponsArray = new GameObject[2];
	// Use this for initialization
	void Start () {
		// weaponsArray needs at least one entry, or reading this index throws.
		currentWeapon = weaponsArray[currentWeaponIndex];
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.LeftShift))
		{
			currentWeaponIndex ++;
			if (currentWeaponIndex>=weaponsArray.Length)
			{
				currentWeaponIndex = 0;
			}
			currentWeapon = weaponsArray[currentWeaponIndex];
		}
	}
}
