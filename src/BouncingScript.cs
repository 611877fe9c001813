/*
 * Moves the object along a cosine curve in X and a rectified sine in Y around its starting point.
 * A spawned shadow sprite follows its X at a fixed height. The shadow's scale grows as the object
 * nears its base height. The shadow's trigger collider, which carries a CrushScript, is enabled
 * only while that scale exceeds 0.85.
 */
using UnityEngine;

public class BouncingScript : MonoBehaviour {

	public float index;
	public float amplitudeX = 10;
	public float amplitudeY = 5;
	public float omegaX = 1;
	public float omegaY = 5; 
	public float direccion=1;
	private float baseX;
	private float baseY;
	public Sprite shadowPrototype;
	private GameObject shadow;
	// Use this for initialization
	void Start () {
		shadow = new GameObject ();
        shadow.AddComponent<SpriteRenderer>();
		shadow.GetComponent<SpriteRenderer>().sprite = shadowPrototype;
		shadow.name = "Shadow";
		shadow.GetComponent<SpriteRenderer>().sortingLayerName = "particle_layer";
		shadow.transform.position = new Vector2 (transform.position.x, transform.position.y - 0.4f);
		shadow.AddComponent<BoxCollider2D> ();
		shadow.GetComponent<BoxCollider2D>().isTrigger = true;
        shadow.GetComponent<BoxCollider2D>().enabled = false;
		shadow.AddComponent<CrushScript> ();
		baseX = transform.position.x;
		baseY = transform.position.y;


	}
	
	// Update is called once per frame
	void Update () {
		index += Time.deltaTime;
		float x = baseX +amplitudeX * (Mathf.Cos (omegaX * index));
		// Mathf.Abs keeps y at or above baseY, so the object bounces upward from its start instead
		// of dipping below it.
		float y = baseY+ Mathf.Abs(amplitudeY * (Mathf.Sin (omegaY * index)));
		// direccion multiplies the whole x, including baseX, so a value of -1 mirrors the position
		// about zero rather than about the start point.
		transform.localPosition = new Vector3 (x*direccion,y, 0);		

		shadow.transform.position=new Vector2(transform.position.x,shadow.transform.position.y);
		float distanciaAlBase = Mathf.Abs(baseY - transform.position.y);
		// factor is 0 at the base and 1 at peak height amplitudeY, so shadowScale runs from 1.0
		// down to 0.5; with amplitudeY 5, a height 1.5 above base gives factor 0.3 and scale 0.85,
		// the collider threshold.
		float factor = distanciaAlBase / amplitudeY;

		float factorInv = 1-factor;
		float shadowScale = 0.5f+(0.5f*factorInv);
		shadow.transform.localScale = new Vector2 (shadowScale, shadowScale);
        if (shadow.transform.localScale.x > 0.85)
        {
            shadow.GetComponent<BoxCollider2D>().enabled = true;
        }
        else
        {
            shadow.GetComponent<BoxCollider2D>().enabled = false;
        }
 
   
	}
}
