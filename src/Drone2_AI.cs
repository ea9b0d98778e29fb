/*
 * Starts the trail particles at startup and draws them on the Particles sorting layer.
 */
using UnityEngine;

public class Drone2_AI : MonoBehaviour {

	//Var for drone velocity
	public float velocity;
    public ParticleSystem TrailParticle;

    void Start() {
        TrailParticle.Play();
        TrailParticle.renderer.sortingLayerName = "Particles";
    }
}
