// Stand-in for the Unity engine (UnityEngine.dll): the player loop. Engine (the entry the host and the tests
// drive), the messages sent to scripts, Instantiate/Destroy, coroutines and invokes, and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		internal const double Eps = 1e-5;
		public static string DataPath = AppContext.BaseDirectory;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static readonly List<KeyValuePair<string, AsyncOperation>> asyncLoads = new List<KeyValuePair<string, AsyncOperation>>();
		internal static string pendingLoad;
		internal static bool inFrame;
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		public static List<GameObject> Roots { get { return roots; } }

		public static void Reset()
		{
			foreach (GameObject go in Walk(roots.ToArray(), true)) Kill(go);
			roots.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			asyncLoads.Clear();
			pendingLoad = null;
			inFrame = false;
			Time.Reset();
			Input.Reset();
			Random.Reset();
			PlayerPrefs.Reset();
			Prefab.Reset();
			AudioListener.volume = 1f;
			RenderSettings.skybox = null;
		}

		public static void PressKey(KeyCode key) { Input.pressed.Add(key); }

		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-3));
			for (int i = 0; i < frames; i++) Frame();
		}

		public static void Frame()
		{
			inFrame = true;
			try { Phases(); }
			finally { inFrame = false; }
			if (pendingLoad != null) { string name = pendingLoad; pendingLoad = null; LoadScene(name); }
		}

		static void Phases()
		{
			Time.Advance();
			Input.Advance();
			KeyValuePair<string, AsyncOperation>[] loads = asyncLoads.ToArray();
			asyncLoads.Clear();
			foreach (KeyValuePair<string, AsyncOperation> load in loads) { LoadScene(load.Key); load.Value.isDone = true; }
			Starts();
			while (Time.fixedDeltaTime > 0f && Time.fixedNow + Time.fixedDeltaTime <= Time.now + Eps)
			{
				Time.fixedNow += Time.fixedDeltaTime;
				Time.inFixed = true;
				foreach (MonoBehaviour b in Live()) if (b.started && Runs(b)) Send(b, "FixedUpdate");
				Time.inFixed = false;
			}
			// Unity also sends LateUpdate after Update on every frame, but this stub never sends
			// LateUpdate.
			foreach (MonoBehaviour b in Live()) if (b.started && Runs(b)) Send(b, "Update");
			RunInvokes();
			foreach (Coroutine c in coroutines.ToArray()) if (!c.done && c.lastFrame < Time.frames) c.Step();
			FlushDestroys();
		}

		// The Starts that are due: objects made in one frame start before the next frame's input is handled, so
		// the host and the tests call this before they pass input in.
		public static void Starts()
		{
			foreach (MonoBehaviour b in Live())
				if (!b.started && Runs(b)) { b.started = true; Send(b, "Start"); }
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.go.activeInHierarchy; }

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Walk(roots.ToArray(), false))
				foreach (Component c in go.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		// Depth first, parents before children; without includeInactive only objects active in the scene.
		internal static List<GameObject> Walk(IEnumerable<GameObject> from, bool includeInactive)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in from) Walk(go, includeInactive, list);
			return list;
		}
		static void Walk(GameObject go, bool includeInactive, List<GameObject> list)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			list.Add(go);
			foreach (Transform t in go.transform.children.ToArray()) Walk(t.go, includeInactive, list);
		}

		// Messages: the method of that name declared nearest the object's own class, public or private.
		// [0] is the one without parameters, [1] the one with a single parameter.
		internal static MethodInfo[] Methods(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] found;
			if (byName.TryGetValue(name, out found)) return found;
			found = new MethodInfo[2];
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found[0] == null && found[1] == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int n = m.GetParameters().Length;
					if (m.Name == name && n < 2 && !m.IsGenericMethodDefinition && found[n] == null) found[n] = m;
				}
			return byName[name] = found;
		}

		static void Send(MonoBehaviour b, string name)
		{
			MethodInfo m = Methods(b.GetType(), name)[0];
			if (m != null) Call(b, m, null);
		}

		// Calls a script method as the engine does: an exception is logged and the loop goes on; a method
		// that returns an IEnumerator (Start, a message) runs as a coroutine.
		static void Call(MonoBehaviour b, MethodInfo m, object[] args)
		{
			object result = null;
			try { result = m.Invoke(b, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			catch (ArgumentException e) { LogException(e); }
			IEnumerator routine = result as IEnumerator;
			if (routine != null) StartCoroutine(b, routine);
		}

		/// <summary>
		/// Only the exception type, its message and the first stack frame outside this engine and
		/// the framework are printed to the console; Unity's log records the full stack trace.
		/// </summary>
		internal static void LogException(Exception e)
		{
			string at = "";
			foreach (System.Diagnostics.StackFrame f in new System.Diagnostics.StackTrace(e).GetFrames())
			{
				MethodBase m = f.GetMethod();
				if (m == null || m.DeclaringType == null || m.DeclaringType.Assembly == typeof(Engine).Assembly) continue;
				string ns = m.DeclaringType.Namespace;
				if (ns != null && (ns == "System" || ns.StartsWith("System.") || ns.StartsWith("Microsoft.") || ns.StartsWith("Internal."))) continue;
				Type type = m.DeclaringType;
				string method = m.Name;
				if (type.Name.IndexOf('>') > 1 && type.DeclaringType != null) { method = type.Name.Substring(1, type.Name.IndexOf('>') - 1); type = type.DeclaringType; }
				at = " (at " + type.FullName + "." + method + ")";
				break;
			}
			Console.WriteLine(e.GetType().Name + ": " + e.Message + at);
		}

		internal static void SendMessage(GameObject go, string name, object value, SendMessageOptions options)
		{
			// An inactive object gets no message.
			bool received = false;
			foreach (Component c in go.activeInHierarchy ? go.components.ToArray() : new Component[0])
			{
				MonoBehaviour b = c as MonoBehaviour;
				if ((object)b == null || b.destroyed) continue;
				MethodInfo[] m = Methods(b.GetType(), name);
				MethodInfo chosen = (value != null && m[1] != null) || m[0] == null ? m[1] : m[0];
				if (chosen == null) continue;
				received = true;
				object[] args = null;
				if (chosen == m[1])
				{
					Type p = chosen.GetParameters()[0].ParameterType;
					args = new object[] { value ?? (p.IsValueType ? Activator.CreateInstance(p) : null) };
				}
				Call(b, chosen, args);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// Life cycle: Awake once and OnEnable when a script comes alive on an object active in the scene.
		internal static Component AddComponent(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			Prefab.CopyFields(c, c, null, 0);
			go.components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if ((object)b != null && go.activeInHierarchy) Wake(b);
			return c;
		}

		internal static void ActiveChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (now && !was) Activate(go);
			if (was && !now) Deactivate(go);
		}

		static void Activate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (!go.activeInHierarchy) return;
				MonoBehaviour b = c as MonoBehaviour;
				if ((object)b != null) Wake(b);
			}
			foreach (Transform t in go.transform.children.ToArray()) if (go.activeInHierarchy && t.go.activeInHierarchy) Activate(t.go);
		}

		static void Wake(MonoBehaviour b)
		{
			if (b.destroyed) return;
			if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			if (!b.onEnabled && b.enabled && !b.destroyed && b.go.activeInHierarchy) { b.onEnabled = true; Send(b, "OnEnable"); }
		}

		static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if ((object)b == null) continue;
				Disable(b);
				StopCoroutines(b);
			}
			foreach (Transform t in go.transform.children.ToArray()) Deactivate(t.go);
		}

		static void Disable(MonoBehaviour b)
		{
			if (b.onEnabled) { b.onEnabled = false; Send(b, "OnDisable"); }
		}

		internal static void EnabledChanged(Behaviour behaviour)
		{
			MonoBehaviour b = behaviour as MonoBehaviour;
			if ((object)b == null || (object)b.go == null || !b.go.activeInHierarchy) return;
			if (b.enabled) Wake(b); else Disable(b);
		}

		internal static void Reparent(Transform t, Transform parent, bool worldPositionStays)
		{
			if ((object)t.p == (object)parent) return;
			GameObject go = t.go;
			bool was = go.activeInHierarchy;
			Vector3 position = t.position;
			Quaternion rotation = t.rotation;
			if ((object)t.p != null) t.p.children.Remove(t); else if (go.live) roots.Remove(go);
			t.p = parent;
			if ((object)parent != null) parent.children.Add(t); else if (go.live) roots.Add(go);
			// With worldPositionStays only position and rotation are restored here; Unity also
			// adjusts localScale so that the world scale stays the same under the new parent.
			if (worldPositionStays) { t.position = position; t.rotation = rotation; }
			ActiveChanged(go, was);
		}

		// Instantiate: the whole hierarchy is built and its serialized fields copied (references inside it
		// pointing to the copies) before the copy comes alive.
		internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Component component = original as Component;
			GameObject source = (object)component != null ? component.go : original as GameObject;
			if ((object)source == null)
			{
				// A memberwise copy keeps arrays and other reference fields shared with the
				// original; Unity copies an asset's serialized data into the clone.
				Object copy = original.CloneAsset();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CopyTree(source, null, map);
			clone.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component) Prefab.CopyFields(pair.Key, pair.Value, map, 0);
			if (place) { clone.transform.position = position; clone.transform.rotation = rotation; }
			GoLive(new List<GameObject> { clone });
			return (object)component != null ? map[component] : clone;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, false);
			go.tag = source.tag;
			go.layer = source.layer;
			go.active = source.active;
			map[source] = go;
			map[source.transform] = go.transform;
			if ((object)parent != null) Reparent(go.transform, parent, false);
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component copy = go.AddComponent(c.GetType());
				if (c is Behaviour) ((Behaviour)copy).enabled = ((Behaviour)c).enabled;
				map[c] = copy;
			}
			foreach (Transform t in source.transform.children) CopyTree(t.go, go.transform, map);
			return go;
		}

		// Puts built objects in the scene, then wakes them: all Awake/OnEnable run after everything is in place.
		internal static void GoLive(List<GameObject> built)
		{
			foreach (GameObject root in built)
			{
				foreach (GameObject go in Walk(new GameObject[] { root }, true)) go.live = true;
				roots.Add(root);
			}
			foreach (GameObject root in built) if (!root.destroyed) ActiveChanged(root, false);
		}

		// Destroy: at the end of the frame (or at once between frames); DestroyImmediate: now.
		internal static void Destroy(Object obj, float delay)
		{
			if (obj == null) return;
			if (!inFrame && delay <= 0f) DestroyNow(obj);
			else destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + delay));
		}

		static void FlushDestroys()
		{
			Predicate<KeyValuePair<Object, double>> due = d => d.Value <= Time.now + Eps;
			List<KeyValuePair<Object, double>> now = destroys.FindAll(due);
			destroys.RemoveAll(due);
			foreach (KeyValuePair<Object, double> d in now) DestroyNow(d.Key);
		}

		/// <summary>
		/// No OnDestroy message is sent here, whether a script or a whole GameObject is destroyed.
		/// Unity sends OnDestroy to each script that had been awoken, including those on the
		/// children of a destroyed GameObject.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			Component c = obj as Component;
			if ((object)go != null)
			{
				if (go.dying) return;
				go.dying = true;
				if (go.activeInHierarchy) Deactivate(go);
				List<GameObject> all = Walk(new GameObject[] { go }, true);
				foreach (GameObject g in all)
					foreach (Component k in g.components.ToArray())
					{
						MonoBehaviour b = k as MonoBehaviour;
						if ((object)b != null && b.awoken && !b.destroyed) StopCoroutines(b);
					}
				if ((object)go.transform.p != null) go.transform.p.children.Remove(go.transform); else roots.Remove(go);
				foreach (GameObject g in all) Kill(g);
			}
			else if (c is Transform) Debug.LogError("Can't destroy Transform component of '" + c.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
			else if ((object)c != null)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if ((object)b != null)
				{
					Disable(b);
					StopCoroutines(b);
				}
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			go.live = false;
			foreach (Component c in go.components) c.destroyed = true;
		}

		// Scenes: every root not kept by DontDestroyOnLoad (or hidden and unsaved) goes, then the roots of
		// Scenes/<name>.json come alive.
		internal static void LoadScene(string name)
		{
			string file = Path.Combine(DataPath, "Scenes", name + ".json");
			if (!File.Exists(file)) { Debug.LogError("Scene '" + name + "' couldn't be loaded: " + file + " is missing."); return; }
			foreach (GameObject go in roots.ToArray())
				if (!go.keep && go.hideFlags != HideFlags.HideAndDontSave) DestroyNow(go);
			List<GameObject> scene = Prefab.Read(file, true);
			GoLive(scene);
			FlushDestroys();
		}

		// An Invoke runs on scaled time, from the next frame on.
		internal static void AddInvoke(MonoBehaviour target, string method, float time)
		{
			invokes.Add(new Invocation { target = target, method = method, due = Time.now + time, frame = Time.frames });
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i)) continue;
				if (i.target.destroyed) { invokes.Remove(i); continue; }
				if (i.frame >= Time.frames || i.due > Time.now + Eps) continue;
				invokes.Remove(i);
				MethodInfo m = Methods(i.target.GetType(), i.method)[0];
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.target, m, null);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) throw new ArgumentNullException("routine");
			if (!owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(owner, routine);
			coroutines.Add(c);
			c.Step();
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines.ToArray()) if (c.owner == owner) c.Stop();
		}
	}

	internal sealed class Invocation
	{
		public MonoBehaviour target;
		public string method;
		public double due;
		public int frame;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	// A running coroutine: its iterator and what it waits for.
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		object wait;
		double until;
		internal int lastFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
			lastFrame = Time.frames;
		}

		bool Ready()
		{
			if (wait is WaitForSeconds) return Time.now + Engine.Eps >= until;
			if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
			// Any other yielded value resumes on the next frame here, and that includes a
			// Coroutine from a nested StartCoroutine. Unity waits for a yielded Coroutine to
			// finish first.
			return true;
		}

		internal void Step()
		{
			while (!done && Ready())
			{
				lastFrame = Time.frames;
				bool more;
				try { more = routine.MoveNext(); }
				catch (Exception e) { Engine.LogException(e); Stop(); return; }
				if (done) return;
				wait = null;
				if (!more) { Stop(); return; }
				wait = routine.Current;
				if (wait is WaitForSeconds) until = Time.now + ((WaitForSeconds)wait).seconds;
				return;
			}
		}

		internal void Stop()
		{
			done = true;
			Engine.coroutines.Remove(this);
		}
	}
}
