using UnityEngine;

public class OnClickAdventure : MonoBehaviour {

	Animator anim;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void onClickAdventure()
	{
		// Only a pure white sprite counts as active; any tint makes the press do nothing.
		if(GetComponent<SpriteRenderer>().color == Color.white)
		{
			anim.SetTrigger("pressed");
			AutoFade.LoadLevel("select_level", 1.0f, 1.0f, Color.black);
			GameObject.Find("sonido_seleccion").GetComponent<AudioSource>().Play();
		}
	}
}
