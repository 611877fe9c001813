using UnityEngine;

/// <summary>
/// Title-screen character choice. The children are the characters, in selected_char order; one more is
/// unlocked for each world of ten levels reached, and a tap on an unlocked one selects it.
/// </summary>
public class SelectCharacter : MonoBehaviour {

	public Color lockedColor = Color.gray;
	private int unlocked;

	// Use this for initialization
	void Start () {
		// Only the first character until the cloud save says otherwise.
		setSelectableChars(0);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Vector2 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Collider2D touch = Physics2D.OverlapPoint(pos);
			for(int i = 0; i < unlocked; i++)
			{
				if(touch != null && transform.GetChild(i).collider2D == touch)
				{
					PlayerPrefs.SetInt("selected_char", i);
				}
			}
		}
	}

	public void setSelectableChars(int level)
	{
		unlocked = Mathf.Min(level/10 + 1, transform.childCount);
		for(int i = 0; i < transform.childCount; i++)
		{
			// Locked characters stay tinted.
			transform.GetChild(i).GetComponent<SpriteRenderer>().color = i < unlocked ? Color.white : lockedColor;
		}
	}
}
