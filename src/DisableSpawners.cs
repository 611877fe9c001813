/*
 * Every `every` seconds, calls spawn on each spawner except two adjacent ones chosen at random.
 */
using UnityEngine;

public class DisableSpawners : MonoBehaviour {

    public ManualSpawner [] spawners;

    private float timeToGo = 0f;
    public float every = 1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (timeToGo >= every)
        {
            timeToGo = 0;
            // Random.Range excludes the maximum, so firstDisable lies in 0..Length-3 and the last
            // spawner always spawns; with 5 spawners, the skipped pair starts at 0, 1 or 2.
            int firstDisable = Random.Range(0,spawners.Length-2);
            int secondDisable = firstDisable + 1;
            for (int i = 0; i < spawners.Length; i++ )
            {
                if (i != firstDisable && i != secondDisable)
                {
                    spawners[i].spawn();
                }
            }
        }
        else
        {
            timeToGo += Time.deltaTime;
        }
	}
}
