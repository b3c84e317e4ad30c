// The host program's part of the engine: it starts a scene, runs the frames and takes the typed
// commands (tap, hold, slide, key, tilt, click, hover, leave, hit, wait, background, show, quit),
// one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static void Main(string[] args)
	{
		// The platform is overridden before any scene is registered or loaded, so scene code sees
		// Android from its first frame.
		if (args.Contains("--android")) Application.platform = RuntimePlatform.Android;
		Scenes.Register();
		// The first argument not starting with "--" names the scene; without one, Player.scenes[0]
		// is loaded, and one frame then runs before any command is read.
		Player.Load(args.FirstOrDefault(a => !a.StartsWith("--")) ?? Player.scenes[0]);
		Player.Frame();
		Run(Console.In);
	}

	static void Run(TextReader input)
	{
		string line;
		while ((line = input.ReadLine()) != null)
		{
			// Text from the first '#' on is dropped, and the rest splits on whitespace with empty
			// pieces removed, so "tap  Pause # go" gives tap and Pause; blank and comment-only
			// lines are skipped.
			string[] words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "quit") break;
			Execute(words);
		}
		// Reached both on quit and at the end of input, so either way the scene gets
		// OnApplicationQuit.
		Player.Send("OnApplicationQuit");
	}

	static GameObject Find(string name)
	{
		// Active objects sort first (false before true), and the stable sort keeps list order
		// among ties, so an active object beats an inactive one of the same name.
		GameObject g = Player.Live().OrderBy(o => !o.active).FirstOrDefault(o => o.name == name);
		if (!g) Console.WriteLine("no object " + name);
		return g;
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Seconds become a rounded frame count: if Time.step were 0.02, 1.01 seconds gives 50.5, which
	/// rounds to 50 frames; zero or negative runs none.
	/// </summary>
	static void Frames(float seconds) { for (int i = (int)Math.Round(seconds / Time.step); i > 0; i--) Player.Frame(); }

	static void Tap(string name, float slideTo = float.NaN)
	{
		GameObject g = Find(name);
		AutoSpriteControlBase control = g ? g.GetComponent<AutoSpriteControlBase>() : null;
		if (control == null) return;
		// Only a slider takes the value, set before Tap; a plain tap leaves it NaN.
		if (control is UISlider) ((UISlider)control).next = slideTo;
		if (!control.Tap()) Console.WriteLine(name + " does not respond");
	}

	static void Execute(string[] w)
	{
		GameObject g;
		switch (w[0])
		{
			case "tap": Tap(w[1]); Player.Frame(); break;
			case "slide": Tap(w[1], Number(w[2])); Player.Frame(); break;
			case "hold":
				g = Find(w[1]);
				// The object is found once; each frame of the hold taps it again before the update
				// while it stays active, and the hook is cleared afterwards.
				Player.beforeUpdate = () => { if (g && g.active) g.GetComponent<AutoSpriteControlBase>().Tap(); };
				Frames(Number(w[2]));
				Player.beforeUpdate = null;
				break;
			case "key":
				// Key names must be KeyCode members; the keys stay pressed for one frame, then a
				// second frame runs with them released.
				Input.Press(w.Skip(1).Select(k => (KeyCode)Enum.Parse(typeof(KeyCode), k)));
				Player.Frame();
				Input.Release();
				Player.Frame();
				break;
			// No frame runs here; the tilt stays set for later frames.
			case "tilt": Input.acceleration = new Vector3(Number(w[1]), 0, 0); break;
			case "click":
				if (g = Find(w[1])) Input.Click(Camera.main.WorldToScreenPoint(g.transform.position));
				Player.Frame();
				break;
			case "hover": case "leave":
				if (g = Find(w[1])) g.SendMessage(w[0] == "hover" ? "OnMouseEnter" : "OnMouseExit");
				Player.Frame();
				break;
			case "hit":
				// Fakes a trigger contact both ways between the named object and the object named
				// Body, only while the named object's collider is enabled.
				GameObject body = GameObject.Find("Body");
				if ((g = Find(w[1])) && body && g.collider && g.collider.enabled)
				{
					g.SendMessage("OnTriggerEnter", body.collider);
					body.SendMessage("OnTriggerEnter", g.collider);
				}
				Player.Frame();
				break;
			case "wait": Frames(Number(w[1])); break;
			case "background": Player.Send("OnApplicationPause"); Player.Frame(); break;
			case "show": if (w.Length > 1) ShowObject(w[1]); else Show(); break;
			default: Console.WriteLine("unknown command " + w[0]); break;
		}
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (GameObject g in Player.Live().Where(o => o.active))
		{
			SpriteText text = g.GetComponent<SpriteText>();
			if (text != null) Console.WriteLine("text " + g.name + " \"" + text.text + "\"");
			AutoSpriteControlBase control = g.GetComponent<AutoSpriteControlBase>();
			if (control != null)
				Console.WriteLine("control " + g.name + (control.enabled && control.controlIsEnabled ? " enabled" : " disabled")
					+ (control is UIStateToggleBtn ? " " + ((UIStateToggleBtn)control).StateName : "")
					+ (control is UISlider ? " value " + ((UISlider)control).Value.ToString("0.00", CultureInfo.InvariantCulture) : ""));
			UIProgressBar bar = g.GetComponent<UIProgressBar>();
			if (bar != null) Console.WriteLine("bar " + g.name + " " + bar.Value.ToString("0.00", CultureInfo.InvariantCulture));
		}
	}

	static void ShowObject(string name)
	{
		GameObject g = Find(name);
		if (!g) return;
		Transform t = g.transform;
		Renderer r = g.renderer;
		SpriteText text = g.GetComponent<SpriteText>();
		Console.WriteLine(name + (g.active ? " active" : " inactive") + " position " + t.position + " rotation " + t.eulerAngles + " scale " + t.localScale
			+ (r != null ? " renderer " + (r.enabled ? "on" : "off") + " material " + r.material.name + " alpha " + r.material.color.a.ToString("0.00", CultureInfo.InvariantCulture) : "")
			+ (text != null ? " text \"" + text.text + "\"" : "") + (g.audio != null ? " audio " + (g.audio.isPlaying ? "playing" : "stopped") : ""));
	}
}
