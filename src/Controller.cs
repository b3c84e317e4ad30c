using UnityEngine;

// The saved progress and settings; read from PlayerPrefs each time, so DeleteAll takes effect.
// The selected level and car are this run's choices, not saved.
public static class Controller {

	public const int levelNum = 12;
	static int curSelectedLevel = -1;
	static int curSelectedCar = 0;

	public static int GetCurSelectedLevel(){ return curSelectedLevel; }
	public static void SetCurSelectedLevel(int level){ curSelectedLevel = level; }
	public static int GetCurSelectedCar(){ return curSelectedCar; }
	public static void SetCurSelectedCar(int car){ curSelectedCar = car; }

	public static float GetButtonSensitivity(){ return PlayerPrefs.GetFloat("buttonSensitivity", 0.5f); }
	public static void AdjustButtonSensitivity(float value){ PlayerPrefs.SetFloat("buttonSensitivity", value); }
	public static float GetTiltSensitivity(){ return PlayerPrefs.GetFloat("tiltSensitivity", 0.5f); }
	public static void AdjustTiltSensitivity(float value){ PlayerPrefs.SetFloat("tiltSensitivity", value); }
	public static int GetControlType(){ return PlayerPrefs.GetInt("controlType", (int)ControlType.A); }
	public static void SetControlType(int type){ PlayerPrefs.SetInt("controlType", type); }

	// 1 = open; the first level is always open.
	public static int[] GetLevelLockState(){
		int[] state = new int[levelNum];
		for(int i = 0; i < levelNum; i++)
			state[i] = i == 0 ? 1 : PlayerPrefs.GetInt("levelLock" + i);
		return state;
	}

	// Opens the level after the selected one.
	public static void UnLockLevel(){
		int next = GetCurSelectedLevel() + 1;
		if(next < levelNum)
			PlayerPrefs.SetInt("levelLock" + next, 1);
	}

	// Best score, or -1 before the level is passed.
	public static int GetLevelScore(int level){ return PlayerPrefs.GetInt("levelScore" + level, -1); }

	public static int[] GetLevelScore(){
		int[] scores = new int[levelNum];
		for(int i = 0; i < levelNum; i++)
			scores[i] = GetLevelScore(i);
		return scores;
	}

	// Keeps the best score of the selected level.
	public static void SetLevelScore(int score){
		int level = GetCurSelectedLevel();
		if(score > GetLevelScore(level))
			PlayerPrefs.SetInt("levelScore" + level, score);
	}

	public static int GetLevelStar(int level, int score){
		if(score < 0)
			return 0;
		if(score >= levelScript.star3Require[level])
			return 3;
		return score >= levelScript.star2Require[level] ? 2 : 1;
	}

	public static int GetLevelStar(){
		int level = GetCurSelectedLevel();
		return GetLevelStar(level, GetLevelScore(level));
	}

	public static bool IsAchievementComplete(int id){ return PlayerPrefs.GetInt("achievement" + id) >= 100; }

	public static void CompleteAchievement(int id, int percent){
		if(percent > PlayerPrefs.GetInt("achievement" + id))
			PlayerPrefs.SetInt("achievement" + id, percent);
	}

	// Collected colour blocks, one count a colour ("block0".."block5").
	public static int[] GetCollectedBlock(){
		int[] blocks = new int[6];
		for(int i = 0; i < blocks.Length; i++)
			blocks[i] = PlayerPrefs.GetInt("block" + i);
		return blocks;
	}

	public static void UseBlock(int color, int count){
		PlayerPrefs.SetInt("block" + color, PlayerPrefs.GetInt("block" + color) - count);
	}

	// 1 = opened; the key SelectCarScript and selectCar keep too.
	public static int GetCarLockState(int car){ return PlayerPrefs.GetInt("c" + car); }
	public static void SetCarLockState(int car, int state){ PlayerPrefs.SetInt("c" + car, state); }

	// 1 = the block is placed in the car's colour grid (cars 1..4).
	public static int GetCarLockedBlockState(int car, int block){ return PlayerPrefs.GetInt("carBlock" + car + "_" + block); }
	public static void SetCarLockedBlockState(int car, int block, int state){ PlayerPrefs.SetInt("carBlock" + car + "_" + block, state); }
}
