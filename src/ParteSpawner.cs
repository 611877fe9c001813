/*
 * Spawns death debris at this object's position. spawnBodyParts builds one new sprite object per
 * entry in partes, and spawnBones clones each bone prefab and adds a short-lived explosion.
 */
using UnityEngine;

public class ParteSpawner : MonoBehaviour {

	public Sprite[] partes;
	public GameObject[] partesHuesos;
	public GameObject explosion;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void spawnBodyParts()
	{
		foreach(Sprite parte in partes)
		{
			GameObject part = new GameObject();
			part.AddComponent<SpriteRenderer>();
			part.AddComponent<Rigidbody2D>();
			part.name = "Parte";
			part.gameObject.GetComponent<SpriteRenderer>().sprite = parte;
			part.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "character";
			part.transform.position = transform.position;
			part.GetComponent<Rigidbody2D>().angularDrag = 0.05f;
			// Zero gravity lets the parts drift on their initial push instead of falling.
			part.GetComponent<Rigidbody2D>().gravityScale = 0;

			// Integer arguments pick Random.Range's int overload, so each component is a whole
			// number from -20 to 19.
			float x = Random.Range (-20, 20);
			float y = Random.Range (-20, 20);

			part.rigidbody2D.AddForce(new Vector2(x,y));
		}
	}

	public void spawnBones()
	{
		GameObject hueso = null;
		foreach(GameObject parte in partesHuesos)
		{
			// Each bone prefab needs a Rigidbody2D for the force applied below.
			hueso = (GameObject)GameObject.Instantiate(parte,transform.position,transform.rotation);

			float x = Random.Range (-1000, 1000);
			float y = Random.Range (-1000, 1000);

			hueso.rigidbody2D.AddForce(new Vector2(x,y));
		}

		GameObject fire = (GameObject)GameObject.Instantiate(explosion,transform.position,transform.rotation);
		Destroy(fire,0.5f);
	}
	
}
