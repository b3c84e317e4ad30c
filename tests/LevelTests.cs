/*
 * Plays a level in the example process through Session and checks the text it prints. Hits, taps,
 * holds, keys and waits drive the game. A plain "show" dumps a whole scene starting with "scene ",
 * and "show Name" prints one object's line. Show picks the n-th dump by splitting on "scene ",
 * skipping the text before the first one. Line and Car take the last line for an object, so they
 * read its final state. Play starts a fresh process and folder each time. Tests that need a second
 * start reuse one Session, so saved settings carry over.
 */
using System.Linq;
using Xunit;

// A level played through the example (jobs 10 to 17, 20), read from what it shows and logs.
public class LevelTests
{
	/// <summary>
	/// Three seconds of countdown, one of "Go" and a small margin, so commands after it act on a
	/// running race.
	/// </summary>
	const string Go = "wait 4.2; ";	// past the countdown and the second of "Go"
	const string At0 = "position (0.0, 0.0, 0.0)", At60 = "position (0.0, 0.0, 60.0)";

	static string Play(string commands, string scene = "Scene1") { return new Session().Run(commands, scene); }

	// The n-th plain show; the last show of an object.
	static string Show(string output, int n) { return output.Split("scene ")[n + 1]; }

	static string Line(string output, string name) { return output.Split('\n').Last(l => l.StartsWith(name + " ")); }
	static string Car(string output) { return Line(output, "Car1(Clone)"); }

	[Fact]
	public void StartCountsDownWithThePauseButtonOffUntilGo()
	{
		// At 0.2 s the countdown shows 3 and Pause is disabled. At 3.2 s "Go" shows and Pause is
		// on. At 4.2 s the timer has passed one second. With no input, the car is still at the
		// origin.
		string o = Play("wait 0.2; show; wait 3; show; wait 1; show; show Car1(Clone)");
		Assert.Contains("control Pause disabled\ntext GoldCount \"0\"\ntext Timer \"0:00.0\"\ntext Countdown \"3\"", Show(o, 0));
		Assert.Contains("control Pause enabled", Show(o, 1));
		Assert.Contains("text Countdown \"Go\"", Show(o, 1));
		Assert.Contains("text Timer \"0:01.", Show(o, 2));
		Assert.Contains(At0, Car(o));
	}

	[Fact]
	public void EachControlTypeDrivesAndIsKeptForTheNextStart()
	{
		Session s = new Session();
		// NextControlType first gives a tilt scheme with no TurnLeft control, in which tilt -1
		// turns the car back from 90 degrees to 0. The second switch gives a scheme showing
		// TurnRight and Brake, where the car keeps moving. The final Run is a new start in the
		// same folder and opens with that same scheme.
		string o = s.Run(Go + "hold Drive 2; show; hold TurnRight 1; show Car1(Clone); hold Brake 1; show Speed; "
			+ "tap Pause; tap NextControlType; tap Resume; tilt -1; wait 1; show; show Car1(Clone); "
			+ "tilt 0; tap Pause; tap NextControlType; tap Resume; wait 1; show", "Scene1");
		// After two seconds holding Drive, the speed reads 72 km/h and the speed bar 0.80.
		Assert.Contains("bar SpeedProgress 0.80\ntext Speed \"72km/h\"", Show(o, 0));
		Assert.Contains("rotation (0.0, 90.0, 0.0)", o);
		Assert.Contains("\"0km/h\"", Line(o, "Speed"));
		Assert.DoesNotContain("control TurnLeft", Show(o, 1));
		Assert.Contains("rotation (0.0, 0.0, 0.0)", Car(o));
		Assert.Contains("control TurnRight enabled\ncontrol Brake enabled", Show(o, 2));
		Assert.DoesNotContain("text Speed \"0km/h\"", Show(o, 2));
		Assert.Contains("control TurnRight enabled\ncontrol Brake enabled", s.Run("wait 0.2; show", "Scene1"));
	}

	[Fact]
	public void CoinsCountAndFlyOff()
	{
		// Two coins give a gold count of 2. The sky coin also logs progress 10 on the "Sky Jumper"
		// achievement, and a taken coin ends with its renderer off.
		string o = Play(Go + "hit Coin1; hit SkyCoin; wait 1; show; show Coin1");
		Assert.Contains("text GoldCount \"2\"", o);
		Assert.Contains("Achievement-Sky Jumper 10", o);
		Assert.Contains("renderer off", Line(o, "Coin1"));
	}

