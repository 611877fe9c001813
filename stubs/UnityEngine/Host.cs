// Stand-in for the Unity engine: the host's side. Whoever plays the host builds a scene, touches the
// screen and runs frames; the engine's state is static, and Reset clears it between runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		internal static string levelToLoad;
		internal static int frameCount;
		private static bool loading;
		private static List<KeyValuePair<Collider2D, Collider2D>> contacts = new List<KeyValuePair<Collider2D, Collider2D>>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// What Debug.Log received, and the GUI boxes of the last frame with their colour.
		public static readonly List<string> log = new List<string>();
		public static readonly List<KeyValuePair<Rect, Color>> drawn = new List<KeyValuePair<Rect, Color>>();

		// Builds a scene as Unity loads one: every object exists before the first Awake runs.
		public static void Scene(Action build) {
			loading = true;
			try { build(); } finally { loading = false; }
			foreach (GameObject o in objects.ToList())
				foreach (Component c in o.components.ToList()) Enable(c);
		}

		// An object outside the scene: no callbacks, not found, only copied by Instantiate.
		public static GameObject Prefab(string name) {
			GameObject go = new GameObject(name);
			go.prefab = true;
			return go;
		}

		public static void Touch(float x, float y) {
			Input.began |= !Input.down;
			Input.down = true;
			Input.position = new Vector3(x, y, 0);
		}

		public static void Lift() { Input.down = Input.began = false; }

		public static void Run(float seconds, float dt = 0.02f) {
			for (float t = 0; t < seconds - dt / 2; t += dt) Frame(dt);
		}

		/// <summary>
		/// Runs one FixedUpdate per frame at the frame's own step and never calls LateUpdate. Unity
		/// runs FixedUpdate on its fixed timestep and calls LateUpdate after Update.
		/// </summary>
		public static void Frame(float dt = 0.02f) {
			frameCount++;
			Time.deltaTime = dt;
			Time.time += dt;
			drawn.Clear();
			for (bool any = true; any; ) {
				any = false;
				foreach (MonoBehaviour b in Behaviours().Where(b => !b.started)) {
					b.started = any = true;
					Call(b, "Start", out _);
				}
			}
			Each("FixedUpdate");
			Physics(dt);
			Each("Update");
			foreach (MonoBehaviour b in Behaviours()) b.RunDue();
			Each("OnGUI");
			foreach (KeyValuePair<Object, float> d in pendingDestroys.Where(d => d.Value <= Time.time).ToList()) {
				pendingDestroys.Remove(d);
				d.Key.DestroyNow();
			}
			// Only the level's name changes. The old root objects that are not kept are destroyed,
			// but no objects of the new level are built as Unity would build them.
			if (levelToLoad != null) {
				Application.loadedLevelName = levelToLoad;
				levelToLoad = null;
				foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) o.DestroyNow();
			}
			Input.began = false;
		}

		public static void Reset() {
			foreach (GameObject o in objects.ToList()) o.DestroyNow();
			objects.Clear();
			pendingDestroys.Clear();
			contacts.Clear();
			PlayerPrefs.ints.Clear();
			log.Clear();
			drawn.Clear();
			levelToLoad = null;
			Application.loadedLevelName = null;
			Application.platform = RuntimePlatform.Android;
			Social.Active = new SocialPlatforms.Local();
			Time.time = Time.deltaTime = 0;
			Lift();
			Random.seed = 0;
		}

		internal static List<Collider2D> Colliders() {
			return objects.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.Live).ToList();
		}

		private static List<MonoBehaviour> Behaviours() {
			return objects.Where(o => o.Live).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.awoken).ToList();
		}

		private static void Each(string method) {
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.Live) Call(b, method, out _);
		}

		// Awake and OnEnable when a component wakes in an active scene object; OnEnable again when it is
		// activated later.
		internal static void Enable(Component c) {
			if (loading || !c.gameObject.Live || c.destroyed) return;
			MonoBehaviour b = c as MonoBehaviour;
			if (!c.awoken) {
				c.awoken = true;
				c.OnAwake();
				if (b != null) Call(b, "Awake", out _);
			}
			if (b != null && b.enabled) Call(b, "OnEnable", out _);
		}

		// Calls a callback by name, private ones too; an exception is logged and the frame goes on.
		internal static bool Call(Component c, string method, out object result, params object[] args) {
			result = null;
			MethodInfo m;
			string key = c.GetType().FullName + "." + method;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			try { result = m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return true;
		}

		private static void Physics(float dt) {
			foreach (Rigidbody2D body in objects.Where(o => o.Live).Select(o => o.rigidbody2D).Where(r => r != null).ToList()) body.Step(dt);
			List<Collider2D> live = Colliders();
			var now = new List<KeyValuePair<Collider2D, Collider2D>>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++) {
					Collider2D a = live[i], b = live[j];
					if (a.gameObject != b.gameObject && (a.rigidbody2D != null || b.rigidbody2D != null) && a.Overlaps(b))
						now.Add(new KeyValuePair<Collider2D, Collider2D>(a, b));
				}
			foreach (var pair in now) Contact(pair, contacts.Contains(pair) ? "Stay" : "Enter");
			foreach (var pair in contacts.Except(now).ToList())
				if (pair.Key.Live && pair.Value.Live) Contact(pair, "Exit");
			contacts = now;
		}

		private static void Contact(KeyValuePair<Collider2D, Collider2D> pair, string phase) {
			Collider2D a = pair.Key, b = pair.Value;
			bool trigger = a.isTrigger || b.isTrigger;
			foreach (var side in new[] { pair, new KeyValuePair<Collider2D, Collider2D>(b, a) })
				foreach (MonoBehaviour m in side.Key.gameObject.components.OfType<MonoBehaviour>().Where(m => m.enabled).ToList())
					Call(m, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", out _,
						trigger ? (object)side.Value : new Collision2D { gameObject = side.Value.gameObject });
		}

		// Instantiate: copies the object tree, every component and its field values; references inside
		// the tree point at the copies.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation) {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var made = new List<KeyValuePair<Component, Component>>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy = CopyTree(source, null, map, made);
			loading = wasLoading;
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			foreach (var c in made) CopyFields(c.Key, c.Value, map);
			foreach (var c in made) Enable(c.Value);
			return map[original];
		}

		private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> made) {
			GameObject go = new GameObject(source.name) { tag = source.tag };
			go.SetActive(source.activeSelf);
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.localAngle = source.transform.localAngle;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components.Where(c => !(c is Transform))) {
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
				made.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in source.transform.Children().ToList()) CopyTree(child.gameObject, go.transform, map, made);
			return go;
		}

		// The engine's own components keep all their state; a script keeps its public fields, as Unity
		// serializes them.
		private static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map) {
			for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType) {
				if (t == typeof(MonoBehaviour)) continue;
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (engine || f.IsPublic) f.SetValue(copy, Remap(f.GetValue(source), map));
			}
		}

		private static object Remap(object value, Dictionary<Object, Object> map) {
			Object o = value as Object, copy;
			if (o != null) return map.TryGetValue(o, out copy) ? copy : o;
			Array array = value as Array;
			if (array != null) {
				Array a = (Array)array.Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			System.Collections.IList list = value as System.Collections.IList;
			if (list != null) {
				var l = (System.Collections.IList)Activator.CreateInstance(value.GetType());
				foreach (object e in list) l.Add(Remap(e, map));
				return l;
			}
			return value is System.Collections.ICollection ? Activator.CreateInstance(value.GetType(), value) : value;
		}
	}
}
