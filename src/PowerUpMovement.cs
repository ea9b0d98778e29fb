/*
 * Moves a pickup right at 7 units per second while bobbing between y = -5 and 5, and removes it
 * after 20 seconds. When a bullet hits, a pickup not flagged as bullet time stops moving sideways
 * and keeps only its vertical motion.
 */
using UnityEngine;

public class PowerUpMovement : MonoBehaviour {

	bool fallDown;
	public bool isBulletTimePUP;
	void Start ()
	{
		fallDown = false;
		Destroy(gameObject, 20f);
	}

	void FixedUpdate () 
	{
		if (fallDown == false || isBulletTimePUP == true)
		{
			rigidbody2D.velocity = new Vector2(7f,0);
		}
		else if (fallDown == true && isBulletTimePUP == false)
		{
			rigidbody2D.velocity = new Vector2(0,rigidbody2D.velocity.y);
		}
	}

	void Update()
	{
		if (fallDown == false || isBulletTimePUP == true) {
			transform.position = new Vector3 (transform.position.x, 5f * Mathf.Sin (Time.time * 1.5f), 0f);}
	}

	void OnTriggerEnter2D(Collider2D c)
	{

		if (c.tag == "Bullet")
		{
			collider2D.isTrigger = false;
			fallDown = true;
		}

	}
}
