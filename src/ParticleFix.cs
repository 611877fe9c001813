using UnityEngine;

public class ParticleFix : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Moves the particles onto their own sorting layer so they draw above or below the sprites
		// as that layer dictates.
		this.particleSystem.renderer.sortingLayerName = "particle_layer";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
