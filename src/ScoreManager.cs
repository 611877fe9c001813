using UnityEngine;

/// <summary>
/// Endless-mode score: the whole seconds survived, shown in the GUIText beside it.
/// </summary>
public class ScoreManager : MonoBehaviour {

	private float seconds;
	private bool playing = true;

	// Update is called once per frame
	void Update () {
		if(playing)
		{
			seconds += Time.deltaTime;
			GetComponent<GUIText>().text = ((int)seconds).ToString();
		}
	}

	public void finishGame()
	{
		playing = false;
	}
}
