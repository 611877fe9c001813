using UnityEngine;

public class OnClickRetryLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void onClick()
	{
		// Level scenes must be named "Level" plus the number, e.g. level 3 loads "Level3".
		int current = GameObject.Find("SceneManager").GetComponent<LevelManager>().level;
		AutoFade.LoadLevel("Level"+current,1,1,Color.black);
	}
}
