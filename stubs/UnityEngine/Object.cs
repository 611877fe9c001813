// Stand-in for the Unity engine, which can't be had here: Object, GameObject, Component and MonoBehaviour
// with Unity's null semantics, lifecycle callbacks, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		private string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		/// <summary>
		/// Equality here is plain reference equality, so a destroyed object does not Equals null.
		/// Unity's Equals applies the same destroyed-means-null check as ==.
		/// </summary>
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original) { return Host.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) {
			if (obj != null) Host.pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		public static void DestroyImmediate(Object obj) { if (obj != null) obj.DestroyNow(); }
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}
		internal virtual void DestroyNow() { destroyed = true; }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab, kept;
		private bool active = true;
		private readonly Transform ownTransform;
		public string tag { get; set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			tag = "Untagged";
			ownTransform = new Transform { gameObject = this };
			components.Add(ownTransform);
			Host.objects.Add(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		// In the scene, alive and active: only such objects get callbacks and are found.
		internal bool Live { get { return !destroyed && !transform.root.gameObject.prefab && activeInHierarchy; } }

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (value && !was)
				foreach (Component c in GetComponentsInChildren<Component>()) Host.Enable(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) {
			return AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null));
		}
		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Host.Enable(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		/// <summary>
		/// This collects components from inactive children too. Unity's GetComponentsInChildren
		/// without includeInactive skips inactive objects.
		/// </summary>
		public T[] GetComponentsInChildren<T>() {
			return components.OfType<T>().Concat(transform.Children().SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public void SendMessage(string methodName) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				received |= Host.Call(b, methodName, out _);
			// A missing receiver gets only a plain log line here, where Unity logs it as an error.
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.Live && o.name == name); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.objects.Where(o => o.Live && o.tag == tag).ToArray(); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		internal override void DestroyNow() {
			if (destroyed) return;
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			foreach (Transform child in transform.Children().ToList()) child.gameObject.DestroyNow();
			transform.parent = null;
			Host.objects.Remove(this);
		}
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		// What the engine itself does for its own components when they wake.
		internal virtual void OnAwake() { }
		internal override void DestroyNow() {
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// This is a plain field, so changing it raises no OnEnable or OnDisable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		private sealed class Routine { public IEnumerator body; public float wake; public int frame; }
		private readonly List<Routine> routines = new List<Routine>();
		private readonly List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();
		private readonly Dictionary<string, float> repeatRates = new Dictionary<string, float>();

		public void Invoke(string methodName, float time) {
			invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
		}
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			repeatRates[methodName] = repeatRate;
			Invoke(methodName, time);
		}
		/// <summary>
		/// Neither overload returns anything here, while Unity's StartCoroutine returns a
		/// Coroutine.
		/// </summary>
		public void StartCoroutine(string methodName) {
			object body;
			if (Host.Call(this, methodName, out body)) StartCoroutine((IEnumerator)body);
		}
		// Runs the routine up to its first yield now, as Unity does.
		public void StartCoroutine(IEnumerator routine) {
			Routine r = new Routine { body = routine };
			routines.Add(r);
			Step(r);
		}
		public static void print(object message) { Debug.Log(message); }

		internal void RunDue() {
			foreach (KeyValuePair<string, float> i in invokes.ToList()) {
				if (i.Value > Time.time) continue;
				invokes.Remove(i);
				float rate;
				if (repeatRates.TryGetValue(i.Key, out rate)) invokes.Add(new KeyValuePair<string, float>(i.Key, i.Value + rate));
				Host.Call(this, i.Key, out _);
			}
			foreach (Routine r in routines.ToList())
				if (Host.frameCount > r.frame && Time.time >= r.wake) Step(r);
		}

		private void Step(Routine r) {
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { routines.Remove(r); return; }
			// Only WaitForSeconds delays by time, and any other yielded value resumes on a later
			// frame. Unity instead waits for a yielded nested coroutine to finish.
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wake = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = Host.frameCount;
		}
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute {
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
