// Stand-in for the Unity engine: components that draw, animate or sound. They make no picture or noise;
// they only keep the state the scripts give them, for the host to read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Texture2D : Object {
		private readonly Color[] pixels;
		private readonly int width;
		public Texture2D(int width, int height) { this.width = width; pixels = new Color[width * height]; }
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
		/// <summary>
		/// Does nothing here, because GetPixel reads the pixels straight back. Unity needs Apply to
		/// send set pixels to the graphics card.
		/// </summary>
		public void Apply() { }
	}

	public class Renderer : Behaviour {
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class ParticleSystemRenderer : Renderer { }

	public class LineRenderer : Renderer {
		public Vector3[] positions = new Vector3[0];
		public Color startColor, endColor;
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public struct AnimatorStateInfo {
		public int nameHash { get; internal set; }
	}

	// Keeps its parameters; a trigger stays set, since no state machine consumes it.
	public class Animator : Behaviour {
		public float speed = 1;
		private readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { bool value; return parameters.TryGetValue(name, out value) && value; }
		/// <summary>
		/// Always returns a default state whose nameHash is 0, whereas Unity reports the animator's
		/// current state.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
		/// <summary>
		/// A character hash of this stub's own, so its values differ from those Unity gives for the
		/// same name.
		/// </summary>
		public static int StringToHash(string name) { return name.Aggregate(17, (h, c) => h * 31 + c); }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		internal override void OnAwake() { if (playOnAwake && clip != null) Play(); }

		/// <summary>
		/// The one-shot object is never removed here, whereas Unity destroys it once the clip has
		/// played.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
		}
	}

	// Plays on awake; alive until its duration has passed since it last played.
	[RequireComponent(typeof(ParticleSystemRenderer))]
	public class ParticleSystem : Component {
		public bool enableEmission = true;
		public float duration = 5;
		private float playedAt = float.NegativeInfinity;
		internal override void OnAwake() { playedAt = Time.time; }
		public void Play(bool withChildren) {
			foreach (ParticleSystem p in Systems(withChildren)) p.playedAt = Time.time;
		}
		public bool IsAlive(bool withChildren) {
			return Systems(withChildren).Any(p => Time.time - p.playedAt < p.duration);
		}
		private ParticleSystem[] Systems(bool withChildren) {
			return withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
		}
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
	}

	public class GUIText : Behaviour {
		public string text = "";
	}

	public class GUIContent {
		public static readonly GUIContent none = new GUIContent();
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI {
		// Draws nothing: the box and the colour of its background are kept for the frame.
		public static void Box(Rect position, GUIContent content, GUIStyle style) {
			Host.drawn.Add(new KeyValuePair<Rect, Color>(position, style.normal.background == null ? new Color() : style.normal.background.GetPixel(0, 0)));
		}
	}

	// Orthographic, as a 2D game's camera is.
	public class Camera : Behaviour {
		public float orthographicSize = 5;
		private float setAspect;
		public float aspect {
			get { return setAspect > 0 ? setAspect : (float)Screen.width / Screen.height; }
			set { setAspect = value; }
		}
		public static Camera main {
			get {
				return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			Vector3 p = transform.position;
			return new Vector3(p.x + (position.x / Screen.width * 2 - 1) * orthographicSize * aspect,
				p.y + (position.y / Screen.height * 2 - 1) * orthographicSize, p.z + position.z);
		}
	}
}
