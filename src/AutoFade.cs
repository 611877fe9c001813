using UnityEngine;
using System.Collections;

/// <summary>
/// Fades the screen to a colour, loads the level and fades back in. The fading object is kept across
/// the load and removes itself at the end; the overlay is drawn as CloudSave draws its quad.
/// </summary>
public class AutoFade : MonoBehaviour {

	private Color color;
	private float alpha;

	public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
	{
		GameObject fade = new GameObject("AutoFade");
		DontDestroyOnLoad(fade);
		AutoFade autoFade = fade.AddComponent<AutoFade>();
		autoFade.color = color;
		autoFade.StartCoroutine(autoFade.Fade(level, fadeOutTime, fadeInTime));
	}

	IEnumerator Fade(string level, float fadeOutTime, float fadeInTime)
	{
		while(alpha < 1){
			yield return null;
			alpha = Mathf.Clamp01(alpha + Time.deltaTime / fadeOutTime);
		}
		Application.LoadLevel(level);
		while(alpha > 0){
			yield return null;
			alpha = Mathf.Clamp01(alpha - Time.deltaTime / fadeInTime);
		}
		Destroy(gameObject);
	}

	void OnGUI(){
		CloudSave.DrawQuad(new Rect(0, 0, Screen.width, Screen.height), new Color(color.r, color.g, color.b, alpha));
	}
}
