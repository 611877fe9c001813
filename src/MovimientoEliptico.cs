/*
 * Stays hidden at scale zero for delayTime seconds, then restores its scale and circles center at
 * radius, with the angle growing by speed radians per second. The center is re-read every frame,
 * so a moving center carries the orbit along.
 */
using UnityEngine;

public class MovimientoEliptico : MonoBehaviour {
	public GameObject center;
	public float radius;
	public float speed;
	
	public float delayTime;
	private float passedTime;
	
	private float timeCounter = 0;
	private Vector2 originalScale;
	
	// Use this for initialization
	void Start () {
		originalScale = transform.localScale;
		transform.localScale = new Vector2(0,0);
	}
	
	// Update is called once per frame
	void Update () {
		if(passedTime >= delayTime){
			transform.localScale = originalScale;
			timeCounter += Time.deltaTime*speed;
			
			float x = Mathf.Cos(timeCounter);
		    float y = Mathf.Sin(timeCounter);
		    transform.position = new Vector2(center.transform.position.x,center.transform.position.y)+ new Vector2(x,y) * radius;
		}else{
			passedTime += Time.deltaTime;
		}
	}
}
