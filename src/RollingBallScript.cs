/*
 * Pushes the body once at start with force fuerza along grados degrees, or along a random
 * whole-degree angle when isRandom is set.
 */
using UnityEngine;

public class RollingBallScript : MonoBehaviour {
	public int grados;
	public float fuerza;
	public bool isRandom = true;
	// Use this for initialization
	void Start () {
		float x = 0;
		float y = 0;
		int grad;
		if(isRandom){
			// The int overload excludes 366, so grad ranges from 0 to 365.
			grad = Random.Range(0,366); 
		}else {
			grad = grados;
		}
		print(grados);
		x = fuerza*Mathf.Cos(grad*Mathf.Deg2Rad);
		y = fuerza*Mathf.Sin(grad*Mathf.Deg2Rad);
		Vector2 velocidad = new Vector2(x,y);
		rigidbody2D.AddForce(velocidad);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
