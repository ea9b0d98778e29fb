using UnityEngine;

/// <summary>
/// Raises JumpedThroughEvent when the player passes through this trigger before picking up any
/// weapon in this level.
/// </summary>
public class NoWeaponAchievment : MonoBehaviour {

	public delegate void JumpedThroughDelegate();
	public static event JumpedThroughDelegate JumpedThroughEvent;

	private bool weaponPickedUp = false;

	void OnEnable()
	{
		PowerUpPickup.PUPPickupEvent += WeaponPickedUp;
	}

	void OnDisable()
	{
		PowerUpPickup.PUPPickupEvent -= WeaponPickedUp;
	}

	void WeaponPickedUp(int id)
	{
		weaponPickedUp = true;
	}

	void OnTriggerEnter2D(Collider2D player)
	{
		if (player.tag == "Player" && weaponPickedUp == false)
		{
			if (JumpedThroughEvent != null)
			{
				JumpedThroughEvent();
			}
		}
	}
}
