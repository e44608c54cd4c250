// Stand-in for the Unity engine (UnityEngine.dll): serialization. Which fields Unity serializes, their copy for
// Instantiate, and the plain prefab format (JSON) that stands in for prefab and scene files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Reads prefab and scene files written as JSON into GameObjects built outside the scene, and
	/// copies serialized fields the way Instantiate does. Fields picks and caches the serialized
	/// fields of a type, which both CopyFields and SetFields use. Read builds each object through
	/// Build, AddComponent, SetFields and Assign, queues references to objects as fixups that run
	/// once the whole file is built, then copies each component onto itself so that null strings,
	/// collections and classes come out empty. Load keeps each prefab by path while it is alive,
	/// until Reset. FindType keeps types by name, and on its first miss it loads the DLLs beside
	/// the program once.
	/// </summary>
	internal static class Prefab
	{
		static readonly Dictionary<Type, List<FieldInfo>> fields = new Dictionary<Type, List<FieldInfo>>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static bool scanned;

		internal static void Reset()
		{
			prefabs.Clear();
			assets.Clear();
		}

		// Public fields and [SerializeField] ones, inherited ones included, of the types Unity serializes.
		internal static List<FieldInfo> Fields(Type type)
		{
			List<FieldInfo> list;
			if (fields.TryGetValue(type, out list)) return list;
			list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType, true))
						list.Add(f);
			return fields[type] = list;
		}

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }
		static Type ElementType(Type t) { return t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0]; }

		static bool Serializable(Type t, bool collectionAllowed)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if ((t.IsArray && t.GetArrayRank() == 1) || IsList(t)) return collectionAllowed && Serializable(ElementType(t), false);
			if (t.Assembly == typeof(Object).Assembly) return t.IsValueType;
			return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsGenericType && !t.IsArray && !typeof(Delegate).IsAssignableFrom(t)
				&& (t.Namespace == null || (t.Namespace != "System" && !t.Namespace.StartsWith("System.")));
		}

		// Copies the serialized fields as Unity's serialization does: references found in the map are replaced,
		// arrays, lists and [Serializable] classes are copied, and null strings, arrays, lists and classes
		// come out empty. Copying an object onto itself gives it the shape Unity's loading would.
		internal static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth)
		{
			foreach (FieldInfo f in Fields(source.GetType())) f.SetValue(target, CopyValue(f.GetValue(source), f.FieldType, map, depth));
		}

		static object CopyValue(object value, Type t, Dictionary<Object, Object> map, int depth)
		{
			if (typeof(Object).IsAssignableFrom(t))
			{
				Object mapped;
				return value != null && map != null && map.TryGetValue((Object)value, out mapped) ? mapped : value;
			}
			if (t == typeof(string)) return value ?? "";
			if (t.IsArray || IsList(t))
			{
				Type e = ElementType(t);
				IList source = (IList)value;
				int n = source == null ? 0 : source.Count;
				IList copy = t.IsArray ? Array.CreateInstance(e, n) : (IList)Activator.CreateInstance(t);
				for (int i = 0; i < n; i++)
				{
					object item = CopyValue(source[i], e, map, depth);
					if (t.IsArray) copy[i] = item; else copy.Add(item);
				}
				return copy;
			}
			if (t.IsPrimitive || t.IsEnum || t.Assembly == typeof(Object).Assembly) return value;
			if (depth >= 7) return null;
			object instance = New(t);
			CopyFields(value ?? instance, instance, map, depth + 1);
			return instance;
		}

		// A [Serializable] class without a parameterless constructor is made as Unity makes it: no constructor runs.
		static object New(Type t)
		{
			if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null) return Activator.CreateInstance(t, true);
			return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
		}

		internal static GameObject Load(string path)
		{
			GameObject prefab;
			if (prefabs.TryGetValue(path, out prefab) && prefab) return prefab;
			string file = Path.Combine(Engine.DataPath, "Resources", path + ".json");
			if (!File.Exists(file)) return null;
			return prefabs[path] = Read(file, false)[0];
		}

		sealed class Context
		{
			public string file;
			public List<GameObject> roots = new List<GameObject>();
			public List<Action> fixups = new List<Action>();
			public Exception Error(string message) { return new InvalidDataException(file + ": " + message); }
		}

		// A prefab file is one object; a scene file is { "roots": [ ... ] }. The objects are built outside the
		// scene; references are resolved once every object of the file is built.
		internal static List<GameObject> Read(string file, bool scene)
		{
			Context ctx = new Context { file = file };
			JsonElement json;
			try { json = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }).RootElement; }
			catch (JsonException e) { throw ctx.Error(e.Message); }
			if (!scene) ctx.roots.Add(Build(json, null, null, "", ctx));
			else
				foreach (JsonProperty p in json.EnumerateObject())
				{
					if (p.Name != "roots") throw ctx.Error("unknown key '" + p.Name + "' (a scene file is { \"roots\": [ ... ] })");
					foreach (JsonElement e in p.Value.EnumerateArray()) ctx.roots.Add(Build(e, null, null, "", ctx));
				}
			foreach (Action fixup in ctx.fixups) fixup();
			foreach (GameObject go in Engine.Walk(ctx.roots, true))
				foreach (Component c in go.components) CopyFields(c, c, null, 0);
			return ctx.roots;
		}

		static GameObject Build(JsonElement json, Transform parent, GameObject root, string where, Context ctx)
		{
			JsonElement name;
			GameObject go = new GameObject(json.TryGetProperty("name", out name) ? name.GetString() : "GameObject", false);
			if (root == null) root = go;
			where += (where == "" ? "" : "/") + go.name;
			if ((object)parent != null) go.transform.SetParent(parent, false);
			string key = "";
			try
			{
				foreach (JsonProperty p in json.EnumerateObject())
				{
					key = p.Name;
					if (key == "tag") go.tag = p.Value.GetString();
					else if (key == "layer") go.layer = p.Value.GetInt32();
					else if (key == "active") go.active = p.Value.GetBoolean();
					else if (key == "position") Assign(p.Value, typeof(Vector3), v => go.transform.localPosition = (Vector3)v, root, where, ctx);
					else if (key != "name" && key != "components" && key != "children")
						throw ctx.Error(where + ": unknown key '" + key + "' (an object has name, tag, layer, active, position, components, children)");
				}
				JsonElement list;
				key = "components";
				if (json.TryGetProperty("components", out list))
					foreach (JsonElement c in list.EnumerateArray()) AddComponent(go, c, root, where, ctx);
				key = "children";
				if (json.TryGetProperty("children", out list))
					foreach (JsonElement c in list.EnumerateArray()) Build(c, go.transform, root, where, ctx);
			}
			catch (Exception e) when (!(e is InvalidDataException)) { throw ctx.Error(where + ": " + key + ": " + e.Message); }
			return go;
		}

		static void AddComponent(GameObject go, JsonElement json, GameObject root, string where, Context ctx)
		{
			JsonElement typeName;
			if (!json.TryGetProperty("type", out typeName)) throw ctx.Error(where + ": a component without \"type\"");
			Type type = FindType(typeName.GetString());
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
				throw ctx.Error(where + ": unknown component type '" + typeName.GetString() + "'");
			Component c = go.AddComponent(type);
			SetFields(c, json, root, where + " " + type.Name, ctx);
		}

		static void SetFields(object target, JsonElement json, GameObject root, string where, Context ctx)
		{
			foreach (JsonProperty p in json.EnumerateObject())
			{
				if (p.Name == "type" && target is Component) continue;
				if (p.Name == "enabled" && target is Behaviour)
				{
					((Behaviour)target).enabled = p.Value.GetBoolean();
					continue;
				}
				FieldInfo f = Fields(target.GetType()).Find(x => x.Name == p.Name);
				if (f == null) throw ctx.Error(where + ": " + target.GetType().Name + " has no serialized field '" + p.Name + "'");
				Assign(p.Value, f.FieldType, v => f.SetValue(target, v), root, where + "." + p.Name, ctx);
			}
		}

		// Sets one value; references to objects are set once the whole file is built.
		static void Assign(JsonElement json, Type t, Action<object> set, GameObject root, string where, Context ctx)
		{
			try
			{
				if (json.ValueKind == JsonValueKind.Null) set(null);
				else if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
				{
					string path = json.GetString();
					ctx.fixups.Add(() => set(Reference(path, t, root, where, ctx)));
				}
				else if (typeof(Object).IsAssignableFrom(t)) set(Asset(t, json.GetString()));
				else if (t.IsArray || IsList(t))
				{
					Type e = ElementType(t);
					IList list = t.IsArray ? Array.CreateInstance(e, json.GetArrayLength()) : (IList)Activator.CreateInstance(t);
					int i = 0;
					foreach (JsonElement item in json.EnumerateArray())
					{
						int k = i++;
						if (!t.IsArray) list.Add(e.IsValueType ? Activator.CreateInstance(e) : null);
						Assign(item, e, v => list[k] = v, root, where + "[" + k + "]", ctx);
					}
					set(list);
				}
				else if (t == typeof(string)) set(json.GetString());
				else if (t == typeof(bool)) set(json.GetBoolean());
				else if (t.IsEnum) set(Enum.Parse(t, json.GetString()));
				else if (t == typeof(float) || t == typeof(double)) set(Convert.ChangeType(json.GetDouble(), t, CultureInfo.InvariantCulture));
				else if (t.IsPrimitive) set(Convert.ChangeType(json.GetInt64(), t, CultureInfo.InvariantCulture));
				else if (t == typeof(Vector3)) { float[] a = Floats(json, 3); set(new Vector3(a[0], a[1], a[2])); }
				else if (Serializable(t, false) && !t.IsPrimitive && t.Assembly != typeof(Object).Assembly)
				{
					object instance = New(t);
					SetFields(instance, json, root, where, ctx);
					set(instance);
				}
				else throw new FormatException("a field of type " + t.Name + " can't be set from the file");
			}
			catch (Exception e) when (!(e is InvalidDataException)) { throw ctx.Error(where + ": " + e.Message); }
		}

		static float[] Floats(JsonElement json, int count)
		{
			List<float> list = new List<float>();
			foreach (JsonElement e in json.EnumerateArray()) list.Add(e.GetSingle());
			if (list.Count != count) throw new FormatException("expected " + count + " numbers");
			return list.ToArray();
		}

		// "." is the root, "A/B" a path below it, "/A/B" a path from a root of the scene, "Resources:p" a prefab.
		static Object Reference(string path, Type t, GameObject root, string where, Context ctx)
		{
			GameObject go = null;
			if (path.StartsWith("Resources:")) go = Load(path.Substring("Resources:".Length));
			else if (path == ".") go = root;
			else if (path.StartsWith("/"))
			{
				string[] parts = path.Substring(1).Split('/');
				GameObject top = ctx.roots.Find(r => r.name == parts[0]) ?? Engine.roots.Find(r => r.name == parts[0]);
				Transform found = top == null ? null : Transform.FindPath(top.transform, parts, 1, false);
				if ((object)found != null) go = found.go;
			}
			else
			{
				Transform found = root.transform.Find(path);
				if ((object)found != null) go = found.go;
			}
			if (go == null) throw ctx.Error(where + ": no object at '" + path + "'");
			if (t == typeof(GameObject)) return go;
			Component c = go.GetComponent(t);
			if (c == null) throw ctx.Error(where + ": '" + path + "' has no " + t.Name);
			return c;
		}

		// Art and sound are blank assets, one per name.
		static Object Asset(Type t, string name)
		{
			string key = t.FullName + ":" + name;
			Object asset;
			if (!assets.TryGetValue(key, out asset))
			{
				asset = (Object)Activator.CreateInstance(t, true);
				asset.name = name;
				assets[key] = asset;
			}
			return asset;
		}

		// A class by its full name in any loaded assembly (those beside the program are loaded when needed);
		// UnityEngine's own types also by their short name.
		internal static Type FindType(string name)
		{
			Type type;
			if (types.TryGetValue(name, out type)) return type;
			type = Search(name);
			if (type == null && !scanned)
			{
				scanned = true;
				foreach (string dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
					try { Assembly.LoadFrom(dll); } catch (Exception) { }
				type = Search(name);
			}
			if (type != null) types[name] = type;
			return type;
		}

		static Type Search(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name);
				if (t != null) return t;
			}
			return typeof(Object).Assembly.GetType("UnityEngine." + name);
		}
	}
}
