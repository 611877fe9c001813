using UnityEngine;

public class RecorderScript : MonoBehaviour {

	private bool touched = false;
	private LevelManager manager;
	private PointMoveBehaviour move;
	private Animator anim;

	// Use this for initialization
	void Start () {
		manager = GameObject.Find("SceneManager").GetComponent<LevelManager>();
		move = GameObject.FindGameObjectWithTag("Player").GetComponent<PointMoveBehaviour>();
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		// The touched flag makes the win fire once even if several triggers enter.
		if (other.tag == "Player" && !touched) {
			// The player's win runs before the manager's, so the prize check still compares
			// against the old "levels" value.
			move.win();
			touched = true;
			manager.win();
			anim.SetTrigger("fade");
		}

	}

}
