using UnityEngine;
public class Bomb : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){
			GameObject.Find("sonido_explosion").GetComponent<AudioSource>().Play();
			// Destroy takes effect at frame end, so the sweep still runs; it removes every Sierra
			// in the scene, not just nearby ones.
			Destroy(this.gameObject);
			GameObject[] sierras = GameObject.FindGameObjectsWithTag("Sierra");
			foreach(GameObject sierra in sierras){
				Destroy(sierra);
			}
		}
	}
	
}
