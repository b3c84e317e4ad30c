/*
 * Counts two achievement events in PlayerPrefs: each EarnCoinInSky or DropFromRoad call adds one
 * to its key, and each getter reads the total, 0 before the first.
 */
using UnityEngine;

// Saved counters for the achievements.
public static class Data {

	public static void EarnCoinInSky(){ Add("coinInSky"); }
	public static int GetEarnedCoin(){ return PlayerPrefs.GetInt("coinInSky"); }
	public static void DropFromRoad(){ Add("dropFromRoad"); }
	public static int GetDropFromRoad(){ return PlayerPrefs.GetInt("dropFromRoad"); }

	static void Add(string key){
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + 1);
	}
}
