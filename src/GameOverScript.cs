using UnityEngine;

public class GameOverScript : MonoBehaviour {

	/// <summary>
	/// Endless-mode death: the game-over sign appears as the buttons do.
	/// </summary>
	public void gameOver()
	{
		GetComponent<Animator>().SetTrigger("appear");
	}
}
