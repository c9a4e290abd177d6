// Stand-in for the Unity player loop: lifecycle messages by name, frames, Invoke, coroutines, messages, scenes, prefabs; and the Host API
// with which the example and the tests play Unity's part (register and load scenes, step frames, press keys, touch, find objects, reset).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	internal static class Engine
	{
		/// <summary>
		/// Each frame advances the clock by exactly this step, so time is the frame count times one
		/// thirtieth of a second; Unity's frame time instead follows the real frame rate.
		/// </summary>
		internal const float Step = 1f / 30;
		internal static double time;
		internal static int frame, building;
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Behaviour> pending = new List<Behaviour>();
		static List<(Object obj, double at)> destroys = new List<(Object, double)>();
		class Inv { public MonoBehaviour b; public string m; public double at; public float rate; }
		static List<Inv> invokes = new List<Inv>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Action> posts = new List<Action>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static Scene active;
		internal static string pendingScene;

		internal static void Reset()
		{
			objects.Clear(); pending.Clear(); destroys.Clear(); invokes.Clear(); coroutines.Clear(); posts.Clear(); scenes.Clear();
			time = 0; frame = 0; building = 0; active = default; pendingScene = null;
		}

		internal static List<GameObject> SceneObjects() => objects.Where(g => !g.destroyed && !g.IsPrefab).ToList();
		internal static void Created(GameObject g) => objects.Add(g);

		internal static void Added(Component c)
		{
			if (!(c is Behaviour b)) return;
			if (building > 0) pending.Add(b);
			else if (!c.gameObject.IsPrefab) Wake(b);
		}

		static void Flush()
		{
			while (building == 0 && pending.Count > 0)
			{
				List<Behaviour> list = new List<Behaviour>(pending);
				pending.Clear();
				foreach (Behaviour b in list) if (!b.gameObject.IsPrefab) Wake(b);
			}
		}

		static void Wake(Behaviour b)
		{
			if (b.Dead || !b.gameObject.activeInHierarchy) return;
			if (!b.awoken) { b.awoken = true; Message(b, "Awake"); }
			if (!b.Dead && b.enabled && !b.onEnabled && b.gameObject.activeInHierarchy) { b.onEnabled = true; Message(b, "OnEnable"); }
		}

		static void Sleep(Behaviour b)
		{
			if (!b.onEnabled) return;
			b.onEnabled = false;
			Message(b, "OnDisable");
		}

		internal static void ActiveChanged(GameObject g, bool was)
		{
			bool now = g.activeInHierarchy;
			if (was == now || building > 0 || g.IsPrefab) return;
			Visit(g, g, now);
		}

		static void Visit(GameObject top, GameObject g, bool now)
		{
			if (g != top && !g.activeSelf) return;
			foreach (Component c in g.components.ToArray())
			{
				if (!(c is Behaviour b)) continue;
				if (now) Wake(b);
				else { Sleep(b); coroutines.RemoveAll(co => co.owner == b); }
			}
			foreach (Transform t in g.transform) Visit(top, t.gameObject, now);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (building > 0 || b.gameObject == null || !b.awoken) return;
			if (b.enabled) Wake(b);
			else Sleep(b);
		}

		internal static void SerializedDefaults(object c)
		{
			foreach (FieldInfo f in SerializedFields(c.GetType()))
			{
				if (f.GetValue(c) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
			}
		}

		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
						yield return f;
		}

		internal static void Destroy(Object obj, float t) => destroys.Add((obj, time + t));

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject g)
			{
				if (g.activeInHierarchy && !g.IsPrefab) Visit(g, g, false);
				g.transform.SetParent(null, false);
				MarkDestroyed(g);
			}
			else if (obj is Component c)
			{
				if (c is Behaviour b) { Sleep(b); coroutines.RemoveAll(co => co.owner == b); }
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void MarkDestroyed(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform t in g.transform) MarkDestroyed(t.gameObject);
		}

		internal static Object Instantiate(Object original)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			building++;
			GameObject copy;
			try
			{
				copy = Clone(src, null, map);
				copy.name = src.name + "(Clone)";
				copy.transform.position = src.transform.position;
				copy.transform.rotation = src.transform.rotation;
				foreach (KeyValuePair<Object, Object> pair in map.ToList())
					if (pair.Value is Component c && !(c is Transform)) CopyFields(pair.Key, c, map);
			}
			finally { building--; }
			Flush();
			return original is GameObject ? copy : map[original];
		}

		static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			g.activeSelfValue = src.activeSelfValue;
			g.transform.SetParent(parent, false);
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			map[src] = g;
			map[src.transform] = g.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = g;
				n.enabledValue = c.enabledValue;
				g.components.Add(n);
				map[c] = n;
				Added(n);
			}
			foreach (Transform t in src.transform) Clone(t.gameObject, g.transform, map);
			return g;
		}

		/// <summary>
		/// Only UnityEngine.Object references, arrays and generic lists are remapped or copied; any
		/// other serialized value, such as an instance of a serializable class, stays shared by
		/// reference with the original, whereas Unity's Instantiate gives the copy its own
		/// instance.
		/// </summary>
		static void CopyFields(Object from, Component to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(from.GetType()))
			{
				object v = f.GetValue(from);
				if (v is Object o) v = map.TryGetValue(o, out Object m) ? m : o;
				else if (v is Array a)
				{
					Array n = (Array)a.Clone();
					for (int i = 0; i < n.Length; i++) if (n.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) n.SetValue(m, i);
					v = n;
				}
				else if (v is IList l && v.GetType().IsGenericType)
				{
					IList n = (IList)Activator.CreateInstance(v.GetType());
					foreach (object e in l) n.Add(e is Object eo && map.TryGetValue(eo, out Object m) ? m : e);
					v = n;
				}
				f.SetValue(to, v);
			}
		}

		internal static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[(type, name)] = found;
		}

		// Calls a message by name; true when the component has it. An exception is logged and the frame goes on.
		internal static bool Message(Component c, string name, object arg = null)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { arg ?? Default(m.GetParameters()[0].ParameterType) };
			try
			{
				object r = m.Invoke(c, args);
				if (r is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return true;
		}

		static object Default(Type t) => t.IsValueType ? Activator.CreateInstance(t) : null;
		internal static void LogException(Exception e) => Host.Write("Error: " + e);
		internal static void Guard(Action a)
		{
			try { a(); }
			catch (Exception e) { LogException(e); }
		}

		internal static void Send(GameObject g, string method, object value, SendMessageOptions options, bool upwards)
		{
			bool found = false;
			for (; g != null; g = upwards ? g.transform.parent?.gameObject : null)
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && !c.Dead) found |= Message(c, method, value);
			}
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		internal static void AddInvoke(MonoBehaviour b, string m, float t, float rate) => invokes.Add(new Inv { b = b, m = m, at = time + t, rate = rate });
		internal static void CancelInvoke(MonoBehaviour b, string m) => invokes.RemoveAll(i => i.b == (object)b && (m == null || i.m == m));

		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string method = null)
		{
			if (!b.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = b, method = method };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutine(MonoBehaviour b, string method) => coroutines.RemoveAll(co => co.owner == (object)b && co.method == method);

		static void Advance(Coroutine co)
		{
			co.lastFrame = frame;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { LogException(e); coroutines.Remove(co); return; }
				if (!moved) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				// Only WaitForSeconds delays the resume; any other yielded value, including a
				// Coroutine or WaitForEndOfFrame, resumes next frame, whereas Unity waits for a
				// yielded Coroutine to finish and for the end of the frame respectively.
				co.wakeAt = y is WaitForSeconds w ? time + w.seconds : time;
				return;
			}
			coroutines.Remove(co);
		}

		internal static void Frame()
		{
			frame++;
			time = frame * (double)Step;
			Input.NextFrame();
			List<Action> due = new List<Action>(posts);
			posts.Clear();
			foreach (Action a in due) Guard(a);
			// Only Start, Update and LateUpdate are sent each frame; unlike Unity, no FixedUpdate
			// is ever called.
			foreach (Behaviour b in Behaviours()) if (!b.started && b.onEnabled && !b.Dead) { b.started = true; Message(b, "Start"); }
			foreach (Behaviour b in Behaviours()) if (b.started && b.onEnabled && !b.Dead) Message(b, "Update");
			foreach (Inv i in invokes.Where(i => i.at <= time + 1e-6).OrderBy(i => i.at).ToList())
			{
				if (!invokes.Contains(i)) continue;
				if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
				if (i.b.Dead) { invokes.Remove(i); continue; }
				if (!Message(i.b, i.m)) Debug.LogError("Trying to Invoke method: " + i.b.GetType().Name + "." + i.m + " couldn't be called.");
			}
			foreach (Coroutine co in coroutines.ToList())
			{
				if (!coroutines.Contains(co) || co.lastFrame == frame || co.wakeAt > time + 1e-6) continue;
				if (co.owner.Dead || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
				else Advance(co);
			}
			foreach (Behaviour b in Behaviours()) if (b.started && b.onEnabled && !b.Dead) Message(b, "LateUpdate");
			// Contacts are handled once per frame after LateUpdate, whereas Unity runs physics in
			// its fixed step before Update.
			Physics.Contacts();
			foreach (var d in destroys.Where(d => d.at <= time + 1e-6).ToList()) { destroys.Remove(d); DestroyNow(d.obj); }
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; Load(s); }
		}

		static List<Behaviour> Behaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject g in SceneObjects())
				if (g.activeInHierarchy)
					foreach (Component c in g.components) if (c is MonoBehaviour b) list.Add(b);
			return list;
		}

		internal static void RequestLoad(string name)
		{
			if (scenes.Any(s => s.name == name)) pendingScene = name;
			else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
		}

		internal static void Load(string name)
		{
			int index = scenes.FindIndex(s => s.name == name);
			foreach (GameObject g in SceneObjects()) if (g.transform.parent == null && !g.keep) DestroyNow(g);
			active = new Scene(name, index);
			building++;
			try { scenes[index].build(); }
			catch (Exception e) { LogException(e); }
			finally { building--; }
			Flush();
			Guard(() => SceneManager.RaiseLoaded(active));
		}
	}

	public static class Host
	{
		public static List<string> Lines = new List<string>();
		public static event Action Resetting;
		static Dictionary<string, object> androidAnswers = new Dictionary<string, object>();

		public static void Write(string line)
		{
			Lines.Add(line);
			Console.WriteLine(line);
		}

		public static void Post(Action action) => Engine.posts.Add(action);
		public static void RegisterScene(string name, Action build) => Engine.scenes.Add((name, build));
		public static void LoadScene(string name) => Engine.Load(name);
		public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Engine.Frame(); }
		public static void Run(float seconds) => Step((int)Math.Round(seconds / Engine.Step));
		public static void PressKey(KeyCode key) => Input.Press(key);
		public static void Touch(float dx, float dy, int fingers = 1) => Input.Drag(dx, dy, fingers);
		public static GameObject Find(string name) => Engine.SceneObjects().FirstOrDefault(g => g.name == name);
		public static void SetAndroidAnswer(string method, object value) => androidAnswers[method] = value;
		internal static object AndroidAnswer(string method) => androidAnswers.TryGetValue(method, out object v) ? v : null;
		public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.values;

		public static GameObject MakePrefab(GameObject go)
		{
			go.transform.SetParent(null, false);
			go.prefab = true;
			return go;
		}

		public static void Reset()
		{
			Engine.Reset();
			Input.Clear();
			PlayerPrefs.DeleteAll();
			Random.InitState(1);
			Physics.Clear();
			SceneManager.Clear();
			androidAnswers.Clear();
			Lines.Clear();
			Resetting?.Invoke();
		}
	}
}
