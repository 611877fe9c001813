/*
 * Kills the player in this trigger when its PointMoveBehaviour reports IsInPlatform() as 0 and it
 * is not already dead. The check runs on both enter and stay, so a player who leaves a platform
 * while inside is also killed.
 */
using UnityEngine;

public class FallScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
        // The death check keeps die from being called again on every frame.
        if (other.tag == "Player" && other.GetComponent<PointMoveBehaviour>().IsInPlatform() == 0 && !other.GetComponent<PointMoveBehaviour>().death)
        {
            other.GetComponent<PointMoveBehaviour>().die();
        }
	}

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player" && other.GetComponent<PointMoveBehaviour>().IsInPlatform() == 0 && !other.GetComponent<PointMoveBehaviour>().death)
        {
            other.GetComponent<PointMoveBehaviour>().die();
        }
    }

	void OnTriggerExit2D(Collider2D other){

	}
}
