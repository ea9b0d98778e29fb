/*
 * Drives the auto-running player: each physics step it checks for ground, pushes the body right at
 * a speed that creeps up with level time, and publishes its position. Jumps arrive through the
 * input handler's static event and allow one extra mid-air jump until the ground is touched again.
 * Drone triggers use up a two-hit budget. The first hit plays shock effects and may downgrade the
 * weapon, and the second removes control and raises the death event.
 */
using UnityEngine;

public class PlayerCharacterController : MonoBehaviour {

	public Animator Effects;
	public AudioClip jumpSound;
	public float currentSpeed = 0.9f;
	public float maxSpeed = 10f;
	public float jumpForce = 500f;

	public Transform groundCheck;
	public LayerMask whatIsGround;
	public LayerMask whatIsEnemy;

	bool isGrounded;
	bool jumpedAgain;
	Animator anim;
	float hitCount;
	/// <summary>
	/// Cleared for good by the achievement's jumped-through event; only Start sets it back to true.
	/// </summary>
	bool canDowngrade;

	public delegate void PlayerShieldDownDelegate();
	public static event PlayerShieldDownDelegate PlayerGotHitOnceEvent;
	public static event PlayerShieldDownDelegate PlayerDiedEvent;


	public ParticleSystem ShockwaveParticle;

	private bool canControl = true;

	float groundRadius = 0.05f;
	public static Vector3 PlayerPosition;

	void OnEnable () {
		PlayerInputHandler.OnJumpButtonPressed += JumpMethod;
		NoWeaponAchievment.JumpedThroughEvent += DontDowngrade;

	}
	void OnDisable () {
		PlayerInputHandler.OnJumpButtonPressed -= JumpMethod;
		NoWeaponAchievment.JumpedThroughEvent -= DontDowngrade;
	}

	void Start()
	{
		canDowngrade = true;
		anim = GetComponent<Animator>();
		hitCount = 2f;
		ShockwaveParticle.renderer.sortingLayerName = "Particles";
	}
	
	void FixedUpdate () {
		isGrounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
		anim.SetBool("Ground", isGrounded);
		anim.SetBool("jumpedDouble", jumpedAgain);

		if (isGrounded)
		{
			jumpedAgain = false;
		}
		// With the defaults 0.9 × 10 = 9, plus 0.1 after 100 seconds in the level, giving 9.1;
		// vertical velocity is kept so gravity and jumps still act.
		rigidbody2D.velocity = new Vector2(currentSpeed * maxSpeed + Time.timeSinceLevelLoad / 1000, rigidbody2D.velocity.y);

		ShockwaveParticle.transform.position = transform.position;
		PlayerPosition = transform.position;

	}
	
	void OnTriggerEnter2D(Collider2D obj)
	{
		if (obj.tag == "Drone" && canControl)
		{
			hitCount--;
			// hitCount starts at 2, so the first drone hit lands here with 1 left and the second
			// drops to 0 below; once control is lost further hits are ignored.
			if (hitCount > 0)
			{
				audio.Play();
				ShockwaveParticle.Play();
				Effects.SetTrigger ("electric");
				if (PlayerGotHitOnceEvent != null)
				{
					PlayerGotHitOnceEvent();
				}
				if (canDowngrade)
				{
					PowerUpPickup.DownGradeWeapon(0);
				}
			}
			if (hitCount <= 0)
			{
				canControl = false;
				anim.SetTrigger("isDead");
				gameObject.collider2D.isTrigger = true;
				if (PlayerDiedEvent != null)
				{
					PlayerDiedEvent();
				}
			}
		}

	}
	public void JumpMethod()
	{
		if (canControl) 
		{
			if (!PauseScript.isPaused)
			{
				anim.SetBool("Ground", false);
				if (isGrounded)
				{
					rigidbody2D.AddForce(new Vector2(0, jumpForce));
					AudioSource.PlayClipAtPoint(jumpSound, transform.position, 1.0f);
				}
				else if (!isGrounded && !jumpedAgain)
				{
					// Adding the negated vertical speed zeroes it first, so the second jump always
					// starts from rest: falling at -6 becomes 0 before the force is applied.
					float gravity = -1 * rigidbody2D.velocity.y;
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, rigidbody2D.velocity.y + gravity);
					rigidbody2D.AddForce(new Vector2(0, jumpForce));
					AudioSource.PlayClipAtPoint(jumpSound, transform.position, 1.0f);
					jumpedAgain = true;
				}
			}
		}


	}

	void DontDowngrade()
	{
		canDowngrade = false;
	}

}
