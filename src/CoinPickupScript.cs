using UnityEngine;

public class CoinPickupScript : MonoBehaviour 
{

    /// <summary>
    /// Passed to subscribers when the player touches the coin.
    /// </summary>
    public int pointsWorth;
    public delegate void PlayerScoreHandler(int score);
    public static event PlayerScoreHandler CoinPickupEvent;


	void OnTriggerEnter2D(Collider2D player)
	{
		if (player.tag == "Player") 
		{
            // Guard for the case where no one has subscribed.
            if (CoinPickupEvent != null)
            {
                CoinPickupEvent(pointsWorth);
            }
            // The coin's worth is added to the saved gears that the weapon shop spends.
            PlayerPrefs.SetInt("TotalGearsCollected", PlayerPrefs.GetInt("TotalGearsCollected") + pointsWorth);
            //Destroy gameObject
            Destroy (gameObject);
		}
	}
}
