/*
 * On each power-up pickup, activates the weapon object at that id and deactivates all others. The
 * id is stored in a static field for other scripts to read.
 */
using UnityEngine;

public class WeaponChanger : MonoBehaviour 
{
	public GameObject[] Weapons;
	public GameObject[] SecondaryWeapons;
	public static int CurrentWeaponId;

	void OnEnable()
	{
		PowerUpPickup.PUPPickupEvent += ChangeWeapon;
	}

	void OnDisable()
	{
		PowerUpPickup.PUPPickupEvent -= ChangeWeapon;
	}

	void Start()
	{ 
		for (int i=0; i<Weapons.GetLength(0); i++)
		{
			Weapons[i].SetActive(false);
		}
	}

	void ChangeWeapon(int id)
	{
		for(int i=0; i<Weapons.GetLength(0); i++)
		{
			Weapons[i].SetActive(false);
		}

		// id must be a valid index into Weapons, or this throws after every weapon has already
		// been deactivated.
		Weapons[id].SetActive(true);
		CurrentWeaponId = id;

	}
}
