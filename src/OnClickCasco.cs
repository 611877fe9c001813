using UnityEngine;

public class OnClickCasco : MonoBehaviour {
	Animator animator;
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	// Update is called once per frame
	void Update () {
	}

	public void onClick(){
		// A tinted sprite marks the button inactive; only pure white starts the game.
		if(GetComponent<SpriteRenderer>().color == Color.white){
			animator.SetTrigger("pressed");
			GameObject.Find("sonido_seleccion").GetComponent<AudioSource>().Play();
			AutoFade.LoadLevel("game", 1.0f, 1.0f, Color.black);

		}
	}
}
