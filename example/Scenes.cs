// The game's scenes, built in code in build order (no scene files, no art: blank materials and
// clips): the logo, the menu, the twelve levels, the Transition and preload scenes, and the older
// Win and Fail scenes.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The order of AddScene calls is the build order; Scene1 to Scene12 share the one Level
	/// builder, which reads its level from the scene's name.
	/// </summary>
	public static void Register()
	{
		Player.AddScene("Logo", Logo);
		Player.AddScene("newMenuMain", Menu);
		for (int i = 1; i <= 12; i++) Player.AddScene("Scene" + i, Level);
		Player.AddScene("Transition", TransitionScene);
		Player.AddScene("Preload", Preload);
		Player.AddScene("Win", () => Make("Win").AddComponent<WinScript>());
		Player.AddScene("Fail", () => Make("Fail").AddComponent<FailScript>());
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent, and world
	/// coordinates when it is null.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static Renderer Show(GameObject g, string material)
	{
		// Each call makes a new blank material, so no two objects share one.
		Renderer r = g.AddComponent<Renderer>();
		r.material = Blank(material);
		return r;
	}

	static Material Blank(string name) { return new Material { name = name }; }

	static SpriteText Text(string name, string text, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		SpriteText t = Make(name, parent, x, y, z).AddComponent<SpriteText>();
		t.text = text;
		return t;
	}

	// A control named after the method that it invokes.
	static T Control<T>(string method, MonoBehaviour script, Transform parent = null, float x = 0, float y = 0, float z = 0) where T : AutoSpriteControlBase, new()
	{
		// The object takes the method's name, which is how the host's commands find a control.
		GameObject g = Make(method, parent, x, y, z);
		Show(g, method);
		T control = g.AddComponent<T>();
		control.scriptWithMethodToInvoke = script;
		control.methodToInvoke = method;
		return control;
	}

	static AudioSource Sound(GameObject g)
	{
		AudioSource source = g.AddComponent<AudioSource>();
		// The clip carries the object's name, such as Coin1 or MenuMusic.
		source.clip = new AudioClip { name = g.name };
		return source;
	}

	static void Logo()
	{
		nameBackgroundScript name = Make("Name", null, 0, -100).AddComponent<nameBackgroundScript>();
		name.end = Make("NameEnd").transform;
		Make("AndroidStart").AddComponent<preLoad_androidScript>();
	}

	static void TransitionScene()
	{
		Text("Loading", "", null, 0, 20).gameObject.AddComponent<Loading>();
		GameObject bar = Make("ProgressBar");
		ProgressBarScript progress = bar.AddComponent<ProgressBarScript>();
		progress.progressBar = bar.transform;
		// No level pictures in this scene: the array is empty.
		progress.selectLevel = new GameObject[0];
		progress.game = bar.AddComponent<UIProgressBar>();
	}

	static void Preload()
	{
		GameObject bar = Make("MenuProgressBar");
		// The script gets the bar on its own object.
		bar.AddComponent<sceneprogressBarScript>().scene0 = bar.AddComponent<UIProgressBar>();
	}
}
