using UnityEngine;

public class WeaponUpgradeRead : MonoBehaviour {

	public static float WeaponLVL;

	void OnEnable () 
	{
		PowerUpPickup.PUPPickupEvent += ApplySpecs;
	}

	void OnDisable()
	{
		PowerUpPickup.PUPPickupEvent -= ApplySpecs;
	}
	
	/// <summary>
	/// Ids 0 to 5 update WeaponLVL. Any other id leaves the previous weapon's level in the static
	/// field.
	/// </summary>
	void ApplySpecs (int id) 
	{
		switch (id)
		{
			case 0:
				WeaponLVL = PlayerPrefs.GetFloat("Weapon" + id + "LVL");
				break;
			case 1:
				WeaponLVL = PlayerPrefs.GetFloat("Weapon" + id + "LVL");
				break;
			case 2:
				WeaponLVL = PlayerPrefs.GetFloat("Weapon" + id + "LVL");
				break;
			case 3:
				WeaponLVL = PlayerPrefs.GetFloat("Weapon" + id + "LVL");
				break;
			case 4:
				WeaponLVL = PlayerPrefs.GetFloat("Weapon" + id + "LVL");
				break;
			case 5:
				WeaponLVL = PlayerPrefs.GetFloat("Weapon" + id + "LVL");
				break;
		}
	}
}
