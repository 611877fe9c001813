using UnityEngine;

public class PlayerSelectScript : MonoBehaviour {
	public GameObject[] players;
	// Use this for initialization
	void Awake () {
		// Awake, so Player exists before any Start in the scene runs.
		createPlayer();
	}
	
	// Update is called once per frame
	void Update () {
	}
	public GameObject createPlayer(){
		// No saved choice reads as 0, the first prefab.
		int result = PlayerPrefs.GetInt("selected_char");

		GameObject obj = (GameObject)Instantiate(players[result]);
		obj.name = "Player";
		return obj;
	}
}
