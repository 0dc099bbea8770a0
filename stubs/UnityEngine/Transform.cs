// The plain stand-in for the Unity engine: Transform, the parent/child hierarchy and its world-space maths.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentField; }
			set {
				// Keeps the world position and rotation, as Unity does.
				if (ReferenceEquals(value, parentField)) return;
				Vector3 p = position; Quaternion r = rotation;
				if (!(parentField is null)) parentField.children.Remove(this);
				parentField = value;
				if (!(value is null)) {
					value.children.Add(this);
					if (value.gameObject.prefab && !gameObject.prefab) Engine.Prefab(gameObject);
				}
				position = p; rotation = r;
			}
		}
		public Transform root { get { return parentField is null ? this : parentField.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) {
			// Only direct children are searched by exact name, so a path with slashes finds
			// nothing, unlike Unity, which follows such a path down the hierarchy.
			foreach (var c in children) if (c.gameObject.name == name) return c;
			return null;
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

		public Vector3 position {
			get { return parentField is null ? localPos : parentField.TransformPoint(localPos); }
			set { localPos = parentField is null ? value : parentField.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentField is null ? localRot : parentField.rotation * localRot; }
			set { localRot = parentField is null ? value : Quaternion.Inverse(parentField.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentField is null ? localScale : Vector3.Scale(parentField.lossyScale, localScale); } }

		public Vector3 TransformPoint(Vector3 p) {
			Vector3 local = localPos + localRot * Vector3.Scale(localScale, p);
			return parentField is null ? local : parentField.TransformPoint(local);
		}
		public Vector3 InverseTransformPoint(Vector3 p) {
			if (!(parentField is null)) p = parentField.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRot) * (p - localPos);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		// Both in the object's own axes (Unity's Space.Self).
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle); }
	}
}
