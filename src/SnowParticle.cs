using UnityEngine;

public class SnowParticle : MonoBehaviour 
{

	public ParticleAnimator snowAnimator;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Space sets a fixed leftward and downward drift, and nothing resets it.
		if(Input.GetKeyDown(KeyCode.Space))
		{
			snowAnimator.force = new Vector3(-10,-1.1f,0);
			
		}
	}
}
