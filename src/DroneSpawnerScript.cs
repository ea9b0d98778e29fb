using UnityEngine;

/// <summary>
/// Spawns groups of drones on a repeating random timer.
/// </summary>
public class DroneSpawnerScript : MonoBehaviour {
	
	//Var for controller (In buisness to send players position)
	private CharacterController characterControllerScript;

	//Var for drone
	public GameObject[] drone;

	//Vars for spawn points
	public GameObject [] spawnPoints;

	//Vars for randomizing drone spawns
	public float spawnStart;
	/// <summary>
	/// Seconds between groups, picked at random between spawnMin and spawnMax.
	/// </summary>
	public float spawnMin;
	public float spawnMax;
	public float spawnAlbinoPercent;

    public int maxCount;
    public float secToIncreaseMaxCount;

	// When the game starts, we start spawing drones and keep doing so
	void Start () 
	{
		Invoke("Spawn", this.spawnStart);
	}

    void Update()
    {
        // The group size grows by 1 every secToIncreaseMaxCount seconds. For example, at 35 s
        // with 10 it gives 35/10 + 1 = 4. A value of 0 gives infinity or NaN before the int cast.
        maxCount = (int)(Time.timeSinceLevelLoad / secToIncreaseMaxCount) + 1;
    }


	//Spawn function for drones. Spawns a random drone at a random spawn point, maxCount times.
    //** NOTE: Spawning distance is based on camera angle.**
	void Spawn()
	{
        // Each drone is moved 1 unit further along x so the group does not stack in one place.
        for (int i = 0; i < maxCount; i++)
        {
            // chooseRandomly picks the albino drone by spawnAlbinoPercent.
            Instantiate(chooseRandomly(drone), spawnPoints[Random.Range(0, spawnPoints.GetLength(0))].transform.position + new Vector3((i + 1), 0, 0), Quaternion.identity);
        }
        // Runs itself again on a random delay, like the coin spawner.
        Invoke("Spawn", Random.Range(spawnMin, spawnMax));
	}

	//If RNG number is lesser than our albino drone spawnpercent, albino, else default drone
	GameObject chooseRandomly(GameObject[] x) {
        int chance = Random.Range(1, 100);
        // Rolls are 1 to 99, so albino wins when the roll is at or below spawnAlbinoPercent.
        if (chance > this.spawnAlbinoPercent)
			{
				return x[0];
			}
			else if(chance <= this.spawnAlbinoPercent)
			{
				return x[1];
			}
        return x[0];
    }
}