	[Fact]
	public void FallingBeforeACheckpointStartsOverWithANewCountdown()
	{
		// Without a checkpoint, a fall resets gold to 0, the timer to 0:00.0 and the car to the
		// origin, starts a new countdown, shows the coin again and puts the barrel back at (-6, 0,
		// 110).
		string o = Play(Go + "hold Drive 1; hit Coin1; wait 1; hit DeadZone; show Barrel; wait 0.2; show; show Car1(Clone); show Coin1");
		Assert.Contains("Achievement-Rookie Driver 5", o);
		Assert.Contains("text GoldCount \"0\"\ntext Timer \"0:00.0\"\ntext Countdown \"3\"", Show(o, 0));
		Assert.Contains(At0, Car(o));
		Assert.Contains("renderer on", Line(o, "Coin1"));
		Assert.Contains("position (-6.0, 0.0, 110.0)", Line(o, "Barrel"));
	}

	[Fact]
	public void AfterACheckpointTheCarStartsThereWithItsGoldAndTime()
	{
		// After CheckPoint1 the rebirth keeps 1 gold and the running time (0:02.), places the car
		// at z 60, and shows the wrong-way sign only after two seconds of turning left.
		string o = Play(Go + "hit Coin1; hit CheckPoint1; wait 1; hit Rock; wait 0.2; show; show Car1(Clone); "
			+ "hold Drive 1; show wrongWay; hold TurnLeft 2; show wrongWay");
		Assert.Contains("BirthFromCheckPoint", o);
		Assert.Contains("text GoldCount \"1\"\ntext Timer \"0:02.", Show(o, 0));
		Assert.Contains(At60, Car(o));
		Assert.Matches("wrongWay .* renderer off[^\n]*\nwrongWay .* renderer on", o);
	}

	[Fact]
	public void TheFinishScoresShowsTheResultsInTurnAndKeepsTheBest()
	{
		Session s = new Session();
		// A finish at 0:02.1 with 2 coins gives time score 2980, gold score 10 and total 2990,
		// shown in turn one second apart; stars 2 and 3 then light half a second apart, and Next
		// loads Scene2.
		string o = s.Run(Go + "hit Coin1; hit Coin2; wait 1; hit Finish; show; show Fireworks; wait 1; show; wait 1; show; "
			+ "wait 1; show Star2; wait 0.5; show Star2; show Star3; wait 0.5; show Star3; tap Next; wait 0.1; show", "Scene1");
		Assert.Contains("text TextTime \"0:02.1\"\ntext TextTimeScore \"2980\"", Show(o, 0));
		Assert.DoesNotContain("TextGoldNum", Show(o, 0));
		Assert.Contains("renderer on", Line(o, "Fireworks"));
		Assert.Contains("text TextGoldNum \"2\"\ntext TextGoldScore \"10\"", Show(o, 1));
		Assert.Contains("text TextTotalScore \"2990\"", Show(o, 2));
		Assert.Matches("Star2 inactive[^\n]*\nStar2 active[^\n]*\nStar3 inactive[^\n]*\nStar3 active", o);
		Assert.StartsWith("Scene2", Show(o, 3));
		// The second run, one coin and over a minute, totals 2395 and earns no Sky Racer; Home
		// then shows the saved gold as X 3, the 2 coins of the first run plus 1.
		o = s.Run(Go + "hit Coin1; wait 60; hit Finish; wait 4; show; tap Home; wait 0.1; show", "Scene1");
		Assert.DoesNotContain("Sky Racer", o);
		Assert.Contains("text TextTotalScore \"2395\"", Show(o, 0));
		Assert.Contains("text Gold \"X 3\"", Show(o, 1));
	}

	[Fact]
	public void PastFiveMinutesOnlyTheGoldScores()
	{
		// Time stops counting at 5:00.0 and gives a time score of 0, so one coin alone does not
		// reach the second star.
		string o = Play("wait 305; hit Coin1; hit Finish; wait 4; show; show Star2");
		Assert.Contains("text TextTime \"5:00.0\"\ntext TextTimeScore \"0\"", o);
		Assert.Contains("Star2 inactive", o);
	}

