// Stand-in for the Unity player: the scenes in build order and the player loop (Awake after a
// scene's fields are set, Start, Update, coroutines, LateUpdate; loads and destroys at the end of
// the frame). The host program registers the scenes, builds their objects in code and runs the
// frames. Written from what the game's scripts need, not the engine's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public static readonly List<string> scenes = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static readonly List<Object> destroying = new List<Object>();
		internal static bool loading;
		internal static string pending;
		public static string scene;
		public static int frame;
		// The host's part of each frame, before Update (held controls).
		public static Action beforeUpdate;

		public static void AddScene(string name, Action build) { scenes.Add(name); builders[name] = build; }

		public static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed); }

		internal static void Register(GameObject root)
		{
			foreach (GameObject g in root.transform.Tree().ToList())
			{
				if (!objects.Contains(g)) objects.Add(g);
				if (!loading && g.active) foreach (Component c in g.components.ToList()) c.Awake();
			}
		}

		// Takes an object out of the scene, as a prefab that Instantiate copies.
		public static void MakeAsset(GameObject g) { foreach (GameObject o in g.transform.Tree()) objects.Remove(o); }

		public static void Load(string name)
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear();
			destroying.Clear();
			scene = name;
			loading = true;
			try { builders[name](); } finally { loading = false; }
			foreach (GameObject g in objects.ToList()) if (g.active) foreach (Component c in g.components.ToList()) c.Awake();
		}

		public static void Frame()
		{
			frame++;
			Time.time += Time.deltaTime;
			List<GameObject> live = objects.ToList();
			Each(live, c => { c.Awake(); if (!c.started) { c.started = true; Call(c, "Start", null); } });
			if (beforeUpdate != null) beforeUpdate();
			Each(live, c => Call(c, "Update", null));
			foreach (GameObject g in live)
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
					foreach (var entry in m.coroutines.ToList())
						if (g.active && !g.destroyed && m.coroutines.Contains(entry)) m.Step(entry);
			Each(live, c => Call(c, "LateUpdate", null));
			foreach (Object o in destroying.ToList())
			{
				Component c = o as Component;
				if (c != null) { c.destroyed = true; c.gameObject.components.Remove(c); continue; }
				GameObject g = (GameObject)o;
				g.transform.parent = null;
				foreach (GameObject d in g.transform.Tree()) { d.destroyed = true; objects.Remove(d); }
			}
			destroying.Clear();
			Input.EndFrame();
			string next = pending;
			pending = null;
			if (next != null) Load(next);
		}

		static void Each(List<GameObject> live, Action<Component> act)
		{
			foreach (GameObject g in live)
				foreach (Component c in g.components.ToList())
					if (g.active && !g.destroyed && !c.destroyed && (!(c is Behaviour) || ((Behaviour)c).enabled)) act(c);
		}

		// The application's messages (OnApplicationQuit, OnApplicationPause) go to the active objects.
		public static void Send(string message) { foreach (GameObject g in Live().ToList()) if (g.active) g.SendMessage(message); }

		// Calls a script's message or method by name, private ones and those of base classes too.
		public static object Call(Component c, string method, object value)
		{
			string key = c.GetType().FullName + "." + method + (value == null);
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == method && x.GetParameters().Length <= 1).OrderBy(x => value == null ? x.GetParameters().Length : -x.GetParameters().Length).FirstOrDefault();
				methods[key] = m;
			}
			if (m == null) return null;
			try { return m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null); }
			catch (TargetInvocationException e) { Console.WriteLine("Exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " " + e.InnerException.StackTrace.Split('\n')[0].Trim()); return null; }
		}
	}
}
