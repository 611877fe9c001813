/*
 * While activo is set, spawns a random saw prefab here every spawnTime seconds and gives it a
 * random entry from limits.
 */
using UnityEngine;

public class SawSpawn : MonoBehaviour {

	public GameObject[] sierras;
	public GameObject[] limits;
	public bool activo = true;
	private float time;
	public float spawnTime = 5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(activo)
		{
			time += Time.deltaTime;
			
			if(time >= spawnTime)
			{
				// Resetting to zero drops any overshoot; for example, spawnTime 5 reached at 5.02
				// discards the extra 0.02.
				time = 0;
				
				int random = Random.Range(0,sierras.Length);
				GameObject sierra = sierras[random];
				
				GameObject instance = Instantiate(sierra,transform.position,transform.rotation) as GameObject;
				GameObject limit = limits[Random.Range(0,limits.Length)];
				instance.GetComponent<SierraMove>().limit = limit;
			}
		}
	}

}
