using UnityEngine;
using System.Collections;

/// <summary>
/// Fades the screen to a colour, loads the level and fades back in. The fading object is kept across
/// the load and removes itself at the end.
/// </summary>
public class AutoFade : MonoBehaviour {

	private Color color;
	private float alpha;
	private Texture2D texture;
	private GUIStyle style;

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
		if (texture == null) {
			texture = new Texture2D(1, 1);
			style = new GUIStyle();
			style.normal.background = texture;
		}
		texture.SetPixel(0, 0, new Color(color.r, color.g, color.b, alpha));
		texture.Apply();
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), GUIContent.none, style);
	}
}
