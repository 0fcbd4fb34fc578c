/*
 * Every getter passes its default to PlayerPrefs instead of storing it, so a fresh install reads
 * the defaults with no key present, and only the setters write. Per-level and per-vehicle values
 * append the index to a fixed prefix, which gives each level or vehicle its own key. The lock
 * setters store only 1, so nothing here locks a level or vehicle again.
 */
using UnityEngine;

/// <summary>
/// The player's saved data, one PlayerPrefs key per value. Counters default to 0, the music volume
/// to 1. A level or vehicle lock reads nonzero once unlocked; vehicle 0 is owned from the start.
/// </summary>
public static class GameData {

	public static int GetTotalCoins(){ return PlayerPrefs.GetInt("TotalCoins", 0); }
	public static void SetTotalCoins(int value){ PlayerPrefs.SetInt("TotalCoins", value); }

	public static int GetTotalDiamonds(){ return PlayerPrefs.GetInt("TotalDiamonds", 0); }
	public static void SetTotalDiamonds(int value){ PlayerPrefs.SetInt("TotalDiamonds", value); }

	public static int GetOverallCoins(){ return PlayerPrefs.GetInt("OverallCoins", 0); }
	public static void SetOverallCoins(int value){ PlayerPrefs.SetInt("OverallCoins", value); }

	public static int GetOverallDiamonds(){ return PlayerPrefs.GetInt("OverallDiamonds", 0); }
	public static void SetOverallDiamonds(int value){ PlayerPrefs.SetInt("OverallDiamonds", value); }

	public static int GetOverallSkulls(){ return PlayerPrefs.GetInt("OverallSkulls", 0); }
	public static void SetOverallSkulls(int value){ PlayerPrefs.SetInt("OverallSkulls", value); }

	public static int GetMissionAttempts(){ return PlayerPrefs.GetInt("MissionAttempts", 0); }
	public static void SetMissionAttempts(int value){ PlayerPrefs.SetInt("MissionAttempts", value); }

	public static int GetMissionFinishes(){ return PlayerPrefs.GetInt("MissionFinishes", 0); }
	public static void SetMissionFinishes(int value){ PlayerPrefs.SetInt("MissionFinishes", value); }

	public static int GetMissionFails(){ return PlayerPrefs.GetInt("MissionFails", 0); }
	public static void SetMissionFails(int value){ PlayerPrefs.SetInt("MissionFails", value); }

	public static int GetRateTime(){ return PlayerPrefs.GetInt("RateTime", 0); }
	public static void SetRateTime(int value){ PlayerPrefs.SetInt("RateTime", value); }

	/// <summary>
	/// UnlockedLevels is stored on its own; nothing here ties it to the per-level LevelLock keys.
	/// </summary>
	public static int GetUnlockedLevels(){ return PlayerPrefs.GetInt("UnlockedLevels", 0); }
	public static void SetUnlockedLevels(int value){ PlayerPrefs.SetInt("UnlockedLevels", value); }

	public static int GetOwnedVehicles(){ return PlayerPrefs.GetInt("OwnedVehicles", 0); }
	public static void SetOwnedVehicles(int value){ PlayerPrefs.SetInt("OwnedVehicles", value); }

	public static int GetCurrentLevel(){ return PlayerPrefs.GetInt("CurrentLevel", 0); }
	public static void SetCurrentLevel(int value){ PlayerPrefs.SetInt("CurrentLevel", value); }

	/// <summary>
	/// Levels and vehicles are stored as plain indices with no range check, so any int is kept.
	/// </summary>
	public static int GetCurrentVehicle(){ return PlayerPrefs.GetInt("CurrentVehicle", 0); }
	public static void SetCurrentVehicle(int value){ PlayerPrefs.SetInt("CurrentVehicle", value); }

	public static int GetTutorialLevelPlayed(){ return PlayerPrefs.GetInt("TutorialLevelPlayed", 0); }
	public static void SetTutorialLevelPlayed(int value){ PlayerPrefs.SetInt("TutorialLevelPlayed", value); }

	public static float GetMusicVolume(){ return PlayerPrefs.GetFloat("MusicVolume", 1f); }
	public static void SetMusicVolume(float value){ PlayerPrefs.SetFloat("MusicVolume", value); }

	public static int GetControleMode(){ return PlayerPrefs.GetInt("ControleMode", 0); }

	/// <summary>
	/// The index is appended with no separator, so level 12 reads the key "LevelLock12". An absent
	/// key gives 0, which means locked.
	/// </summary>
	public static int GetLevelLock(int level){ return PlayerPrefs.GetInt("LevelLock" + level, 0); }
	public static void SetLevelLock(int level){ PlayerPrefs.SetInt("LevelLock" + level, 1); }

	/// <summary>
	/// Vehicle 0 defaults to 1, so it reads as unlocked before anything is saved. A stored value
	/// under PlayerLock0 still overrides that default.
	/// </summary>
	public static int GetPlayerLock(int vehicle){ return PlayerPrefs.GetInt("PlayerLock" + vehicle, vehicle == 0 ? 1 : 0); }
	public static void SetPlayerLock(int vehicle){ PlayerPrefs.SetInt("PlayerLock" + vehicle, 1); }

	public static int GetLevelSkulls(int level){ return PlayerPrefs.GetInt("LevelSkulls" + level, 0); }
	/// <summary>
	/// Any skull count is stored exactly as given; the setter does no clamping.
	/// </summary>
	public static void SetLevelSkulls(int level, int skulls){ PlayerPrefs.SetInt("LevelSkulls" + level, skulls); }
}
