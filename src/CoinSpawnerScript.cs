using UnityEngine;

public class CoinSpawnerScript : MonoBehaviour {

	//Vars for spawn points
	public GameObject[] spawnPoints;
	/// <summary>
	/// Seconds between coin trains, picked at random between spawnMin and spawnMax.
	/// </summary>
	public float spawnMin;
	public float spawnMax;
	/// <summary>
	/// Percent from 0 to 100. For example, 20 makes a gold coin for rolls 1 to 19, which is 19 of
	/// the 99 possible values.
	/// </summary>
	public float spawnGoldPercent;
	private int maxCoinCount;

	//Var for coin(s)
	public GameObject[] coins;

	//When the game starts, we start spawning coins and keep doing so
	void Start () {
		SpawnCoins ();
	}


	//Spawn function for coins
    //NOTE: Spawning distance is based on camera angle.
    #region Spawn coins
    void SpawnCoins()
    {
        // Every coin in one train uses the same spawn point.
        Vector3 newCoinPosition = spawnPoints[Random.Range(0, spawnPoints.GetLength(0))].transform.position;

        //A coin train with a random size [3-9]
        maxCoinCount = Random.Range(3, 10);

        for (int i = 0; i < maxCoinCount; i++)
        {
            //Each coin a few point in x axis forward, all the next points are spawned relative to the following coins
            Instantiate(chooseRandomly(coins), newCoinPosition + new Vector3((i + 1), 0.75f, 10), Quaternion.identity);
        }
        // Schedules itself again, so spawning goes on until this component is disabled or
        // destroyed.
        Invoke("SpawnCoins", Random.Range(spawnMin, spawnMax));
    }

	GameObject chooseRandomly(GameObject[] x) {
		// The int Range excludes the top value, so rolls are 1 to 99.
		int chance = Random.Range (1, 100);
		if (chance < this.spawnGoldPercent)
		{
			// coins needs at least two entries, where index 1 is the gold coin.
			return x[1];
		}
		else if(chance >= this.spawnGoldPercent)
		{
			return x[0];
		}
        return x[0];
    }
    #endregion
}
