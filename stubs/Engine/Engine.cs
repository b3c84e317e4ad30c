// Stand-in for the rest of the Unity engine that the game's scripts call: Application, Time, Input,
// PlayerPrefs (kept in a text file), Debug, Screen, the camera's plain straight projection and the
// raycast that agrees with it, Rigidbody motion, colliders, renderers, sound and animation state.
// No renderer, physics solver or sound; written from the callers, not the engine's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android }
	public enum iPhoneGeneration { Unknown, iPad1Gen, iPad2Gen }
	public enum KeyCode { None, C, G, R, Escape, LeftControl, RightControl }

	public static class iPhoneSettings
	{
		public static iPhoneGeneration generation;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isEditor;
		public static string loadedLevelName { get { return Player.scene; } }
		public static void LoadLevel(string name) { Player.pending = name; }
		public static void LoadLevel(int index) { Player.pending = Player.scenes[index]; }
		public static float GetStreamProgressForLevel(string name) { return Player.scenes.Contains(name) ? 1 : 0; }
		/// <summary>
		/// Only prints the URL, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Time
	{
		// The player's fixed frame step.
		public const float step = 1 / 32f;
		public static float timeScale = 1;
		public static float time;
		/// <summary>
		/// Always a fixed step times timeScale, where Unity measures each frame's real duration.
		/// </summary>
		public static float deltaTime { get { return step * timeScale; } }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static bool mouseUp;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		/// <summary>
		/// Only the left button (0) ever reports a release; Unity also reports the other mouse
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		// The host's side: keys go down for the next frame and come up the frame after.
		public static void Press(IEnumerable<KeyCode> keys) { foreach (KeyCode k in keys) { held.Add(k); down.Add(k); } }
		public static void Release() { up.UnionWith(held); held.Clear(); }
		public static void Click(Vector3 position) { mousePosition = position; mouseUp = true; }
		internal static void EndFrame() { down.Clear(); up.Clear(); mouseUp = false; }
	}

	public static class PlayerPrefs
	{
		// The file's path is the host's setting.
		public static string path = "game.prefs";
		static Dictionary<string, string> data;
		static string loadedFrom;

		static Dictionary<string, string> Data()
		{
			if (data == null || loadedFrom != path)
			{
				loadedFrom = path;
				data = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
			}
			return data;
		}

		/// <summary>
		/// Rewrites the whole file on every set, where Unity keeps changes in memory until Save or
		/// quit.
		/// </summary>
		static void Set(string key, string value) { Data()[key] = value; File.WriteAllLines(path, data.Select(p => p.Key + "\t" + p.Value)); }
		static string Get(string key) { string v; return Data().TryGetValue(key, out v) ? v : null; }

		public static bool HasKey(string key) { return Get(key) != null; }
		public static int GetInt(string key, int defaultValue = 0) { int v; return int.TryParse(Get(key), out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static float GetFloat(string key, float defaultValue = 0) { float v; return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue; }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static string GetString(string key, string defaultValue = "") { return Get(key) ?? defaultValue; }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteAll() { Data().Clear(); File.WriteAllText(path, ""); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size, where Unity reports the real window's resolution.
		/// </summary>
		public static int width = 480, height = 320;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;
		public float pixelHeight { get { return Screen.height; } }
		public static Camera main { get { GameObject g = GameObject.FindWithTag("MainCamera"); return g ? g.GetComponent<Camera>() : null; } }

		// One plain straight projection: the camera's own axes, orthographicSize world units to half the screen.
		float scale { get { return Screen.height / (2 * orthographicSize); } }
		public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position); return new Vector3(l.x * scale + Screen.width / 2f, l.y * scale + Screen.height / 2f, l.z); }
		public Vector3 ScreenToWorldPoint(Vector3 s) { return transform.position + transform.rotation * new Vector3((s.x - Screen.width / 2f) / scale, (s.y - Screen.height / 2f) / scale, s.z); }
		/// <summary>
		/// The ray starts on the camera's own plane, where Unity starts it on the near clip plane.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 s) { return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), transform.forward); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Collider collider;
		public float distance;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
		public static implicit operator int(LayerMask mask) { return mask.value; }
	}

	public static class Physics
	{
		// The ray against the enabled box colliders of active objects on the mask's layers, nearest first.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit { distance = distance };
			foreach (BoxCollider box in Player.Live().Where(g => g.active && (layerMask & 1 << g.layer) != 0).SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled))
			{
				Vector3 o = box.transform.InverseTransformPoint(ray.origin) - box.center;
				Vector3 d = box.transform.InverseTransformPoint(ray.origin + ray.direction) - box.transform.InverseTransformPoint(ray.origin);
				// near starts at 0, so a ray that starts inside a box hits it at distance 0, where
				// Unity's raycast does not detect a collider that contains the ray's origin.
				float near = 0, far = hit.distance;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z, h = (i == 0 ? box.size.x : i == 1 ? box.size.y : box.size.z) / 2;
					if (Math.Abs(di) < 1e-9) { if (Math.Abs(oi) > h) far = -1; continue; }
					float t1 = (-h - oi) / di, t2 = (h - oi) / di;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far) hit = new RaycastHit { transform = box.transform, collider = box, distance = near };
			}
			return hit.transform != null;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;

		/// <summary>
		/// Moves only by velocity, with no gravity, drag or collisions as in Unity's physics.
		/// </summary>
		void Update() { if (!isKinematic) transform.position += velocity * Time.deltaTime; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class GUIText : Component { }

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true, isPlaying;
		public int priority;
		public float volume = 1;
		/// <summary>
		/// No clip plays, so isPlaying stays true until Stop, where Unity clears it when a
		/// non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// Plays nothing.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	// Plays a clip of the scene's length; at its end the scene's event goes to the object and up its parents.
	public class Animation : Behaviour
	{
		public float length = 1;
		public string endEvent;
		public bool isPlaying;
		float playedFor;

		public void Play() { isPlaying = true; playedFor = 0; }

		void Update()
		{
			if (!isPlaying || (playedFor += Time.deltaTime) < length) return;
			isPlaying = false;
			for (Transform t = transform; t != null && endEvent != null; t = t.parent) t.gameObject.SendMessage(endEvent);
		}
	}
}
