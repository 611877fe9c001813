// Stand-in for the Unity engine: the transform hierarchy of a 2D game. Children move, turn (about z)
// and scale with their parent.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable {
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();
		internal float localAngle;
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; }

		public Transform() { localScale = Vector3.one; }

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		internal IEnumerable<Transform> Children() { return children; }

		private float angle { get { return (parentTransform == null ? 0 : parentTransform.angle) + localAngle; } }
		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Scale(parentTransform.lossyScale, localScale); }
		}
		public Vector3 position {
			get {
				if (parentTransform == null) return localPosition;
				return parentTransform.position + Turn(Scale(parentTransform.lossyScale, localPosition), parentTransform.angle);
			}
			set {
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 d = Turn(value - parentTransform.position, -parentTransform.angle), s = parentTransform.lossyScale;
				localPosition = new Vector3(Divide(d.x, s.x), Divide(d.y, s.y), Divide(d.z, s.z));
			}
		}
		public Quaternion rotation {
			get { return new Quaternion(angle); }
			set { localAngle += value.angle - angle; }
		}

		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
		/// <summary>
		/// Only the z angle is used and relativeTo is ignored, where Unity rotates about all three
		/// axes in the given space.
		/// </summary>
		public void Rotate(Vector3 eulerAngles, Space relativeTo) { localAngle += eulerAngles.z; }
		public Vector3 TransformDirection(Vector3 direction) { return Turn(direction, angle); }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public int GetSiblingIndex() { return parentTransform == null ? 0 : parentTransform.children.IndexOf(this); }
		/// <summary>
		/// Only direct children are matched, by exact name, where Unity's Transform.Find also
		/// follows slash-separated paths.
		/// </summary>
		public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }
		public Transform FindChild(string name) { return Find(name); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		private static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		private static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }
		private static Vector3 Turn(Vector3 v, float degrees) {
			float r = degrees * Mathf.Deg2Rad, c = Mathf.Cos(r), s = Mathf.Sin(r);
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
	}
}
