using UnityEngine;

//For destroying objects that go out of the screen (Which aren't needed)
public class DestructorScript : MonoBehaviour {

    public delegate void PlayerGotReckedDelegate();
    /// <summary>
    /// Raised when the player reaches this trigger; the player object itself is not destroyed here.
    /// </summary>
    public static event PlayerGotReckedDelegate PlayerDiedEvent;

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Player")
		{
            if(PlayerDiedEvent != null) {
                PlayerDiedEvent();
            }
            // The run is over: the game-over screen is level 1.
            Application.LoadLevel(1);
            return;
		}

        // destroy the parent object if there is one, otherwise the object itself
		if(other.gameObject.transform.parent) 
		{
			// Removing the parent takes out whole prefabs, such as a drone and its health bar, in
			// one step.
			Destroy(other.gameObject.transform.parent.gameObject);
		}else
		{
			Destroy(other.gameObject);
		}
	}
}
