/*
 * Checks the saved rules that Controller keeps in PlayerPrefs: stars from level targets, level
 * unlocking, best scores, achievements, colour-block counts and car unlocking through a filled
 * block grid. xUnit builds a new instance for each test, so every test starts on its own empty
 * temporary prefs file and removes it afterwards. Because PlayerPrefs.path and several grid fields
 * are static, tests that change the grid put the old values back before they end.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The saved rules of Controller, each test on a fresh PlayerPrefs file.
public class ControllerTests : IDisposable
{
	public ControllerTests()
	{
		// Pointing PlayerPrefs at a new temporary file and then clearing it means no saved value
		// from another test or run can leak into this one.
		PlayerPrefs.path = Path.GetTempFileName();
		PlayerPrefs.DeleteAll();
	}

	public void Dispose()
	{
		File.Delete(PlayerPrefs.path);
	}

	[Fact]
	public void StarsFollowTheLevelTargets()
	{
		// The targets are read from levelScript rather than written out, so the test holds
		// whatever level 3 requires; -1 is below any target and gives 0 stars, and one point short
		// of the two-star target gives 1.
		int two = levelScript.star2Require[3], three = levelScript.star3Require[3];
		Assert.Equal(0, Controller.GetLevelStar(3, -1));
		Assert.Equal(1, Controller.GetLevelStar(3, two - 1));
		Assert.Equal(2, Controller.GetLevelStar(3, two));
		Assert.Equal(3, Controller.GetLevelStar(3, three));
	}

	[Fact]
	public void OnlyTheLevelAfterTheSelectedOneOpens()
	{
		// Level 0 starts open; selecting level 4 and unlocking opens only index 5. Selecting the
		// last level then unlocks nothing, so the array is unchanged.
		int[] expected = { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0 };
		Controller.SetCurSelectedLevel(4);
		Controller.UnLockLevel();
		Assert.Equal(expected, Controller.GetLevelLockState());
		Controller.SetCurSelectedLevel(Controller.levelNum - 1);
		Controller.UnLockLevel();
		Assert.Equal(expected, Controller.GetLevelLockState());
	}

	[Fact]
	public void AWorseScoreKeepsTheBest()
	{
		Controller.SetCurSelectedLevel(2);
		// 1000 arrives after 2400 and is lower, so the stored best stays 2400.
		Controller.SetLevelScore(2400);
		Controller.SetLevelScore(1000);
		Assert.Equal(2400, Controller.GetLevelScore(2));
	}

	[Fact]
	public void AnAchievementCompletesAt100()
	{
		// Progress 99 leaves achievement 3 open and 100 completes it, so 100 is the threshold.
		Controller.CompleteAchievement(3, 99);
		Assert.False(Controller.IsAchievementComplete(3));
		Controller.CompleteAchievement(3, 100);
		Assert.True(Controller.IsAchievementComplete(3));
	}

	[Fact]
	public void UsingBlocksLowersTheCount()
	{
		// The count is written straight under the key "block2" so that UseBlock(2, 3) reads it,
		// and 5 - 3 leaves 2.
		PlayerPrefs.SetInt("block2", 5);
		Controller.UseBlock(2, 3);
		Assert.Equal(2, Controller.GetCollectedBlock()[2]);
	}

	[Fact]
	public void AFullGridOpensTheCar()
	{
		// The component is added in code, so Awake is sent by hand to prepare the database before
		// getCarUnlockStatus is read.
		new GameObject("Database").AddComponent<MainMenuUIDatabaseScript>().SendMessage("Awake");
		// The shared grid is saved here and restored after the asserts, because other tests read
		// the same static field.
		int[,] grids = ColorBoxColliderScript.carAndCubeNum;
		ColorBoxColliderScript.carAndCubeNum = new int[4, 6];
		// Only cell [1, 0] is non-zero, set to 2. With carNum 2, the two blocks placed below (cube
		// 1, then cube 2) fill it, and the saved count under block0 falls from 2 to 0.
		ColorBoxColliderScript.carAndCubeNum[1, 0] = 2;
		ColorBoxColliderScript.carNum = 2;
		PlayerPrefs.SetInt("block0", 2);
		for (int cube = 1; cube <= 2; cube++)
		{
			Assert.Equal(0, Controller.GetCarLockState(2));
			ColorBoxColliderScript block = new GameObject("Block").AddComponent<ColorBoxColliderScript>();
			block.colorNum = 1;
			block.cubeNum = cube;
			// Setting judge and sending Update by hand makes each block run its placement step
			// once, as if it had been dropped into the grid.
			block.judge = true;
			block.SendMessage("Update");
		}
		Assert.Equal(1, Controller.GetCarLockState(2));
		Assert.True(MainMenuUIDatabaseScript.getCarUnlockStatus(2));
		Assert.Equal(0, Controller.GetCollectedBlock()[0]);
		ColorBoxColliderScript.carAndCubeNum = grids;
		ColorBoxColliderScript.carNum = 0;
	}

	[Fact]
	public void BuildIndexTwoIsScene1()
	{
		// Build index 2 must name Scene1 as the scene the progress bar loads next.
		Transition.SetNextScene(2);
		Assert.Equal("Scene1", ProgressBarScript.scene);
	}
}
