using UnityEngine;

/// <summary>
/// A laser switch: on for good once the player steps on it.
/// </summary>
public class Switch : MonoBehaviour {

	private bool on;

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Player")
		{
			on = true;
		}
	}

	public bool isOn()
	{
		return on;
	}
}
