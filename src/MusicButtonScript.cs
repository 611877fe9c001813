/*
 * Toggles the level music between paused and playing from a sprite button and stores the choice in
 * the "volumen" preference, which Start reads so a muted state carries across scenes; once
 * gameFinished is called, clicks are ignored.
 */
using UnityEngine;

public class MusicButtonScript : MonoBehaviour {

	public Sprite muted;
	private Sprite playing;
	private Animator anim;
	private bool playMusic = true;
	private bool gameOver = false;

	private AudioSource audioSource;

	// Use this for initialization
	void Start () {
		audioSource = GameObject.Find("musica_levels").GetComponent<AudioSource>();
		anim = GetComponent<Animator>();
		// The sprite set in the scene is kept as the playing image so unmuting can restore it.
		playing = GetComponent<SpriteRenderer>().sprite;
		if(PlayerPrefs.GetInt("volumen") == 0)
		{
			audioSource.Pause();
			GetComponent<SpriteRenderer>().sprite = muted;
			playMusic = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void onClickMusic()
	{
		if(!gameOver)
		{
			if(playMusic)
			{
				GetComponent<SpriteRenderer>().sprite = muted;
				audioSource.Pause();
				PlayerPrefs.SetInt("volumen", 0);
			}
			else 
			{
				GetComponent<SpriteRenderer>().sprite = playing;
				audioSource.Play();
				PlayerPrefs.SetInt("volumen", 1);
			}
			playMusic = !playMusic;
		}
	}

	public void gameFinished()
	{
		gameOver = true;
	}

	public void stopMusic()
	{
		audioSource.Stop();
	}
}
