using UnityEngine;

public class OnClickNextLevel : MonoBehaviour {

	public LevelManager levelManager;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void onClickNextLevel()
	{
		// The LevelManager is assigned in the inspector.
		levelManager.nextLevel();
	}
}
