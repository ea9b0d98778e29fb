using UnityEngine;
using System.Collections;

// Scripted that alter's the game speed.
// 50% if bullettime is active, 150% otherwise
public class BulletTime : MonoBehaviour {

	/// <summary>
	/// Seconds of scaled time before the speed goes back to 1.0.
	/// </summary>
	public float Duration; //Bullet Time duration
	public bool isBulleTime; // are we slowing down or speeding up?

	public delegate void BulletTimeDelegate (bool b);
	/// <summary>
	/// Sends true when the pickup slows the game and false when it speeds it up.
	/// </summary>
	public static BulletTimeDelegate BulletTimePUPPickedUpEvent;

	void OnTriggerEnter2D(Collider2D player)
	{
		if (player.tag == "Player") 
		{
			//Rendering of PUP turned off
            gameObject.GetComponent<SpriteRenderer>().enabled = false;

			//Decide what action to do
			if (isBulleTime) 
			{
				//Alter speed
				Time.timeScale = 0.5f;
				if(BulletTimePUPPickedUpEvent != null) {
                    BulletTimePUPPickedUpEvent(true);
				}
            }
			else if (!isBulleTime)
			{
				//Alter speed
				Time.timeScale = 1.5f;
                if (BulletTimePUPPickedUpEvent != null)
                {
                    BulletTimePUPPickedUpEvent(false);
                }
            }
			//Destroy delay
			StartCoroutine (DelayedDestroy ());
		}
	}

	//After waiting period, we destroy the gameObject
	IEnumerator DelayedDestroy()
	{ 
		// WaitForSeconds counts scaled time, so at 0.5 the wait takes about twice Duration in real
		// time, and at 1.5 about two thirds.
		yield return new WaitForSeconds (Duration);

		// Speed is set back here and not on destroy, so if another pickup is taken first, the
		// earlier timer ends its effect.
		Time.timeScale = 1.0f;

		Destroy (gameObject); 
	}
}
