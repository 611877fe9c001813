using UnityEngine;

public class OnClickScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void onClickSkip()
	{
		GetComponent<AudioSource>().Play();
		GetComponent<Animator>().SetTrigger("pressed");
		// The longer fade gives the click sound and "pressed" animation time to play before the
		// scene changes.
		AutoFade.LoadLevel("title_screen",2,1,Color.black);
	}
}
