// The plain stand-in for the Unity engine: Object (Unity-style null, Instantiate, Destroy), GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		// A destroyed object compares equal to null, as in Unity.
		static bool Dead(Object o) { return o is null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || o is null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) {
			if (original is GameObject go) return Cloner.Clone(go, null, null);
			var c = (Component)original;
			return Cloner.Map(c, Cloner.Clone(c.gameObject, null, null), c.gameObject);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			if (original is GameObject go) return Cloner.Clone(go, position, rotation);
			var c = (Component)original;
			return Cloner.Map(c, Cloner.Clone(c.gameObject, position, rotation), c.gameObject);
		}
		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) { if (!Dead(obj)) Engine.destroyQueue.Add(obj); }
	}

	public sealed class GameObject : Object {
		string objName;
		public string tag = "Untagged";
		public int layer;
		internal bool activeField = true, prefab;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name) {
			objName = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}
		public override string name { get { return objName; } set { objName = value; } }

		public bool activeSelf { get { return activeField; } }
		public bool activeInHierarchy { get { return activeField && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
		// Unity 4: reading gives activeInHierarchy, setting is SetActive.
		public bool active { get { return activeInHierarchy; } set { activeField = value; } }
		public void SetActive(bool value) { activeField = value; }

		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) {
			foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type) {
			foreach (var c in components) if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public static GameObject Find(string name) {
			// Only an exact name match is tried, so a name with slashes finds nothing, unlike
			// Unity, which reads such a name as a path down the hierarchy.
			foreach (var g in Engine.objects) if (!g.destroyed && g.objName == name && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (var g in Engine.objects) if (!g.destroyed && g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}
	}

	public class Component : Object {
		internal GameObject go;
		internal bool started;
		public GameObject gameObject { get { return go; } internal set { go = value; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool active { get { return go.active; } set { go.active = value; } }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }

		public Renderer renderer { get { return go.renderer; } }
		public AudioSource audio { get { return go.audio; } }
		public Animation animation { get { return go.animation; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }

		// Engine components' own start work (AudioSource.playOnAwake) and copying of their inner state.
		internal virtual void EngineStart() { }
		internal virtual void Cloned() { }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.target == this); }
		public static void print(object message) { Debug.Log(message); }
	}

	// Instantiate's deep copy: objects, children and components, with references inside the copy remapped.
	static class Cloner {
		static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation) {
			var map = new Dictionary<Object, Object>();
			var copy = Copy(original, map);
			foreach (var pair in map) if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			copy.name = original.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			return copy;
		}

		internal static Component Map(Component c, GameObject copy, GameObject original) {
			return copy.components[original.components.IndexOf(c)];
		}

		static GameObject Copy(GameObject src, Dictionary<Object, Object> map) {
			var dst = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeField = src.activeField };
			map[src] = dst;
			map[src.transform] = dst.transform;
			Transform s = src.transform, d = dst.transform;
			d.localPos = s.localPos; d.localRot = s.localRot; d.localScale = s.localScale;
			foreach (var c in src.components) {
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = dst;
				dst.components.Add(n);
				map[c] = n;
			}
			foreach (var child in s.children) {
				var cc = Copy(child.gameObject, map);
				cc.transform.parentField = d;
				d.children.Add(cc.transform);
			}
			return dst;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map) {
			// Unlike Unity, which copies only serialized fields and gives the copy its own lists
			// and serializable objects, this copies every field, private and non-serialized ones
			// included. A List or other reference field therefore ends up shared between original
			// and copy. Only Object references and arrays of Objects that point inside the cloned
			// hierarchy are remapped to their copies.
			foreach (var f in Fields(src.GetType())) {
				object v = f.GetValue(src);
				if (v is Object o && map.TryGetValue(o, out var mapped)) v = mapped;
				else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType())) {
					var arr = (Array)a.Clone();
					for (int i = 0; i < arr.Length; i++)
						if (arr.GetValue(i) is Object e && map.TryGetValue(e, out var m)) arr.SetValue(m, i);
					v = arr;
				}
				f.SetValue(dst, v);
			}
			dst.Cloned();
		}

		// Every instance field, public and private, from the component's class down to Behaviour.
		static List<FieldInfo> Fields(Type t) {
			if (fieldCache.TryGetValue(t, out var list)) return list;
			list = new List<FieldInfo>();
			for (var x = t; x != typeof(Component); x = x.BaseType)
				list.AddRange(x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			fieldCache[t] = list;
			return list;
		}
	}
}
