/*
 * Spawns a cloud at random intervals of 1 to 4 seconds, below the screen, with a random sprite, a
 * trigger collider and a zero-gravity Rigidbody2D. Every tracked cloud rises by cloudsSpeed each
 * frame. A cloud is removed from the list and destroyed when it enters this object's trigger.
 */
using UnityEngine;
using System.Collections.Generic;

public class CloudSpawner : MonoBehaviour {

    public List<GameObject> currentClouds;
    public Sprite[] clouds;
    private Vector3 world;
    private float nextSpawnTime;
    private float passedTime = 0;
    private float minSpawnTime = 1.0f;
    private float maxSpawnTime = 4.0f;
    public float cloudsSpeed = 0.008f;

	// Use this for initialization
	void Start () {
        // world.x is the world X of the screen's right edge; spawn X later ranges over plus or
        // minus half of it.
        world = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));
        currentClouds = new List<GameObject>();
        nextSpawnTime = Random.Range(minSpawnTime, maxSpawnTime);
	}
	
	// Update is called once per frame
	void Update () {
        passedTime += Time.deltaTime;
	    if (passedTime > nextSpawnTime)
        {
            nextSpawnTime = Random.Range(minSpawnTime, maxSpawnTime);
            GameObject cloud = new GameObject();
            cloud.name = "Cloud";
            cloud.AddComponent<BoxCollider2D>();
            cloud.GetComponent<BoxCollider2D>().isTrigger = true;
            cloud.AddComponent<SpriteRenderer>();
            cloud.AddComponent<Rigidbody2D>();
            cloud.rigidbody2D.gravityScale = 0;
            // The integer overload of Random.Range excludes its maximum, so any index into clouds
            // can be picked and clouds must not be empty.
            cloud.GetComponent<SpriteRenderer>().sprite = clouds[Random.Range(0, clouds.Length)];
            currentClouds.Add(cloud);
            float spawnRange = world.x / 2;
            // A screen Y of minus half the screen height lies half a screen below the bottom edge,
            // so new clouds start out of view.
            float height = Camera.main.ScreenToWorldPoint(new Vector3(0, -(Screen.height / 2), 0)).y;
            cloud.transform.position = new Vector2(Random.Range(-spawnRange, spawnRange), height);
            passedTime = 0;
        }

        foreach (GameObject c in currentClouds)
        {
            // The step is per frame, not scaled by deltaTime, so drift speed depends on frame
            // rate.
            c.transform.position += new Vector3(0, cloudsSpeed, 0);
        }
	}

    void OnTriggerEnter2D (Collider2D other)
    {
        // Clouds are recognised by the name given at creation.
        if(other.name == "Cloud")
        {
            currentClouds.Remove(other.gameObject);
            Destroy(other.gameObject);
        }
    }
}
