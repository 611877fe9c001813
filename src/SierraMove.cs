using UnityEngine;

/// <summary>
/// Endless-mode saw: runs to the limit that SawSpawn gives it and is removed there.
/// </summary>
public class SierraMove : MonoBehaviour {

	public GameObject limit;
	public float speed = 3;

	// Update is called once per frame
	void Update () {
		transform.position = Vector2.MoveTowards(transform.position, limit.transform.position, speed * Time.deltaTime);
		if(Vector2.Distance(transform.position, limit.transform.position) == 0)
		{
			Destroy(gameObject);
		}
	}
}
