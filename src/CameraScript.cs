using UnityEngine;

public class CameraScript : MonoBehaviour {

	public Transform player;
	public float offsetX;


	// Update is called once per frame
	void Update () 
	{
        // y is fixed at 0 and z at -10, so the camera moves only along x.
        transform.position = new Vector3(player.position.x + offsetX, 0, -10);
    }
}
