/*
 * Drives the boot, Transition, title, car-selection and level-selection scenes through Session as
 * a player would, and reads the printed lines. Saved creates a Session whose folder already holds
 * a prefs file, so a test can start from chosen progress. Texts and Line pull values from the
 * printed object lines. Most tests reach car selection through ToCars. Several run twice in one
 * Session to check that a choice is saved. The last two tests also call game classes directly
 * inside the test process.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The boot, Transition and menu scenes, driven through the example as a player would.
public class MenuTests
{
	/// <summary>
	/// Four seconds on the title, then Start and two and a half seconds for the camera to fly to
	/// car selection.
	/// </summary>
	const string ToCars = "wait 4; tap clickStartButton; wait 2.5; ";

	// Saved progress as the game writes it, "key value; key value".
	static Session Saved(string prefs)
	{
		// Each "key value" pair becomes a tab-separated line, so keys and values must contain no
		// spaces. The fixed prefix marks the game as started and opens the first car.
		var session = new Session();
		File.WriteAllText(Path.Combine(session.Folder, "game.prefs"), ("landelia true;landelia_car0 True;" + prefs).Replace(' ', '\t').Replace(';', '\n'));
		return session;
	}

	/// <summary>
	/// Returns the quoted text of every line that starts with the name, in printed order; Multiline
	/// lets ^ match at each line start.
	/// </summary>
	static string[] Texts(string output, string name) { return Regex.Matches(output, "^" + name + " .*text \"(.*)\"", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray(); }

	static string Line(string output, string name) { return output.Split('\n').Last(l => l.StartsWith(name + " ")); }

	[Fact]
	public void BootGoesFromTheLogoThroughTransitionToTheTitleAndStartsAdsOnAndroidOnly()
	{
		// By 0.5 s the Logo scene shows, and by 4 s the title has been entered through Transition.
		// The ad and analytics plug-ins start only with the --android argument.
		string desktop = new Session().Run("wait 0.5; show; wait 3.5; show");
		Assert.Contains("scene Logo", desktop);
		Assert.Contains("Enter Main Menu", desktop);
		Assert.Contains("scene newMenuMain", desktop);
		Assert.DoesNotContain("AdMob", desktop);
		string android = new Session().Run("wait 0.1", "--android");
		Assert.Contains("AdMob init", android);
		Assert.Contains("Flurry onStartSession YOUR_FLURRY_API_KEY", android);
	}

	[Fact]
	public void LoadingRunsItsDotsAndThePreloadBarLoadsTheMenu()
	{
		// A dot is added every half second, and the fourth step goes back to plain "Loading".
		string output = new Session().Run("show Loading; wait 0.5; show Loading; wait 0.5; show Loading; wait 0.5; show Loading; wait 0.5; show Loading", "Transition");
		Assert.Equal(new[] { "Loading", "Loading.", "Loading..", "Loading...", "Loading" }, Texts(output, "Loading"));
		// The Preload scene loads the title menu by itself.
		Assert.Contains("scene newMenuMain", new Session().Run("wait 0.1; show", "Preload"));
	}

	[Fact]
	public void TitleSpinsItsLettersAndStartFliesToCarSelection()
	{
		// The letters spin and come to rest at zero rotation, and the start button changes between
		// two shows. The RC car leaves its start point while the music plays. After Start, the
		// camera sits at (100, 0, -10), the title at y 53 and the title menu is hidden.
		string output = new Session().Run("wait 0.1; show Letter3; show clickStartButton; wait 0.2; show clickStartButton; wait 3; show Letter3; show RCCar; show MenuMusic; "
			+ "tap clickStartButton; wait 2.5; show MainCamera; show Title; show TitleMenu", "newMenuMain");
		Assert.Contains("Enter Main Menu", output);
		Assert.DoesNotContain("rotation (0.0, 0.0, 0.0)", output.Split('\n').First(l => l.StartsWith("Letter3")));
		Assert.Contains("rotation (0.0, 0.0, 0.0)", Line(output, "Letter3"));
		Assert.Equal(2, output.Split('\n').Where(l => l.StartsWith("clickStartButton")).Distinct().Count());
		Assert.DoesNotContain("position (-20.0, -5.0, 10.0)", Line(output, "RCCar"));
		Assert.Contains("audio playing", Line(output, "MenuMusic"));
		Assert.Contains("Start Game", output);
		Assert.Contains("position (100.0, 0.0, -10.0)", Line(output, "MainCamera"));
		Assert.Contains("position (0.0, 53.0, 0.0)", Line(output, "Title"));
		Assert.Contains("renderer off", Line(output, "TitleMenu"));
	}

	[Fact]
	public void SoundTurnsOffAndTheNextStartKeepsIt()
	{
		var session = new Session();
		// The second and third runs share the folder, so the sound state chosen in one run is what
		// the next start shows.
		Assert.Contains("material soundOff", session.Run("tap clickAudioStopButton; show clickAudioStopButton", "newMenuMain"));
		Assert.Contains("material soundOff", session.Run("show clickAudioStopButton", "newMenuMain"));
		Assert.Contains("material soundOn", session.Run("tap clickAudioStopButton; show clickAudioStopButton", "newMenuMain"));
	}

	[Fact]
	public void LinkOpensItsAddress()
	{
		// Tapping the link only prints the OpenURL call with its address.
		Assert.Contains("OpenURL http://www.agame.com/", new Session().Run("tap LineAGame", "newMenuMain"));
	}

	[Fact]
	public void CarSelectionOpensOnTheCurrentCarWrapsAndOnlyAnOpenCarGoesOn()
	{
		// With car 1 also open, selection opens on Car1. Left wraps to Car5, which is locked, so
		// OK does nothing. Two rights reach Car2, whose OK turns the camera 90 degrees to level
		// selection, and two backs return it to (0, 0, -10) with the title menu shown. After a
		// race and Home, selection reopens on Car2, printed as carNum = 1.
		string output = Saved("landelia_car1 True").Run(ToCars + "show Car1; tap clickLeftButtonInCar; show Car5; tap clickOkButtonInCar; tap clickRightButtonInCar; tap clickRightButtonInCar; show Car2; "
			+ "tap clickOkButtonInCar; wait 1.5; show MainCamera; tap clickBackButtonInLevel; tap clickBackButtonInCar; wait 1; show MainCamera; show TitleMenu; "
			+ "tap clickStartButton; wait 2.5; tap clickOkButtonInCar; tap clickOkButtonInLevel; wait 4.5; tap Pause; tap Home; wait 1; tap clickStartButton; wait 2.5; show Car2; tap clickOkButtonInCar");
		Assert.StartsWith("Car1 active", output.Split('\n').First(l => l.StartsWith("Car1")));
		Assert.Contains("Car5 active", output);
		Assert.Contains("Car2 active", output);
		Assert.Contains("clickOkButtonInCar does not respond", output);
		Assert.Contains("MainCamera active position (100.0, 0.0, -10.0) rotation (0.0, 90.0, 0.0)", output);
		Assert.Contains("position (0.0, 0.0, -10.0) rotation (0.0, 0.0, 0.0)", Line(output, "MainCamera"));
		Assert.Contains("renderer on", Line(output, "TitleMenu"));
		Assert.StartsWith("Car2 active", Line(output, "Car2"));
		Assert.Equal("carNum = 1", Line(output, "carNum"));
	}

	[Fact]
	public void GoldBuysACarOnlyWhileItCoversThePrice()
	{
		// With 40 gold, car 2 costs 15 and leaves 25 with its lock gone. Car 3 costs 30, more than
		// 25, so its unlock does nothing. The purchase is still there on the next run.
		Session session = Saved("landelia_goldNum 40");
		string output = session.Run(ToCars + "tap clickRightButtonInCar; show NeedToGold; show CarLock; tap UnlockCarButton; show Gold; show CarLock; "
			+ "tap clickRightButtonInCar; show NeedToGold; tap UnlockCarButton; tap clickLeftButtonInCar; tap clickOkButtonInCar; wait 1.5; show MainCamera");
		Assert.Equal(new[] { "15", "30" }, Texts(output, "NeedToGold"));
		Assert.Contains("CarLock active", output);
		Assert.Contains("CarLock inactive", output);
		Assert.Contains("X 25", output);
		Assert.Contains("UnlockCarButton does not respond", output);
		Assert.Contains("rotation (0.0, 90.0, 0.0)", Line(output, "MainCamera"));
		Assert.Contains("X 25", session.Run(ToCars + "show Gold"));
	}

	[Fact]
	public void ColourBlocksOpenACarByItsNeedsOrByItsFullGrid()
	{
		// Buying car 2 lowers the colour-1 blocks from 16 to 1. Two lefts then reach car 5, whose
		// grid is filled one block at a time: after five blocks OK is still disabled, and the
		// sixth enables it. The next run prints carNum = 4 and True when that car is chosen.
		Session session = Saved("landelia_goldNum 15;block0 16;block1 16;block2 1;block3 1;block4 1;block5 1");
		string output = session.Run(ToCars + "show CollectedBlocks1; tap clickRightButtonInCar; tap BuyCarButton; wait 0.1; show CollectedBlocks1; tap clickLeftButtonInCar; tap clickLeftButtonInCar; "
			+ "click Block4_6; click Block4_5; click Block4_4; click Block4_3; click Block4_2; wait 0.1; show; click Block4_1; wait 0.1; show");
		Assert.Equal(new[] { "16", "1" }, Texts(output, "CollectedBlocks1"));
		Assert.Contains("control clickOkButtonInCar disabled", output);
		Assert.Contains("enabled", Line(output, "control clickOkButtonInCar"));
		Assert.Contains("carNum = 4\nTrue", session.Run(ToCars + "tap clickLeftButtonInCar; tap clickOkButtonInCar"));
		// A later grid with fewer blocks than the first is counted to its own end.
		int[,] counts = ColorBoxColliderScript.carAndCubeNum;
		ColorBoxColliderScript.carAndCubeNum = new int[4, 6];
		var grids = new UnityEngine.Transform[3];
		for (int car = 0; car < 3; car++)
		{
			grids[car] = new UnityEngine.GameObject("Grid").transform;
			// Starting at car % 2 gives grids of 2, 1 and 2 blocks, so the third grid is counted
			// to its own end: two blocks, not the one of the grid before it.
			for (int block = car % 2; block < 2; block++)
			{
				var b = new UnityEngine.GameObject("Block");
				b.transform.parent = grids[car];
				b.AddComponent<ColorBoxColliderScript>().colorNum = 1;
			}
		}
		var box = new UnityEngine.GameObject("ColorGrids") { active = false };
		box.AddComponent<NewColorBoxMainScript>().cube = grids;
		// Awake is sent by hand to the inactive object so the grid counts are built at once.
		box.SendMessage("Awake");
		Assert.Equal(2, ColorBoxColliderScript.carAndCubeNum[2, 0]);
		ColorBoxColliderScript.carAndCubeNum = counts;
	}

	[Fact]
	public void LevelSelectionWrapsShowsEachLevelPlaysOnlyAnOpenOneAndANewStartOpensAtLevel1()
	{
		// levelScore0 is level 1's best: 2400 lights star 2 but not star 3. Left from level 1
		// wraps to the locked level 12 with its picture, where OK does nothing, and right returns
		// to 01. A new start opens at Level 01, and its OK plays Scene1.
		Session session = Saved("levelScore0 2400");
		string output = session.Run(ToCars + "tap clickOkButtonInCar; wait 1.5; show BestScore; show StarOn2; show StarOn3; tap clickLeftButtonInLevel; show LevelName; show LevelLock; show LevelPicture; "
			+ "tap clickOkButtonInLevel; tap clickRightButtonInLevel; show LevelName; tap clickLeftButtonInLevel")
			+ session.Run(ToCars + "tap clickOkButtonInCar; wait 1.2; show LevelName; tap clickOkButtonInLevel; wait 0.1; show");
		Assert.Equal(new[] { "2400" }, Texts(output, "BestScore"));
		Assert.Contains("StarOn2 active", output);
		Assert.Contains("StarOn3 inactive", output);
		Assert.Equal(new[] { "Level : 12", "Level : 01", "Level : 01" }, Texts(output, "LevelName"));
		Assert.Contains("LevelLock active", output);
		Assert.Contains("material level12", output);
		Assert.Contains("clickOkButtonInLevel does not respond", output);
		Assert.Contains("Play Level 1", output);
		Assert.Contains("scene Scene1", output);
	}

	[Fact]
	public void KeyCClearsTheSavedGold()
	{
		Session session = Saved("landelia_goldNum 40");
		// C on the title clears the saved gold, so 40 becomes X 0.
		session.Run("key C", "newMenuMain");
		Assert.Contains("X 0", session.Run(ToCars + "show Gold"));
	}

	[Fact]
	public void ButtonsGrowUnderTheMouseAndTheShownCarTurns()
	{
		// Fifteen samples 0.1 s apart must show more than one distinct state of the buy button.
		// Hovering grows the right arrow to 1.4, and leaving restores it to 1.0. The unlock button
		// stays at 1.0 when hovered, and the shown Car2 changes within a second.
		string output = new Session().Run(ToCars + string.Concat(Enumerable.Repeat("wait 0.1; show BuyCarButton; ", 15)) + "hover clickRightButtonInCar; show clickRightButtonInCar; leave clickRightButtonInCar; show clickRightButtonInCar; "
			+ "tap clickRightButtonInCar; hover UnlockCarButton; show UnlockCarButton; show Car2; wait 1; show Car2");
		Assert.Contains("scale (1.4, 1.4, 1.4)", output.Split('\n').First(l => l.StartsWith("clickRightButtonInCar")));
		Assert.Contains("scale (1.0, 1.0, 1.0)", Line(output, "clickRightButtonInCar"));
		Assert.Contains("scale (1.0, 1.0, 1.0)", Line(output, "UnlockCarButton"));
		Assert.NotEqual(output.Split('\n').First(l => l.StartsWith("Car2")), Line(output, "Car2"));
		Assert.True(output.Split('\n').Where(l => l.StartsWith("BuyCarButton")).Distinct().Count() > 1, output);
	}

	[Fact]
	public void OlderWinAndFailScenesPrintTheirReports()
	{
		// The Win scene prints Win and two zeros, and the Fail scene prints Fail.
		Assert.Contains("Win\n0\n0", new Session().Run("", "Win"));
		Assert.Contains("Fail", new Session().Run("", "Fail"));
		// A level's best outlives the scene's reload.
		MainGUIScript.selectLevel(1);
		MainGUIScript.allScore = 2400;
		new UnityEngine.GameObject("MainGUI").AddComponent<MainGUIScript>().acountScore();
		// A new instance stands in for the scene reload; the best of 2400 stored by acountScore
		// for level 1 must still be read back.
		new UnityEngine.GameObject("MainGUI").AddComponent<MainGUIScript>();
		Assert.Equal(2400, MainGUIScript.getMaxScore());
	}
}
