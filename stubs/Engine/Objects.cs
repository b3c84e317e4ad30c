// Stand-in for the Unity engine's objects: Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform, with Unity 3's own `active` flag a object. State and messages only; written from
// what the game's scripts call, not the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? (bool)b && ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = source.CloneTree(map, null);
			// Only fields that hold an object directly are pointed at the copies; references
			// inside arrays or lists still point at the original's objects, where Unity remaps
			// serialized references there too.
			foreach (Object o in map.Values.ToList())
				for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(o) is Object v && map.ContainsKey(v)) f.SetValue(o, map[v]);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Player.Register(copy);
			return map[original];
		}

		public static void Destroy(Object o) { Player.destroying.Add(o); }

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Player.Live().Where(g => g.active).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Array array = Array.CreateInstance(type, found.Length);
			Array.Copy(found, array, found.Length);
			return (Object[])array;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.Register(this);
		}

		GameObject(GameObject source) { name = source.name; active = source.active; tag = source.tag; layer = source.layer; }

		internal GameObject CloneTree(Dictionary<Object, Object> map, Transform parent)
		{
			var copy = new GameObject(this);
			map[this] = copy;
			foreach (Component c in components)
			{
				Component cc = c.Copy();
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			copy.transform = (Transform)map[transform];
			copy.transform.children = new List<Transform>();
			copy.transform.parentTransform = parent;
			if (parent != null) parent.children.Add(copy.transform);
			foreach (Transform child in transform.children) child.gameObject.CloneTree(map, copy.transform);
			return copy;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!Player.loading && active) c.Awake();
			return c;
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() where T : class { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : class { return transform.Tree().Where(g => g.active).SelectMany(g => g.components.OfType<T>()).ToArray(); }

		public void SetActiveRecursively(bool state)
		{
			// Only sets the flags: no OnEnable or OnDisable is sent, and a newly activated
			// component's Awake waits for the next frame's start, where Unity runs these at once.
			active = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		public void SendMessage(string method, object value = null)
		{
			// A message that no component handles is dropped silently, where Unity's default
			// SendMessage logs an error.
			foreach (Component c in components.ToList()) Player.Call(c, method, value);
		}

		public static GameObject Find(string name) { return Player.Live().FirstOrDefault(g => g.active && g.name == name); }
		public static GameObject FindWithTag(string tag) { return Player.Live().FirstOrDefault(g => g.active && g.tag == tag); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		/// <summary>
		/// MemberwiseClone shares arrays, lists and other reference fields between the original and
		/// the copy, where Unity's Instantiate gives the copy its own copies of serialized fields.
		/// </summary>
		internal virtual Component Copy() { var c = (Component)MemberwiseClone(); c.awoken = c.started = false; return c; }
		internal void Awake() { if (!awoken) { awoken = true; Player.Call(this, "Awake", null); } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string method, object value = null) { gameObject.SendMessage(method, value); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<KeyValuePair<string, IEnumerator>> coroutines = new List<KeyValuePair<string, IEnumerator>>();
		internal Dictionary<IEnumerator, KeyValuePair<float, int>> waits = new Dictionary<IEnumerator, KeyValuePair<float, int>>();

		internal override Component Copy()
		{
			var c = (MonoBehaviour)base.Copy();
			c.coroutines = new List<KeyValuePair<string, IEnumerator>>();
			c.waits = new Dictionary<IEnumerator, KeyValuePair<float, int>>();
			return c;
		}

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(null, routine); }
		public Coroutine StartCoroutine(string method) { return Begin(method, (IEnumerator)Player.Call(this, method, null)); }
		public void StopCoroutine(string method) { coroutines.RemoveAll(c => c.Key == method); }

		Coroutine Begin(string method, IEnumerator routine)
		{
			var entry = new KeyValuePair<string, IEnumerator>(method, routine);
			coroutines.Add(entry);
			Step(entry);
			// The returned Coroutine carries nothing, so yielding it waits a single frame rather
			// than for the started coroutine to finish, as Unity does.
			return new Coroutine();
		}

		// Runs a coroutine to its next yield; a WaitForSeconds waits scaled time, anything else a frame.
		internal void Step(KeyValuePair<string, IEnumerator> entry)
		{
			IEnumerator routine = entry.Value;
			if (waits.TryGetValue(routine, out var wait) && (Time.time < wait.Key || Player.frame == wait.Value)) return;
			if (!routine.MoveNext()) { coroutines.Remove(entry); waits.Remove(routine); return; }
			WaitForSeconds seconds = routine.Current as WaitForSeconds;
			waits[routine] = new KeyValuePair<float, int>(seconds != null ? Time.time + seconds.seconds - 1e-4f : 0, Player.frame);
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Sets the parent and keeps the local values, as the host builds its scenes.
		public Transform parent
		{
			get { return parentTransform; }
			// Unity's parent setter keeps the world position instead, changing the local values.
			set { if (parentTransform != null) parentTransform.children.Remove(this); parentTransform = value; if (value != null) value.children.Add(this); }
		}

		internal IEnumerable<GameObject> Tree() { return new[] { gameObject }.Concat(children.SelectMany(c => c.Tree())); }

		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p) { Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position); return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z); }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position); }
		public void LookAt(Transform target) { LookAt(target.position); }
	}
}
