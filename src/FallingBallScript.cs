/*
 * Warns of a falling ball: it spawns a shadow sprite at this position on the buttons sorting layer
 * and grows it from zero. At full size the shadow is swapped for a copy of pelotaProt, and the
 * next frame destroys this object. This object stays invisible at scale zero throughout.
 */
using UnityEngine;
public class FallingBallScript : MonoBehaviour {
	public Sprite sprSombra;
	public GameObject pelotaProt;
	private GameObject sombra;
	private GameObject pelota;
	private Vector2 direccion;
	private bool shadowMode = true;
	private Vector3 one2 = new Vector3(1,1,0);
	private Vector3 one3 = new Vector3(1,1,1);
	private Vector2 currentPos = new Vector2(0,0);
	// Use this for initialization
	void Start () {
		sombra = new GameObject();
		sombra.transform.position = transform.position;
		sombra.AddComponent<SpriteRenderer>();
		sombra.GetComponent<SpriteRenderer>().sprite = sprSombra;
		sombra.GetComponent<SpriteRenderer>().sortingLayerName = "buttons";
		sombra.name = "sombra";
		transform.localScale = new Vector2(0,0);
		sombra.transform.localScale = new Vector2(0,0);
		direccion = new Vector2(0.1f,0);
	}
	
	// Update is called once per frame
	void Update () {
		if(shadowMode){
			Vector2 currentScale = sombra.transform.localScale;
			Vector2 inc = new Vector2(0.01f,0.01f);
			sombra.transform.localScale = currentScale + inc;
			// Growing by 0.01 per frame from zero reaches (1,1,0) after about 100 frames; z stays
			// 0 because scales are written as Vector2, which matches one2.
			if(sombra.transform.localScale == one2){
				shadowMode = false;
				pelota = (GameObject)Instantiate(pelotaProt);
				pelota.transform.position = sombra.transform.position;
				Destroy(sombra);
			}
			
		} else {
			Destroy(this.gameObject);
		}
	}
}
