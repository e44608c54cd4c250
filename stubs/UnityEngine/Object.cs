// Stand-in for the Unity engine (UnityEngine.dll): the object model. Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform; the work behind them (messages, cloning, destroying, lookups) is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideAndDontSave = 61 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }

	public class Object
	{
		string objectName;
		internal bool destroyed;
		public HideFlags hideFlags;

		/// <summary>
		/// Reading or setting the name of a destroyed object works here; Unity throws a
		/// MissingReferenceException for a destroyed object.
		/// </summary>
		public string name
		{
			get { Component c = this as Component; return (object)c != null ? c.go.name : objectName; }
			set { Component c = this as Component; if ((object)c != null) c.go.name = value; else objectName = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !(o == null); }
		public override bool Equals(object o) { return (object)this == o || (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		internal Object CloneAsset() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original) { return Engine.Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, true, position, rotation); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		/// <summary>
		/// allowDestroyingAssets is ignored, and any object is destroyed at once; Unity refuses to
		/// destroy an asset unless the flag is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { Engine.DestroyNow(obj); }
		/// <summary>
		/// Any object is marked here, not just roots, though LoadScene reads the mark only on
		/// roots; Unity applies DontDestroyOnLoad only to root objects and warns for others.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).go;
			go.keep = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> list = new List<Object>();
			foreach (GameObject go in Engine.Walk(Engine.roots.ToArray(), false))
			{
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (Component c in go.components) if (type.IsInstanceOfType(c)) list.Add(c);
			}
			Array typed = Array.CreateInstance(type, list.Count);
			((ICollection)list).CopyTo(typed, 0);
			return (Object[])typed;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
	}

	public class ScriptableObject : Object { }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, live, keep, dying;
		/// <summary>
		/// Any string is stored and compared as plain text here; Unity rejects a tag that is not
		/// defined in the project, which throws on setting and logs an error in CompareTag.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool live)
		{
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			this.live = live;
			if (live) Engine.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return live && active && ((object)transform.p == null || transform.p.go.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			Engine.ActiveChanged(this, was);
		}
		public bool CompareTag(string tag) { return this.tag == tag; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType) { return Engine.AddComponent(this, componentType); }
		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T) return (T)(object)c;
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type) return c;
			return null;
		}
		public T GetComponentInChildren<T>() { T[] found = GetComponentsInChildren<T>(); return found.Length > 0 ? found[0] : default(T); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(Engine.Walk(new GameObject[] { this }, includeInactive), true); }
		public T GetComponentInParent<T>()
		{
			List<GameObject> line = new List<GameObject>();
			for (Transform t = transform; (object)t != null; t = t.p) line.Add(t.go);
			T[] found = Collect<T>(line, false);
			return found.Length > 0 ? found[0] : default(T);
		}
		static T[] Collect<T>(IEnumerable<GameObject> objects, bool inactive)
		{
			List<T> list = new List<T>();
			foreach (GameObject go in objects)
				if (inactive || go.activeInHierarchy)
					foreach (Component c in go.components) if (c is T) list.Add((T)(object)c);
			return list.ToArray();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { Engine.SendMessage(this, methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { Engine.SendMessage(this, methodName, null, options); }

		public static GameObject Find(string name)
		{
			bool absolute = name.StartsWith("/");
			string[] parts = (absolute ? name.Substring(1) : name).Split('/');
			foreach (GameObject go in Engine.Walk(Engine.roots.ToArray(), false))
			{
				if (go.name != parts[0] || (absolute && (object)go.transform.p != null)) continue;
				Transform found = Transform.FindPath(go.transform, parts, 1, true);
				if ((object)found != null) return found.go;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Walk(Engine.roots.ToArray(), false).FindAll(go => go.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, onEnabled, started;
		public bool enabled
		{
			get { return isEnabled; }
			set { if (isEnabled == value) return; isEnabled = value; Engine.EnabledChanged(this); }
		}
		public bool isActiveAndEnabled { get { return isEnabled && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			System.Reflection.MethodInfo[] m = Engine.Methods(GetType(), methodName);
			object routine = m[1] != null ? m[1].Invoke(this, new object[] { value }) : m[0] != null ? m[0].Invoke(this, null) : null;
			if (routine == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return Engine.StartCoroutine(this, (IEnumerator)routine);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform p;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform() { }
		public Transform parent { get { return p; } set { SetParent(value, true); } }
		public void SetParent(Transform parent, bool worldPositionStays) { Engine.Reparent(this, parent, worldPositionStays); }
		public Transform Find(string name) { return FindPath(this, name.Split('/'), 0, false); }
		public Transform FindChild(string name) { return Find(name); }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
		internal static Transform FindPath(Transform t, string[] parts, int i, bool activeOnly)
		{
			for (; (object)t != null && i < parts.Length; i++)
				t = t.children.Find(c => c.go.name == parts[i] && (!activeOnly || c.go.active));
			return t;
		}

		public Vector3 lossyScale { get { return (object)p == null ? localScale : Vector3.Scale(p.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return (object)p == null ? localPosition : p.TransformPoint(localPosition); }
			set { localPosition = (object)p == null ? value : p.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return (object)p == null ? localRotation : p.rotation * localRotation; }
			set { localRotation = (object)p == null ? value : Quaternion.Inverse(p.rotation) * value; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 TransformPoint(Vector3 position) { return this.position + rotation * Vector3.Scale(lossyScale, position); }
		public Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (position - this.position);
			return new Vector3(s.x == 0f ? 0f : v.x / s.x, s.y == 0f ? 0f : v.y / s.y, s.z == 0f ? 0f : v.z / s.z);
		}
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
		public void Translate(Vector3 translation) { position += rotation * translation; }
	}
}
