using UnityEngine;

public class OnClickRetryButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void onClick()
	{
		// Reloads the endless "game" scene with a one-second fade.
		AutoFade.LoadLevel("game",1,1,Color.black);
	}
}
