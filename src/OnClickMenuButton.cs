/*
 * Returns to the title screen after destroying every object tagged "Musica"; when no "GUI" object
 * exists it also stores the LevelManager's level as "current_level" before loading.
 */
using UnityEngine;

public class OnClickMenuButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void onClick()
	{
		GameObject[] gos = GameObject.FindGameObjectsWithTag("Musica");
		foreach(GameObject go in gos)
		{
			DestroyImmediate(go);
		}

		if(GameObject.Find("GUI") != null)
		{
			AutoFade.LoadLevel("title_screen",1,1,Color.black);	
		}
		else {
			int current = GameObject.Find("SceneManager").GetComponent<LevelManager>().level;
			PlayerPrefs.SetInt("current_level",current);
			AutoFade.LoadLevel("title_screen",1,1,Color.black);	
		}
	}
}
