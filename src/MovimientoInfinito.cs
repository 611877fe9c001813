/*
 * After delay seconds, moves back and forth along the nodes at speed units per second, reversing
 * at each end, and optionally rests pausedTime seconds at every node; index starts at 1, so at
 * least two nodes are needed.
 */
using UnityEngine;

public class MovimientoInfinito : MonoBehaviour {
	public GameObject[] nodes;
	private int index =1;
	public float speed;
	public float pausedTime;
	public float delay;
	private Transform currentTarget;
	private bool reverse;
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
			// MoveTowards lands exactly on the target once the step covers the gap, so this zero
			// test is reached.
			if(Vector2.Distance(transform.position, currentTarget.position) == 0){
				if(pausedTime > 0){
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
					// With three nodes the targets run 1, 2, 1, 0, 1, 2: reverse turns on at the
					// last index and off at 0 before stepping.
					if(index == nodes.Length-1){
						reverse = true;
					}
					if(index == 0){
						reverse = false;
					}
					if(!reverse){
						index++;
					}else{
						index--;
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
