using UnityEngine;


//Collison detector made for the bullets we shoot. Also destroys the bullets after time
public class BulletHitDetection : MonoBehaviour {

    /// <summary>
    /// Raised once for each bullet that touches a drone, before that bullet is removed.
    /// </summary>
    public delegate void HitDetectionDelegate();
    public static event HitDetectionDelegate BulletHitDroneEvent;

	// Use this for initialization
	void Start () {
	    //Bullet destroyed after set distance in "Traveldistance"
        Destroy(gameObject, Shoot.Traveldistance);
	}
	
	void OnTriggerEnter2D(Collider2D collidedWith)
	{
		//Collison with drone -> Destroy
		if(collidedWith.tag == "Drone")
		{
		    // A static event is null when it has no subscribers, so the check avoids a
		    // NullReferenceException.
		    if(BulletHitDroneEvent != null) {
		        BulletHitDroneEvent();
		    }
		    // The short delay lets the other trigger callbacks of this frame, such as the drone's
		    // own hit check, still run.
		    Destroy(gameObject, 0.01f);
		}
	}
}
