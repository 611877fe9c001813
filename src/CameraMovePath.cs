using UnityEngine;

public class CameraMovePath : MonoBehaviour {
	public GameObject[] nodes;
	private int index = 0;
	public float speed;      
	private float startTime;  
	private float journeyLength; 
	// Use this for initialization
	void Start () {
		transform.position = nodes[0].transform.position;
		startTime = Time.time; 
		journeyLength = Vector2.Distance(nodes[index].transform.position,nodes[index+1].transform.position);
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Time-based: speed 2 on a 4-unit leg takes 2 s.
		float distCovered = (Time.time-startTime)*speed;
		float fracJourney = distCovered / journeyLength;
		if(index != -1){
			// Lerp clamps the fraction at 1, but a + (b-a) can miss b by a rounding error, so the
			// check below allows for it.
			transform.position = Vector3.Lerp(nodes[index].transform.position, nodes[index+1].transform.position, fracJourney);
		}
		float currDist = Vector2.Distance(transform.position,nodes[index+1].transform.position);
		if(currDist < 0.0001f){
			if(index+1 == nodes.Length-1){
				// -1 halts interpolation once the last node is reached.
				index=-1;
			}else{
				index++;
				startTime =Time.time; 
				journeyLength = Vector2.Distance(nodes[index].transform.position,nodes[index+1].transform.position);
			}
		} 
	}
}
