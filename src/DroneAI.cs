using UnityEngine;

/*
AI Movement:
Move with speed
Add a offset with max and min amplitudes
Sine wave with speed depending on amplitude and frequency ( Sine wave formula )
Transform position for "body". RigidBody2D velocity for forward movement

AI Speed change:
If the drone is more than 10 meters ahead of the player in x-axis -> Back to original speed
Acceleration when hit by a bullet

AI Death:
Play death animation
Gravity on
Destroy after one second
*/


//Script made for the drone AI
public class DroneAI : MonoBehaviour 
{
    //AI control variables
    //Recommended 2(?)-0.035(?)
    public float speed;
    //Recommended 0.25
    public float acceleration;

    //Amplitude for the sine wave
    //Recommended 0.5-1
    public float amplitude;
	//Frequence for the sine wave
	//Recommended 1-1.5
	public float frequency;
    //Offset for the sine wave
    public float offsetY;
    
    /// <summary>
    /// Every secToIncreaseHp seconds since the level loaded adds one HP to new drones. 0 turns this
    /// off.
    /// </summary>
    public float secToIncreaseHp;
    public int healthPoints;
	/// <summary>
	/// The base speed, restored when the drone pulls more than 10 units ahead.
	/// </summary>
	private float originalSpeed;

    public ParticleSystem ExplosionParticle;


    //Private vars for syncing AI utilities in transform.position
    private bool isDead;
    private Transform player;
	private float randomizeAmplitude;
	private float randomizeFrequency;

    /// <summary>
    /// Static, so the count is shared by all drones and is not reset here.
    /// </summary>
    public static int killCount = 0;
    public delegate void EnemyDiedDelegate();
    public static event EnemyDiedDelegate EnemyDiedEvent;

    //Get the animator of the object
    private Animator anim;
    public Animator effects;

    //Position of HealthBar
    public GameObject HealthBar;

    private int maxHP;
    /// <summary>
    /// Stays false until the first hit, so the health bar is left alone before then.
    /// </summary>
    private bool updateHealth = false;

    /// <summary>
    /// Kill is also called when the player is hit, which clears every drone that is listening.
    /// </summary>
    void OnEnable() {
        NoWeaponAchievment.JumpedThroughEvent += EZMode;
        PlayerCharacterController.PlayerGotHitOnceEvent += Kill;
    }

    void OnDisable() {
        NoWeaponAchievment.JumpedThroughEvent -= EZMode;
        PlayerCharacterController.PlayerGotHitOnceEvent -= Kill;
    }

	// Use this for initialization
	void Start () 
	{
		//Get animation and player transform
		anim = GetComponent<Animator>();
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();

		//Flip drone (This is easier to work with in the background, even if it looks funny in editor)
		transform.rotation = Quaternion.Euler (0, 180, 0);

        if (secToIncreaseHp != 0)
        {
            // Integer division. For example, after 25 s with secToIncreaseHp = 10, 2 HP are added.
            healthPoints += (int)(Time.timeSinceLevelLoad / secToIncreaseHp);
        }

		//Save the original speed of the drone
		originalSpeed = speed; 

		//Randomize the values for amplitude and freq
		randomizeAmplitude = Random.Range(0.5f, 1f);
		// Random per drone, so drones made together do not move in step.
		randomizeFrequency = Random.Range(1f, 1.5f);

        ExplosionParticle.renderer.sortingLayerName = "Particles";

        // Taken after the time bonus, so the health bar shows the fraction of this drone's own HP.
        maxHP = healthPoints;
        // Picks a vertical centre between -offsetY and +offsetY.
        offsetY = Random.Range(offsetY, -1f * offsetY);
    }

    void FixedUpdate()
    {
        float camSpeedFactor = 7f;
        // The speed is scaled by 7 to follow the camera, plus up to ±1 of jitter each step. This
        // resets the x velocity on every physics step; the y velocity is kept once dead, so it falls.
        this.rigidbody2D.velocity = new Vector2(this.speed * camSpeedFactor + Random.Range(-1f, 1f), isDead ? this.rigidbody2D.velocity.y : 0f);
        if(updateHealth) {
            if(healthPoints != 0) {
                // For example, 3 of 4 HP gives 0.75, so the bar scales to x = 8 × 0.25 = 2. The
                // bar shows damage taken.
                float normalizedHP = (float)healthPoints / maxHP;
                Vector3 healthScale = new Vector3(8.0f * (1.0f - normalizedHP), 0.5f, 1.0f);
                HealthBar.transform.localScale = Vector3.Lerp(HealthBar.transform.localScale, healthScale, 5.0f * Time.deltaTime);
            }else if(healthPoints == 0) {
                // At 0 HP the bar shrinks to 0. Negative HP falls through both branches and leaves
                // the bar as it is.
                HealthBar.transform.localScale = Vector3.Lerp(HealthBar.transform.localScale, new Vector3(0f, 0.5f, 1f), 5.0f * Time.deltaTime);
            }
        }
    }

	// Update is called once per frame
	void Update () 
	{
        // Keeps the explosion with the drone even when the effect is not parented.
        ExplosionParticle.transform.position = transform.position;

		//If we're alive
		if(isDead == false)
		{
            //Set position 
            transform.position = new Vector3(
                                         transform.position.x,
                                         offsetY + randomizeAmplitude * amplitude * Mathf.Sin(Time.time * frequency * randomizeFrequency),
                                         0
                                     );

			//Check if the drone is far ahead of the player
			//If it is, go back to the original speed
            if (transform.position.x - player.transform.position.x > 10)
            {
                // Speed gained from hits is lost once the drone is more than 10 units ahead of the
                // player.
                speed = originalSpeed;
            }
        	
		}
		//Check if we're dead
		else if(isDead == true)
		{	
			//Accelerate 
			speed = 1.5f * originalSpeed;
		}
	}

	/// <summary>
	/// Any object tagged "Bullet" counts as a hit.
	/// </summary>
	void OnTriggerEnter2D (Collider2D bullet)
	{
		//Collison with bullet -> drone got hit
		if ( bullet.tag == "Bullet")
		{
			//If the drone is close enough to the player, take damage and accelerate
            DroneGotHit();
		}
	}

    void DroneGotHit()
    {
        // Hits are ignored while the drone is 10 or more units ahead of the player.
        if (transform.position.x - player.transform.position.x < 10)
        {
        effects.SetTrigger("electric");

        healthPoints--;
        // Each hit makes the drone faster.
        speed += acceleration;
        this.updateHealth = true;

        //if hp == 0 or =/< 0 -> drone kill
        if (healthPoints < 1)
            Kill();
        }
    }

    //Function for drone killing
    public void Kill()
    {
        // Kill can also come from the player-hit event; a drone already dead is not killed again,
        // so killCount and EnemyDiedEvent count it once.
        if (isDead)
            return;

        //Set our var so we know we're died
        isDead = true;

        //Run trigger animation
        anim.SetTrigger("die");
        ExplosionParticle.Play();

        //Disable collider and let the drone fall
        collider2D.enabled = false;
        // With the collider off, the drone falls freely until it is destroyed one second later.
        this.gameObject.rigidbody2D.gravityScale = 6;
        killCount++;

        if(EnemyDiedEvent != null) {
            EnemyDiedEvent();
        }

        Destroy(gameObject, 1f);
    }

	public void EZMode()
	{
		// Changes only the value that is restored later. The current speed changes only when the
		// restore happens.
		originalSpeed = 0.2f;
	}
}
