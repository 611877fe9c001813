/*
 * Calls crush on a Player-tagged object's PointMoveBehaviour when it touches this object, through
 * either a trigger or a solid collision, and skips players whose death flag is already set.
 */
using UnityEngine;
public class CrushScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Player" && !other.GetComponent<PointMoveBehaviour>().death){
			other.GetComponent<PointMoveBehaviour>().crush();
		}
	}
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.tag == "Player" && !other.gameObject.GetComponent<PointMoveBehaviour>().death){
			other.gameObject.GetComponent<PointMoveBehaviour>().crush();
		}
	}
}
