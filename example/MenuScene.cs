// The menu scene, newMenuMain: the title at x = 0, car selection at x = 100 (the camera flies path
// "1" between them) and level selection on the screen that the camera turns to from there.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds the menu; the camera and screen objects made here are shared by the camera path,
	/// UIPlus and the button script.
	/// </summary>
	static void Menu()
	{
		// Its Awake reads the saved data that the others' Awake use.
		Make("Database").AddComponent<MainMenuUIDatabaseScript>();
		Make("MainGUI").AddComponent<MainGUIScript>();
		Make("GameCenter").AddComponent<GameCenterMainMenu>();
		// The music source's clip is named MenuMusic after its object, and GUIMusicScript plays it
		// on that same object.
		Sound(Make("MenuMusic")).gameObject.AddComponent<GUIMusicScript>();
		// Path 1 starts at the camera's own position (0, 0, -10) and ends level with the cars at x
		// 100, dipping back to z -15 midway.
		Path("1", new Vector3(0, 0, -10), new Vector3(50, 5, -15), new Vector3(100, 0, -10));
		// A square loop at y -5; the RC car starts on its first node and its tween takes 8
		// seconds.
		Path("RC Car Path", new Vector3(-20, -5, 10), new Vector3(20, -5, 10), new Vector3(20, -5, 30), new Vector3(-20, -5, 30));
		GameObject rcCar = Make("RCCar", null, -20, -5, 10);
		iTweenEvent rcPath = rcCar.AddComponent<iTweenEvent>();
		rcPath.time = 8;
		rcCar.AddComponent<MenuMainScript>().iTweenEvevtScript = rcPath;

		GameObject camera = Make("MainCamera", null, 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		GameObject selectCarLookAt = Make("SelectCarLookAt", null, 100, 0, 0);
		// The level selection screen stands at x 130, 30 past the cars.
		GameObject screen = Make("Screen", null, 130, 0, -10);
		cameraPathScript cameraPath = camera.AddComponent<cameraPathScript>();
		cameraPath.iTweenEvevtScript = camera.AddComponent<iTweenEvent>();
		cameraPath.iTweenEvevtScript.time = 2;
		cameraPath.screen = screen;
		UIPlusScript plus = Make("UIPlus").AddComponent<UIPlusScript>();
		plus.camera = camera;
		plus.screen = screen;

		GameObject buttons = Make("Buttons");
		ButtonScript script = buttons.AddComponent<ButtonScript>();
		script.camera = camera;
		script.screen = screen;
		script.menu_perss = Sound(buttons);
		// Index 0 is the sound-off material, index 1 sound-on.
		script.audio = new[] { Blank("soundOff"), Blank("soundOn") };

		// The title.
		GameObject title = Make("Title", null, 0, 3);
		title.AddComponent<TitleMoveScript>();
		wordRotate letters = title.AddComponent<wordRotate>();
		// Five letters under the title at x -2 to 2 (i - 3), handed to wordRotate and to the
		// camera path.
		letters.word = Enumerable.Range(1, 5).Select(i => Make("Letter" + i, title.transform, i - 3, 0).transform).ToArray();
		cameraPath.wordR = letters;
		Show(Make("TitleMenu", null, 0, -1, 1), "titleMenu").gameObject.AddComponent<MainMenuAlpha>();
		Show(Make("TitleBackground", null, 0, 0, 2), "titleBackground").gameObject.AddComponent<MainMenuFadeScript>();
		// Button positions from here on are world positions, as their parent is null.
		UIButton start = Control<UIButton>("clickStartButton", script, null, 0, -1);
		start.gameObject.AddComponent<buttonShakeScript>();
		script.startButton = start.gameObject;
		script.uiButton = start;
		script.audioButton = Control<UIButton>("clickAudioStopButton", script, null, 3, -2).transform;
		Control<UIButton>("LineAGame", script, null, -3, -2);

		// Car selection: five turning cars; cars 1..4 carry their colour grids.
		Transform[] grids = new Transform[4];
		GameObject[] cars = new GameObject[5];
		for (int car = 0; car < 5; car++)
		{
			cars[car] = Make("Car" + (car + 1), null, 100, 0, 0);
			Show(cars[car], "car" + (car + 1));
			cars[car].AddComponent<Rotate>().carNum = car;
			if (car == 0) continue;
			grids[car - 1] = Make("Grid" + car, cars[car].transform).transform;
			for (int block = 0; block < 6; block++)
			{
				GameObject b = Make("Block" + car + "_" + (block + 1), grids[car - 1]);
				b.layer = 12;
				// Colour (car + block) % 6 + 1 puts each of the six colours once in every grid,
				// shifted by the car: car index 1 gives 2, 3, 4, 5, 6, 1.
				Show(b, "colour" + ((car + block) % 6 + 1));
				b.AddComponent<ColorBoxColliderScript>().colorNum = (car + block) % 6 + 1;
			}
		}
		GameObject gridBox = Make("ColorGrids");
		NewColorBoxMainScript colorBox = gridBox.AddComponent<NewColorBoxMainScript>();
		colorBox.startPosition = Make("GridStart", null, 97, -3, -1);
		colorBox.cube = grids;
		// Six count texts at x 97 to 102 below the grids, one per colour in order.
		SpriteText[] gridTexts = Enumerable.Range(1, 6).Select(i => Text("GridBlocks" + i, "", null, 96 + i, -4)).ToArray();
		colorBox.text1 = gridTexts[0]; colorBox.text2 = gridTexts[1]; colorBox.text3 = gridTexts[2];
		colorBox.text4 = gridTexts[3]; colorBox.text5 = gridTexts[4]; colorBox.text6 = gridTexts[5];
		gridBox.AddComponent<ColorCubeComposeScript>().colorCube = colorBox;

		UIButton ok = Control<UIButton>("clickOkButtonInCar", script, null, 100, -3);
		SelectCarScript selectCars = Make("SelectCar").AddComponent<SelectCarScript>();
		selectCars.carGameObject = cars;
		selectCars.buttonState = ok.gameObject.AddComponent<buttonStateScript>();
		// The arrow buttons sit either side of the cars at x 96 and 104.
		Control<UIButton>("clickLeftButtonInCar", script, null, 96).gameObject.AddComponent<leftAndRightscaleScript>();
		Control<UIButton>("clickRightButtonInCar", script, null, 104).gameObject.AddComponent<leftAndRightscaleScript>();
		Control<UIButton>("clickBackButtonInCar", script, null, 96, 3);
		Text("Gold", "", null, 103, 3).gameObject.AddComponent<displaygoldScript>();

		// Buying with gold, and with the collected colour blocks (the shaking buy button).
		UIButton unlock = Control<UIButton>("UnlockCarButton", script, null, 102, -3);
		unlockCarScript unlockCar = Make("UnlockCar").AddComponent<unlockCarScript>();
		unlockCar.unlockCarButton = unlock.transform;
		unlockCar.selectCar_Ok = ok;
		unlockCar.unlockButtonScaleScript = unlock.gameObject.AddComponent<UnlockButtonScaleScript>();
		displayNeedToGoldScript price = Make("Price").AddComponent<displayNeedToGoldScript>();
		price.goldPic = Make("GoldPicture", null, 101, 1).transform;
		price.needToGold = Text("NeedToGold", "", null, 102, 1).transform;
		price.lock_car = Show(Make("CarLock", null, 100, 0, -1), "lock").gameObject;
		UIButton buy = Control<UIButton>("BuyCarButton", script, null, 104, -3);
		// The buy button is named BuyCarButton but, like the unlock button, invokes
		// UnlockCarButton.
		buy.methodToInvoke = "UnlockCarButton";
		buy.gameObject.AddComponent<buyButtonShakeScript>();
		buy.gameObject.AddComponent<buyButtonscaleScript>();
		selectCar blocks = Make("SelectCarBlocks").AddComponent<selectCar>();
		blocks.enterSelectCar = true;
		// The collected-block counts mirror the grid counts, above the cars at y 4 instead of -4.
		blocks.colorNums = Enumerable.Range(1, 6).Select(i => Text("CollectedBlocks" + i, "", null, 96 + i, 4)).ToArray();
		blocks.buyButton = buy.gameObject.AddComponent<buttonStateScript>();
		blocks.lockLoop = new[] { Blank("lock1"), Blank("lock2") };
		blocks.lockButton = buy.transform;

		// Level selection.
		levelScript levels = Make("LevelSelect").AddComponent<levelScript>();
		// Level selection stands at z -10; the lock and the lit stars sit one unit further toward
		// -z, at z -11, in front of the picture and the unlit stars.
		levels.picture = Show(Make("LevelPicture", null, 130, 1, -10), "").gameObject;
		// Twelve materials, level1 to level12, one per level.
		levels.levelMaterial = Enumerable.Range(1, 12).Select(i => Blank("level" + i)).ToArray();
		levels.unlockpicture = Show(Make("LevelLock", null, 130, 1, -11), "lock").gameObject;
		levels.starOff = Enumerable.Range(1, 3).Select(i => Make("StarOff" + i, null, 129 + i, 3, -10).transform).ToArray();
		levels.starOn = Enumerable.Range(1, 3).Select(i => Make("StarOn" + i, null, 129 + i, 3, -11).transform).ToArray();
		// Only the 2- and 3-star requirements get texts; one star needs just a pass.
		levels.starScoreRequire = new[] { Text("Star2Require", "", null, 133, 2, -10), Text("Star3Require", "", null, 133, 3, -10) };
		levels.scoreMaxText = Text("BestScore", "", null, 133, 1, -10);
		levels.level = Text("LevelName", "", null, 130, 4, -10);
		levels.levelState = Control<UIButton>("clickOkButtonInLevel", script, null, 130, -3, -10).gameObject.AddComponent<levelStateScript>();
		Control<UIButton>("clickLeftButtonInLevel", script, null, 127, 0, -10);
		Control<UIButton>("clickRightButtonInLevel", script, null, 133, 0, -10);
		Control<UIButton>("clickBackButtonInLevel", script, null, 127, 3, -10);
	}

	/// <summary>
	/// The object is named "Path 1" and so on, while pathName holds the bare name, such as 1.
	/// </summary>
	static void Path(string name, params Vector3[] nodes)
	{
		iTweenPath path = Make("Path " + name).AddComponent<iTweenPath>();
		path.pathName = name;
		path.nodes = new List<Vector3>(nodes);
	}
}
