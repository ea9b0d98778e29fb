/*
 * Fires a fan of bullets on the shoot event, limited by a cooldown that, like the range, scales
 * with the weapon level read at Start.
 */
using UnityEngine;

public class Shoot : MonoBehaviour {

	public Rigidbody2D bullet;
	public Animator effectAnimator;
	public float speed;
	public float defaultRateOfFire;
	float moddedRateOfFire;
	float nextFire;
	public string FireAnimation;
	public int maxBulletCount;
	public Vector2 Spread;
	public static float Traveldistance;
	public float Range;
	float moddedRange;
	Rigidbody2D[] bullets;

	void OnEnable()
	{
		PlayerInputHandler.OnShootButtonPressed += ShootMethod;
	}
	void OnDisable()
	{
		PlayerInputHandler.OnShootButtonPressed -= ShootMethod;
	}

	void Start()
	{
		// At level 3 the divisor is 1 + 2 × 0.5 = 2, halving the delay, and range grows by 2 ×
		// 0.15 to 1.3 times.
		moddedRateOfFire = defaultRateOfFire / (1 + (WeaponUpgradeRead.WeaponLVL-1) * 0.5f );
		moddedRange = Range * (1 + (WeaponUpgradeRead.WeaponLVL - 1) * 0.15f );

		bullets = new Rigidbody2D[maxBulletCount];
	}

	void Update ()
	{

		Traveldistance = moddedRange;

	}

	public void ShootMethod()
	{
		if (Time.time > nextFire)
		{
			if (PauseScript.isPaused == false)
			{
				audio.Play();
				nextFire = moddedRateOfFire + Time.time;
				effectAnimator.SetTrigger(FireAnimation);
				for (int i = 0; i < maxBulletCount ; i++)
				{
					bullets[i] = Instantiate(bullet, transform.position + new Vector3(Spread.x * i, 0, 0), Quaternion.identity) as Rigidbody2D;
					// With 3 bullets the factor is i × 3 - 3, giving vertical speeds of -3, 0 and
					// 3 times Spread.y.
					bullets[i].velocity = new Vector2(speed, Spread.y * (i * maxBulletCount - maxBulletCount));
				}
			}
		}

	}
}
