/*
 * Starting at once and then every timeRate seconds, spawns fallingScript at a random point in the
 * box spanning ±world.x and ±world.y, where world is the screen's bottom-right corner in world
 * space.
 */
using UnityEngine;

public class FallingBallSpawner : MonoBehaviour {
	public GameObject fallingScript;
	private Vector3 world;
	public float timeRate = 3f;
	// Use this for initialization
	void Start () {
		world = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0));
		InvokeRepeating("spawnFallingBall", 0f, timeRate);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void spawnFallingBall(){
		float x = Random.Range(-world.x,world.x);
		float y = Random.Range(-world.y,world.y);
		Instantiate(fallingScript,new Vector2(x,y),transform.rotation);
	}
}
