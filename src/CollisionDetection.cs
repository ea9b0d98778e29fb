using UnityEngine;

//collitions where we are able to fall through platforms from below
public class CollisionDetection : MonoBehaviour {

    /// <summary>
    /// The colliders in this object's children turn on and off together.
    /// </summary>
    public GameObject platform;
	private Component[] platformChildren;
    private Vector3 playerPosition;

	// Use this for initialization
	void Start () {
	    platformChildren = platform.GetComponentsInChildren<Collider2D>();
	}
	
	// Update is called once per frame
	void Update () {
        // Looks the player up by tag every frame. Throws if no object has the "Player" tag.
        playerPosition = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>().position;
	}


	//Trigger Enter: Disable box while player is under the platform
	void OnTriggerEnter2D (Collider2D player)
	{
        if (player.tag == "Player")
        {
            // The player below the platform can pass up through it.
            if (playerPosition.y < transform.position.y)
            {
                foreach (Collider2D boxcollider2D in platformChildren)
                { boxcollider2D.enabled = false; }
            }
            // When the y values are exactly equal, both checks fail and the colliders stay as they
            // were.
            if (playerPosition.y > transform.position.y)
            { 
                foreach (Collider2D boxcollider2D in platformChildren)
                { boxcollider2D.enabled = true; }
            }
        }
    }
}
