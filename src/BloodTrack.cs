/*
 * While the PointMoveBehaviour on this object reports death, this drops a random blood prefab near
 * it on each frame it has moved, and each copy is destroyed after 5 seconds.
 */
using UnityEngine;
public class BloodTrack : MonoBehaviour {
	public GameObject[] bloods;
	private PointMoveBehaviour move;
	private Vector2 lastPoint;
	public float range=0.2f;
	// Use this for initialization
	void Start () {
		lastPoint = transform.position;
		move = GetComponent<PointMoveBehaviour>();
	}
	
	// Update is called once per frame
	void Update () {
		if(move.death){
			// lastPoint is only refreshed while dead, so the first dead frame compares against the
			// Start position.
			if(Vector2.Distance(lastPoint,transform.position)!=0){
				int i = Random.Range(0,bloods.Length);
				float x = Random.Range(transform.position.x-range,transform.position.x+range);
				float y = Random.Range(transform.position.y-range,transform.position.y+range);
				Vector2 pos = new Vector2(x,y);
				GameObject blood = (GameObject)Instantiate(bloods[i],pos,Quaternion.identity);
				Destroy (blood,5);
			}
			lastPoint = transform.position;
		}
	}
}
