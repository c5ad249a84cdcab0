/*
 * Stores game settings and progress values in Unity's PlayerPrefs, each under its own fixed key,
 * with a static load/save pair per value. Nothing is cached: every load reads PlayerPrefs directly
 * and every save overwrites the key, so the next load of that key sees the saved value. A key that
 * was never set reads as 0 for ints and as an empty string for strings.
 */
using UnityEngine;

public class MyPlayerPrefsManager {

	/// <summary>
	/// Returns an empty string until a value has been saved under this key.
	/// </summary>
	public static string loadLastVideoDateTime () {
		return PlayerPrefs.GetString ("lastVideoDateTime");
	}
	public static void saveLastVideoDateTime (string value) {
		PlayerPrefs.SetString ("lastVideoDateTime", value);
	}

	/// <summary>
	/// Returns 0 before the first save, because GetInt falls back to 0 for a missing key.
	/// </summary>
	public static int loadVideoPlayTimes () {
		return PlayerPrefs.GetInt ("videoPlayTimes");
	}
	public static void saveVideoPlayTimes (int value) {
		PlayerPrefs.SetInt ("videoPlayTimes", value);
	}

	public static int loadZeroIfFirstTime () {
		return PlayerPrefs.GetInt ("zeroIfFirstTime");
	}
	public static void saveZeroIfFirstTime (int value) {
		PlayerPrefs.SetInt ("zeroIfFirstTime", value);
	}

	public static string loadBundleVersion () {
		return PlayerPrefs.GetString ("bundleVersion");
	}
	public static void saveBundleVersion (string value) {
		PlayerPrefs.SetString ("bundleVersion", value);
	}

	public static string loadLastFreeCoinDateTime () {
		return PlayerPrefs.GetString ("lastFreeCoinDateTime");
	}
	public static void saveLastFreeCoinDateTime (string value) {
		PlayerPrefs.SetString ("lastFreeCoinDateTime", value);
	}

	public static int loadCoin () {
		return PlayerPrefs.GetInt ("coin");
	}
	public static void saveCoin (int value) {
		PlayerPrefs.SetInt ("coin", value);
	}

	/// <summary>
	/// A missing key reads as 0 and is turned into 1, so play starts at category 1. A saved 0 also
	/// reads back as 1.
	/// </summary>
	public static int loadCategoryToPlay () {
		int toReturn = PlayerPrefs.GetInt ("categoryToPlay");
		if (toReturn == 0)
			return 1;
		return toReturn;
	}
	/// <summary>
	/// Whatever is stored here is read back through loadCategoryToPlay, which maps 0 to 1.
	/// </summary>
	public static void saveCategoryToPlay (int value) {
		PlayerPrefs.SetInt ("categoryToPlay", value);
	}

	/// <summary>
	/// Uses the same 0-to-1 mapping as the category, so the first stage is 1.
	/// </summary>
	public static int loadStageToPlay () {
		int toReturn = PlayerPrefs.GetInt ("stageToPlay");
		if (toReturn == 0)
			return 1;
		return toReturn;
	}
	public static void saveStageToPlay (int value) {
		PlayerPrefs.SetInt ("stageToPlay", value);
	}

	/// <summary>
	/// Uses the same mapping, so a level of 0 can never be loaded back.
	/// </summary>
	public static int loadLevelToPlay () {
		int toReturn = PlayerPrefs.GetInt ("levelToPlay");
		if (toReturn == 0)
			return 1;
		return toReturn;
	}
	public static void saveLevelToPlay (int value) {
		PlayerPrefs.SetInt ("levelToPlay", value);
	}

	public static string loadLanguage () {
		return PlayerPrefs.GetString ("userLanguage");
	}
	public static void saveLanguage (string value) {
		PlayerPrefs.SetString ("userLanguage", value);
	}

	public static int loadShowHintSetting () {
		return PlayerPrefs.GetInt ("showHint");
	}
	public static void saveShowHintSetting (int value) {
		PlayerPrefs.SetInt ("showHint", value);
	}

	public static int loadSoundVolume () {
		return PlayerPrefs.GetInt ("soundVolume");
	}
	public static void saveSoundVolume (int value) {
		PlayerPrefs.SetInt ("soundVolume", value);
	}

	/// <summary>
	/// Stored as an int flag. An unsaved key reads as 0.
	/// </summary>
	public static int loadSnowOff () {
		return PlayerPrefs.GetInt ("snowOff");
	}
	public static void saveSnowOff (int value) {
		PlayerPrefs.SetInt ("snowOff", value);
	}

	public static int loadMusicOff () {
		return PlayerPrefs.GetInt ("musicOff");
	}
	public static void saveMusicOff (int value) {
		PlayerPrefs.SetInt ("musicOff", value);
	}

	public static int loadCountForInterstitial () {
		return PlayerPrefs.GetInt ("countForInterstitial");
	}
	public static void saveCountForInterstitial (int value) {
		PlayerPrefs.SetInt ("countForInterstitial", value);
	}
    
	public static int loadAdFree () {
		return PlayerPrefs.GetInt ("adFree");
	}
	public static void saveAdFree (int value) {
		PlayerPrefs.SetInt ("adFree", value);
	}

	public static int loadIfSharedAppUsingFacebook () {
		return PlayerPrefs.GetInt ("ifSharedAppUsingFacebook");
	}
	public static void saveIfSharedAppUsingFacebook (int value) {
		PlayerPrefs.SetInt ("ifSharedAppUsingFacebook", value);
	}

	public static int loadIfLikedUsUsingFacebook () {
		return PlayerPrefs.GetInt ("ifLikedUsUsingFacebook");
	}
	public static void saveIfLikedUsUsingFacebook (int value) {
		PlayerPrefs.SetInt ("ifLikedUsUsingFacebook", value);
	}
    
    public static int loadIfRateApp () {
		return PlayerPrefs.GetInt ("rateApp");
	}
    public static void saveIfRateApp (int value) {
		PlayerPrefs.SetInt ("rateApp", value);
	}
    
}
