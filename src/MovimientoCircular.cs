/*
 * After delay seconds, moves toward the nodes one by one at speed units per second, wrapping from
 * the last back to nodes[0], and optionally rests pausedTime seconds at each; index starts at 1,
 * so at least two nodes are needed.
 */
using UnityEngine;

public class MovimientoCircular : MonoBehaviour {
	public GameObject[] nodes;
	private int index =1;
	public float speed;
	public float pausedTime;
	public float delay;
	private Transform currentTarget;
	private float timeToDelay;
	private bool paused;
	private float timeToUnpause;
	private bool justReleased = true;
	// Use this for initialization
	void Start () {
		transform.position = nodes[0].transform.position;
		currentTarget = nodes[index].transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(timeToDelay >= delay){
			if(!paused){
				float currentSpeed = speed * Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, currentTarget.position, currentSpeed);
			}
			// The exact zero test works because MoveTowards returns the target itself once the
			// step covers the remaining distance.
			if(Vector2.Distance(transform.position, currentTarget.position) == 0){
				if(pausedTime > 0){
					// With pausedTime 1 and 0.25 s frames: the arrival frame pauses, four frames
					// raise timeToUnpause to 1, and the next frame releases and picks the next
					// target.
					if(!paused && justReleased){
						paused = true;
						justReleased = false;
					}else if(timeToUnpause >= pausedTime){
						paused = false;
						timeToUnpause = 0;
						justReleased = true;
					}else{
						timeToUnpause += Time.deltaTime;
					}
				}
				if(!paused){
					if(index == nodes.Length-1){
						index = 0;
					}else{
						index++;
					}
					currentTarget = nodes[index].transform;
					justReleased = true;
				}
			}
		}else{
			timeToDelay += Time.deltaTime;
		}
	}
}
