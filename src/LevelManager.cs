/*
 * nextLevel fades to the next numbered level scene, or to the "final" scene after level 30. win
 * calls CloudSave.advance on the login_manager object, only when that object exists and this level
 * is beyond the stored "levels" count.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

    public int level;
    private int maxLevels = 30;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void nextLevel()
    {
        // Example: level 29 loads "Level30", while level 30 goes to "final".
        if (level < maxLevels)
        {
            AutoFade.LoadLevel("Level" + (level + 1), 1, 1, Color.black);
        }
        else
        {//final
            AutoFade.LoadLevel("final", 1, 1, Color.red);
        }
    }

    public void win()
    {
        GameObject login_manager = GameObject.Find("login_manager");
        // PlayerPrefs.GetInt returns 0 when the key is absent, so with nothing stored any positive
        // level advances.
        int levels = PlayerPrefs.GetInt("levels");
        if (login_manager != null && level > levels)
        {
            login_manager.GetComponent<CloudSave>().advance();
        }
    }
}
