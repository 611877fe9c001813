/*
 * After startDelay seconds this spawns a bomb, then one more every interval seconds, at random
 * points in the rectangle between the two limit objects; gameOver halts both timers.
 */
using UnityEngine;

public class ItemController : MonoBehaviour {
	public GameObject bomb;
	public float startDelay=15f;
	public float interval=10f;
	public float temp;
	private bool first;
	private Transform limitLeft;
	private Transform limitRight;
	public bool gameOver;
	public bool bombUsed = false;
	private int world =0;
	// Use this for initialization
	void Start () {
		temp = interval;
		int levels = PlayerPrefs.GetInt("levels");
		// Integer division: 25 saved levels gives world 2, and bombs appear only from world 2,
		// that is from 20 levels upward.
		world = levels/10;
		limitLeft = GameObject.Find("limit_item_left").transform;
		limitRight = GameObject.Find("limit_item_right").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(!gameOver){
			startDelay -= Time.deltaTime;
			if(startDelay <= 0){
				if(!first){
					createBomb();
					first = true;
				}
				temp -= Time.deltaTime;
				// The timer resets even when createBomb spawns nothing, so the interval stays the
				// same.
				if(temp <= 0){
					createBomb();
					temp =interval;
				}
			}
		}
	}
	
	float getXPosition(){
		return Random.Range(limitLeft.position.x,limitRight.position.x);
	}
	
	float getYPosition(){
		return Random.Range(limitLeft.position.y,limitRight.position.y);
	}
	
	void createBomb(){
		if(world >= 2){
			GameObject.Find("sonido_crear_bomba").GetComponent<AudioSource>().Play();
			float x = getXPosition();
			float y =  getYPosition();
			Vector2 pos = new Vector2(x,y);
			Instantiate(bomb,pos,Quaternion.identity);
			bombUsed=true;
		}
	}
}
