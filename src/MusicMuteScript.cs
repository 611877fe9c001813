/*
 * Toggles music on clicks landing on this object's 2D collider: it swaps the sprite, stores the
 * choice in PlayerPrefs volumen, and plays or pauses musica_levels when that object exists.
 */
using UnityEngine;

public class MusicMuteScript : MonoBehaviour {
	public Sprite unMuted;
	public Sprite muted;
	private bool mute;

	// Use this for initialization
	void Start () {
		// Only a stored 1 means sound on; a missing key reads as 0, so the first launch starts
		// muted.
		if(PlayerPrefs.GetInt("volumen")==1)
		{
			GetComponent<SpriteRenderer>().sprite = unMuted;
			mute = false;
		}else {
			GetComponent<SpriteRenderer>().sprite = muted;
			mute = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			if(checkTouch(Input.mousePosition))
			{
				if(mute){
					GetComponent<SpriteRenderer>().sprite = unMuted;
					PlayerPrefs.SetInt("volumen",1);
					if(GameObject.Find("musica_levels") != null){
						GameObject.Find("musica_levels").GetComponent<AudioSource>().Play();
					}
				}else {
					GetComponent<SpriteRenderer>().sprite = muted;
					PlayerPrefs.SetInt("volumen",0);
					if(GameObject.Find("musica_levels") != null){
						GameObject.Find("musica_levels").GetComponent<AudioSource>().Pause();
					}
				}
				// mute flips only after the branch, which acted on the old value.
				mute = !mute;
			}
		}
	}
	bool checkTouch(Vector3 pos){
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2(wp.x,wp.y);
		Collider2D[] colliders =  Physics2D.OverlapPointAll(touchPos);
		for (int i = 0; i < colliders.Length;i++)
		{
			if(collider2D == colliders[i])
			{
				return true;
			}
		}
		return false;
	}
}