	[Fact]
	public void TheLastLevelsResultsRetryFromTheCheckpointOrGoToLevelSelection()
	{
		// Scene12 is the last level: its results have no Next control, Retry reborn the car at the
		// checkpoint, and the Next tap still shown leads through Transition to level selection at
		// "Level : 12".
		string o = Play(Go + "hit CheckPoint1; hit Finish; wait 4; tap Retry; wait 0.2; show; show Car1(Clone); "
			+ "hit Finish; wait 4; tap Next; show; wait 0.1; show", "Scene12");
		Assert.DoesNotContain("control Next", Show(o, 0));
		Assert.Contains(At60, Car(o));
		Assert.StartsWith("Transition", Show(o, 1));
		Assert.Contains("text LevelName \"Level : 12\"", Show(o, 2));
	}

	[Fact]
	public void PauseStopsTimeAndHoldsTheSettings()
	{
		// Two seconds of pause leave the timer at 0:01. The sound and sensitivity set during one
		// pause show at the next. Retry reborn the car at the checkpoint, Restart goes back to the
		// origin with a new countdown, and Home loads Transition.
		string o = Play(Go + "hit CheckPoint1; tap Pause; wait 2; show; show Timer; tap ToggleAudio; slide AdjustSensitivity 0.8; tap Resume; "
			+ "tap Pause; show; tap Retry; wait 0.2; show Car1(Clone); tap Pause; tap Restart; wait 0.2; show; show Car1(Clone); "
			+ Go + "tap Pause; tap Home; show");
		Assert.Contains("text \"0:01.", Line(o, "Timer"));
		Assert.Contains("control ToggleAudio enabled On", Show(o, 0));
		Assert.Contains("Control A", Show(o, 0));
		Assert.Contains("control ToggleAudio enabled Off", Show(o, 1));
		Assert.Contains("control AdjustSensitivity enabled value 0.80", Show(o, 1));
		Assert.Contains(At60, o);
		Assert.Contains("text Countdown \"3\"", Show(o, 2));
		Assert.Contains(At0, Car(o));
		Assert.StartsWith("Transition", Show(o, 3));
	}

	[Fact]
	public void EscapePausesOnlyAfterTheCountdownThenGoesHome()
	{
		// Escape at one second, during the countdown, shows no Resume. After the countdown it
		// pauses, and a second Escape goes to the title scene.
		string o = Play("wait 1; key Escape; show; wait 4; key Escape; show; key Escape; show");
		Assert.DoesNotContain("Resume", Show(o, 0));
		Assert.Contains("control Resume enabled", Show(o, 1));
		Assert.StartsWith("newMenuMain", Show(o, 2));
	}

	[Fact]
	public void KeyRRestartsAndCtrlGClearsTheSavedData()
	{
		Session s = new Session();
		// R starts over from the origin even after the checkpoint. Left Control with G clears the
		// saved data, so the next start is back on the scheme with a Drive control, despite the
		// two switches made earlier.
		string o = s.Run(Go + "tap Pause; tap NextControlType; tap NextControlType; tap Resume; hit CheckPoint1; wait 1; "
			+ "key R; wait 0.2; show; show Car1(Clone); key LeftControl G", "Scene1");
		Assert.Contains("text Timer \"0:00.0\"\ntext Countdown \"3\"", Show(o, 0));
		Assert.Contains(At0, Car(o));
		Assert.Contains("data cleared", o);
		Assert.Contains("control Drive enabled", s.Run("wait 0.2; show", "Scene1"));
	}

	[Fact]
	public void QuittingOrPausingTheApplicationEndsTheAnalyticsSession()
	{
		// Carriage returns are removed so the checks hold with Windows line ends. Sending the app
		// to the background ends the analytics session before the next scene dump, and quitting
		// ends it once more after OnApplicationQuit.
		string o = Play(Go + "background; show").Replace("\r", "");
		Assert.Contains("Flurry onEndSession\nscene Scene1", o);
		Assert.EndsWith("OnApplicationQuit\nFlurry onEndSession\n", o);
	}
}
