using UnityEngine;

public class PowerUpSpawner : MonoBehaviour {

public GameObject[] Weapons;

	public float spawnMin;
	public float spawnMax;
	public float spawDelay;

	void Start ()
	{

		Invoke("Spawn", spawDelay);

	}
	
	void Spawn()
	{
		// The int Range excludes the max, so the last weapon is never drawn directly; a match with
		// the current weapon is mirrored to the other end.
		float i = Random.Range(0,Weapons.GetLength(0)-1);
		if (i == WeaponChanger.CurrentWeaponId) {
			i = Weapons.GetLength(0) - 1 - i;
		}
		// Weapons with saved level 0 are skipped, but the next spawn is still scheduled.
		if (PlayerPrefs.GetFloat ("Weapon" + i + "LVL") != 0) {
			Instantiate (Weapons [(int)i], transform.position, Quaternion.Euler (0, 0, 45f));
		}

		print(i +" has spawned");
		Invoke("Spawn", Random.Range(spawnMin,spawnMax));
	}

}
