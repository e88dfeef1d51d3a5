// Stand-in for Unity's engine: objects, GameObjects, components and transforms, with the scene that
// holds them (a static list, dropped by Player.Clear).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Only GameObjects can be copied here: a component passed in fails the cast, whereas Unity
		/// clones the component's whole object and returns the copied component.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			var map = new Dictionary<object, object> ();
			var copy = Copy ((GameObject)(object)original, map);
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform))
					Remap (c.GetType (), pair.Value, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)(object)copy;
		}

		static GameObject Copy (GameObject original, Dictionary<object, object> map) {
			var copy = new GameObject (original.name) { tag = original.tag };
			copy.SetActive (original.activeSelf);
			map [original] = copy;
			map [original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (var c in original.components) {
				if (c is Transform) continue;
				var clone = (Component)c.MemberwiseClone ();
				copy.components.Add (clone);
				map [c] = clone;
			}
			foreach (Transform child in original.transform)
				Copy (child.gameObject, map).transform.SetParent (copy.transform, false);
			return copy;
		}

		// Field values are copied; references into the original's hierarchy, arrays too, point into the copy.
		static void Remap (Type type, object clone, Dictionary<object, object> map) {
			for (; type != null; type = type.BaseType)
				foreach (var f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue (clone);
					if (v is Array a) {
						a = (Array)a.Clone ();
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue (i) is object e && map.TryGetValue (e, out var n)) a.SetValue (n, i);
						f.SetValue (clone, a);
					} else if (v != null && map.TryGetValue (v, out var n)) {
						f.SetValue (clone, n);
					}
				}
		}

		/// <summary>Removes a GameObject with its children at the end of the frame.</summary>
		public static void Destroy (Object obj) {
			// Anything but a GameObject is ignored here; Unity's Destroy also removes a single
			// component.
			if (obj is GameObject go) Player.destroyed.Add (go);
		}

		public static Object[] FindObjectsOfType (Type type) {
			var found = new List<Object> ();
			foreach (var go in GameObject.scene)
				if (go.activeInHierarchy)
					foreach (var c in go.components)
						if (type.IsInstanceOfType (c)) found.Add (c);
			var result = Array.CreateInstance (type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue (found [i], i);
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			scene.Add (this);
		}

		public Transform transform => (Transform)components [0];
		public bool activeInHierarchy => activeSelf && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy);
		/// <summary>
		/// Only sets the flag: no OnEnable or OnDisable runs, whereas Unity calls them on the
		/// object's scripts during SetActive.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;

		/// <summary>
		/// Awake waits for the next Player.Step here; Unity runs Awake and OnEnable inside
		/// AddComponent when the object is active.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (var c in components)
				if (c is T t) return t;
			return null;
		}

		/// <summary>
		/// A tag that was never defined just finds nothing here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) =>
			scene.FindAll (go => go.tag == tag && go.activeInHierarchy).ToArray ();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
		internal bool isLive => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component, IEnumerable {
		internal Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		Quaternion local = Quaternion.identity;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		public Quaternion localRotation { get => local; set => local = value.normalized; }

		Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale);

		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale (parentTransform.lossyScale, localPosition);
			set => localPosition = parentTransform == null ? value : Vector3.Unscale (parentTransform.rotation.inverse * (value - parentTransform.position), parentTransform.lossyScale);
		}

		public Quaternion rotation {
			get => parentTransform == null ? local : parentTransform.rotation * local;
			set => localRotation = parentTransform == null ? value : parentTransform.rotation.inverse * value.normalized;
		}

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler (value.x, value.y, value.z);
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate (Vector3 translation) => position = position + rotation * translation;

		public void SetParent (Transform parent, bool worldPositionStays) {
			Vector3 p = position;
			Quaternion r = rotation;
			parentTransform?.children.Remove (this);
			parentTransform = parent;
			parent?.children.Add (this);
			if (worldPositionStays) {
				position = p;
				rotation = r;
			}
		}

		public IEnumerator GetEnumerator () => children.ToArray ().GetEnumerator ();
	}
}
