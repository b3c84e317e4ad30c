// The levels Scene1..Scene12, one builder: the car prefabs, the birth point and a straight road
// along +z (coins, a dead zone under it, two checkpoints, a deadly rock, the finish, fireworks and
// loose objects), the cameras and the in-game UI that GameUIManager drives.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds one level; all twelve level scenes share it and tell themselves apart only by the
	/// loaded scene's name.
	/// </summary>
	static void Level()
	{
		// The loaded level is the selected one (as the menu sets it); the gold database as the menu left it.
		int level = int.Parse(Application.loadedLevelName.Substring(5)) - 1;
		// For "Scene7" the parse above gives 6; the selection is written only when it differs, so
		// a level loaded directly by name still becomes the selected one.
		if (Controller.GetCurSelectedLevel() != level) Controller.SetCurSelectedLevel(level);
		Make("Database").AddComponent<MainMenuUIDatabaseScript>();

		LevelManager manager = Make("LevelManager").AddComponent<LevelManager>();
		// Five car prefabs with top speeds 25, 30, 35, 40 and 45; each has a child named Body
		// carrying the box collider and CarDeadScript, the name that CheckPoint and the host's hit
		// command look for.
		manager.carsPrefab = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject car = Make("Car" + (i + 1));
			car.AddComponent<Rigidbody>();
			car.AddComponent<Car>().topSpeed = 25 + 5 * i;
			car.AddComponent<Accelerator>();
			GameObject body = Make("Body", car.transform, 0, 0.5f);
			body.AddComponent<BoxCollider>().size = new Vector3(2, 1, 4);
			body.AddComponent<CarDeadScript>();
			Player.MakeAsset(car);
			manager.carsPrefab[i] = car.transform;
		}
		// The road runs along +z from the birth point at the origin: coins at z 20 and 30,
		// checkpoints at 60 and 120, the rock at 90 and the finish at 180.
		manager.birthPoint = Thing("BirthPoint", 0, 0, 0).transform;
		manager.watchFireworkPosition = Thing("WatchFirework", 15, 8, 170).transform;
		manager.bgSounds = new[] { new AudioClip { name = "LevelMusic" } };
		manager.bgSoundVolume = new float[] { 1 };
		manager.countdownSound = new AudioClip { name = "Countdown" };
		manager.goSound = new AudioClip { name = "Go" };
		manager.winSound = new AudioClip { name = "Win" };

		GameObject main = Make("MainCamera", null, 0, 5, -10);
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
		main.AddComponent<SmoothFollow>();
		main.AddComponent<BlurEffect>().enabled = false;

		// The road.
		Thing("Coin1", 0, 1, 20, true).AddComponent<Gold>();
		Thing("Coin2", 0, 1, 30, true).AddComponent<Gold>();
		Thing("SkyCoin", 0, 8, 40, true).AddComponent<Gold>().goldType = Gold.GoldType.Sky;
		Thing("DeadZone", 0, -20, 100, true).AddComponent<DeadZone>();
		// CheckPoint records only an index above the last one recorded, so indices rise along the
		// road: 1 at z 60, then 2 at z 120.
		Thing("CheckPoint1", 0, 0, 60, true).AddComponent<CheckPoint>().index = 1;
		Thing("CheckPoint2", 0, 0, 120, true).AddComponent<CheckPoint>().index = 2;
		// The Dead tag is what makes CarDeadScript fail the level; the finish below needs no
		// script, as CarDeadScript knows it by its name.
		Thing("Rock", 3, 0, 90, true).tag = "Dead";
		Thing("Finish", 0, 0, 180, true);
		Thing("Fireworks", 10, 10, 185).AddComponent<Shooter>();
		Thing("wrongWay", 0, 2, 5).AddComponent<WrongWayScript>();
		Thing("Balloon", -5, 3, 140).AddComponent<Balloon>();
		Thing("Crate", 4, 0, 75, true).AddComponent<CrashedObject>();
		GameObject barrel = Thing("Barrel", -6, 0, 110, true);
		barrel.AddComponent<RigidbodyWithAnim>();
		// The barrel starts drifting 1 unit a second along +x.
		barrel.AddComponent<Rigidbody>().velocity = new Vector3(1, 0, 0);
		Make("Skidmarks").AddComponent<Skidmarks>();

		// The in-game UI.
		GameObject ui = Make("UICamera", null, 1000);
		ui.AddComponent<Camera>().orthographicSize = 160;
		GameUIManager m = ui.AddComponent<GameUIManager>();
		Transform u = ui.transform;
		m.pauseIcon = Control<UIButton>("Pause", m, u).gameObject;
		m.audioToggle = Control<UIStateToggleBtn>("ToggleAudio", m, u);
		m.gold = Make("GoldIcon", u);
		Show(m.gold, "GoldIcon");
		m.score = Text("GoldCount", "0", u).gameObject;
		SpriteText time = Text("Timer", "", u);
		// The timer text also carries the Timer tag, so it can be found by tag as well as by name.
		time.tag = "Timer";
		time.gameObject.AddComponent<Timer>().textTimer = time;
		m.timer = time.gameObject;
		m.textCountdown = Text("Countdown", "", u, 0, 40);
		Make("SpeedProgress", u, 0, -140).AddComponent<UIProgressBar>();
		Text("Speed", "", u, 0, -150);
		m.driveButton = Button("Drive", m, u);
		m.brakeButton = Button("Brake", m, u);
		m.leftDirButton = Button("TurnLeft", m, u);
		m.rightDirButton = Button("TurnRight", m, u);
		// Control C reuses the method names TurnLeft and Brake, so several objects share a name
		// and the host's Find picks the first active one.
		m.leftControlCButton = Button("TurnLeft", m, u);
		m.rightControlCButton = Button("TurnRight", m, u);
		m.brakeControlC1 = Button("Brake", m, u);
		m.brakeControlC2 = Button("Brake", m, u);

		m.pauseMenu = Make("PauseMenu", u);
		Transform p = m.pauseMenu.transform;
		// Each pause button is named after the GameUIManager method it invokes; their objects are
		// not kept in fields.
		foreach (string method in new[] { "Resume", "Retry", "Restart", "Home", "PreControlType", "NextControlType" }) Button(method, m, p);
		m.sensitivity = Control<UISlider>("AdjustSensitivity", m, p);
		m.controlTypeText = Text("ControlType", "", p);
		m.sensitivityText = Text("SensitivityName", "", p);
		m.controlTypePic = new[] { Picture("ControlAPic", p), Picture("ControlBPic", p), Picture("ControlCPic", p) };
		m.tiltPic = new[] { Picture("TiltPic", p) };

		// The results: the menu, then time, gold, total and the stars in turn.
		m.passMenu = Make("PassMenu", u);
		foreach (string method in new[] { "Next", "Retry", "Home" }) Button(method, m, m.passMenu.transform);
		m.passSubMenu = Make("PassSubMenu", u);
		Transform s = m.passSubMenu.transform;
		// Each panel gets a one-second Animation ending in its own ShowUp event name.
		m.settlementTime = Settlement("SettlementTime", "SettleTimeShowUp", s);
		m.textTime = Text("TextTime", "", m.settlementTime.transform);
		m.textTimeScore = Text("TextTimeScore", "", m.settlementTime.transform);
		m.settlementGold = Settlement("SettlementGold", "SettleGoldShowUp", s);
		m.textGoldNum = Text("TextGoldNum", "", m.settlementGold.transform);
		m.textGoldScore = Text("TextGoldScore", "", m.settlementGold.transform);
		m.settlementScore = Settlement("SettlementScore", "SettleScoreShowUp", s);
		m.textTotalScore = Text("TextTotalScore", "", m.settlementScore.transform);
		m.starContents = new[] { Picture("Star1", s), Picture("Star2", s), Picture("Star3", s) };
		// Hidden until shown, as GameUIManager.Init leaves them.
		foreach (GameObject g in new[] { m.pauseMenu, m.passMenu, m.passSubMenu, m.audioToggle.gameObject }) g.SetActiveRecursively(false);
	}

	// A shown object of the road; a trigger has a box collider (a coin its sound too).
	static GameObject Thing(string name, float x, float y, float z, bool trigger = false)
	{
		GameObject g = Make(name, null, x, y, z);
		Show(g, name);
		// A trigger box is 10 wide, 4 high and 2 deep, so it spans the road crosswise and is
		// crossed quickly along z.
		if (trigger) g.AddComponent<BoxCollider>().size = new Vector3(10, 4, 2);
		// Matches Coin1, Coin2 and SkyCoin alike; the sound's clip is named after the coin.
		if (name.Contains("Coin")) Sound(g);
		return g;
	}

	static GameObject Button(string method, MonoBehaviour script, Transform parent) { return Control<UIButton>(method, script, parent).gameObject; }

	static GameObject Picture(string name, Transform parent)
	{
		GameObject g = Make(name, parent);
		Show(g, name);
		return g;
	}

	static GameObject Settlement(string name, string endEvent, Transform parent)
	{
		GameObject g = Make(name, parent);
		Animation a = g.AddComponent<Animation>();
		a.length = 1;
		a.endEvent = endEvent;
		return g;
	}
}
