using UnityEngine;

public class LevelSelectCharScript : MonoBehaviour {

    public GameObject [] chars;

	// Use this for initialization
	void Awake () {
        // Defaults to 0 when unset, and it must be a valid index into chars.
        int charPos = PlayerPrefs.GetInt("selected_char");
        GameObject player = Instantiate(chars[charPos]) as GameObject;
        // Other scripts look the player up by the "Player" tag, so it is set here in Awake, before
        // any Start runs.
        player.name = "Player";
        player.tag = "Player";
        // Requires an object named START_NODE in the scene.
        player.transform.position = GameObject.Find("START_NODE").transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
