/*
 * Freezes the Animator and the Sparks emission, counts changeSceneTime down each frame, and at
 * zero, once only, speeds the animation to 3, plays the clip, asks AutoFade for title_screen and
 * restarts Sparks.
 */
using UnityEngine;

public class AnimatorSpeed : MonoBehaviour {
	public float changeSceneTime;
	public AudioClip clip;
	private bool already;
	// Use this for initialization
	void Start () {
		GetComponent<Animator>().speed = 0;
		GameObject.Find("Sparks").particleSystem.enableEmission =false;
	}
	
	// Update is called once per frame
	void Update () {
		changeSceneTime = changeSceneTime - Time.deltaTime;
		if(changeSceneTime <=0 && !already)
		{
			GetComponent<Animator>().speed = 3;
			AudioSource.PlayClipAtPoint(clip,transform.position);
			AutoFade.LoadLevel("title_screen", 3, 1, Color.black);
			GameObject.Find("Sparks").particleSystem.enableEmission = true;
			already =true;
		}
	}
}
