/*
 * Runs the start screen. Awake binds each button to a click handler. Start restores the saved
 * sound, snow and music settings and may open the daily free coin dialog. Each on/off setting has
 * two buttons, and only one of them is active at a time to show the current state, so clicking the
 * visible "on" button turns the feature off and swaps in the "off" button, and the reverse.
 * Settings are kept in player prefs through MyPlayerPrefsManager. Other objects are found by name,
 * so objects named "SoundManager", "GameManager", "MusicManager" and "ParticleSystem" must exist
 * in the scene.
 */
using System;
using UnityEngine;

public class MyStartScreenManager : MonoBehaviour 
{
	public GameObject ContinueButton;
	public GameObject StartButton;
	
	public GameObject CoinShopButton;
	public GameObject SoundOnButton;
	public GameObject SoundOffButton;

	public GameObject SnowOnButton;
	public GameObject SnowOffButton;

	public GameObject MusicOnButton;
	public GameObject MusicOffButton;

	public GameObject SelectLanguageButton;
	public GameObject MoreGamesButton;

	void Awake() 
	{
		// Handlers are bound in Awake so they are ready before any click; Start then chooses which
		// button of each pair is visible.
		UIEventListener.Get(ContinueButton).onClick = ContinueButtonOnClick;
		UIEventListener.Get(StartButton).onClick = StartButtonOnClick;
		
		UIEventListener.Get(CoinShopButton).onClick = CoinShopButtonOnClick;
		UIEventListener.Get(SoundOnButton).onClick = SoundOnButtonOnClick;
		UIEventListener.Get(SoundOffButton).onClick = SoundOffButtonOnClick;
		UIEventListener.Get(SelectLanguageButton).onClick = SelectLanguageButtonOnClick;
		UIEventListener.Get(MoreGamesButton).onClick = MoreGamesButtonOnClick;

		UIEventListener.Get(SnowOnButton).onClick = SnowOnButtonOnClick;
		UIEventListener.Get(SnowOffButton).onClick = SnowOffButtonOnClick;
		UIEventListener.Get(MusicOnButton).onClick = MusicOnButtonOnClick;
		UIEventListener.Get(MusicOffButton).onClick = MusicOffButtonOnClick;
	}

	void ContinueButtonOnClick(GameObject receivedGO)
	{
		GameObject.Find ("SoundManager").GetComponent<MySoundManager>().PlaySoundStartClick();

		// The array holds category, stage and level in that order. The play screen is opened with
		// no arguments, so these saved values are the only way the chosen level reaches it.
		int[] lastPlayLevel = MyDatabaseManager.loadLastPlayLevelFromDB();

		MyPlayerPrefsManager.saveCategoryToPlay(lastPlayLevel[0]);
		MyPlayerPrefsManager.saveStageToPlay(lastPlayLevel[1]);
		MyPlayerPrefsManager.saveLevelToPlay(lastPlayLevel[2]);

		
		GameObject.Find ("GameManager").GetComponent<MyScreensLoader>().OpenSpecificScreen(MyScreensEnum.PlayScreen);
	}

	void StartButtonOnClick(GameObject receivedGO)
	{
		GameObject.Find ("SoundManager").GetComponent<MySoundManager>().PlaySoundStartClick();

		// A new game always starts at category 1, stage 1 and resumes at the last level played
		// there, as stored in the database.
		MyPlayerPrefsManager.saveCategoryToPlay (1);
		MyPlayerPrefsManager.saveStageToPlay (1);
		MyPlayerPrefsManager.saveLevelToPlay(MyDatabaseManager.loadLastPlayLevelFromDB(1,1));

		GameObject.Find ("GameManager").GetComponent<MyScreensLoader>().OpenSpecificScreen(MyScreensEnum.PlayScreen);
	}

	void MoreGamesButtonOnClick(GameObject receivedGO)
	{
		GameObject.Find ("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();

		GameObject.Find ("GameManager").GetComponent<MyScreensLoader>().OpenSpecificScreen(MyScreensEnum.InAppAdScreen);
	}
	
	void SelectLanguageButtonOnClick(GameObject receivedGO)
	{
		GameObject.Find ("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		GameObject.Find ("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.SelectLanguageDialogBox);
	}

	// Use this for initialization
	void Start () 
	{
		ApplySoundConfig();
		ApplySnowConfig();
		ApplyMusicConfig();

		// verifyDailyFreeCoin has already added and saved the coins when it returns true, and the
		// dialog opens only in that case.
		if(verifyDailyFreeCoin()){
			GameObject.Find ("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.DailyFreeCoinDialogBox);
		}
	}

	/// <summary>
	/// Returns true only when the daily coins were just added. Days are compared by calendar date,
	/// so a grant at 23:50 allows another at 00:10 the next day.
	/// </summary>
	private bool verifyDailyFreeCoin(){
		DateTime now;
		DateTime lastDateTime;
		string todayDateTime;
		string lastDateTimeStr;
		const string DateTimeFormat = "ddd dd MMM h:mm tt yyyy"; 

		int currentCoins = MyPlayerPrefsManager.loadCoin();
		// Formatting and then parsing back drops the seconds, so now has the same precision as the
		// stored string. That string uses this same format and invariant culture, so changing the
		// format would make strings saved earlier fail in ParseExact.
		todayDateTime = DateTime.Now.ToString(DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture);
		now= DateTime.ParseExact(todayDateTime, DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture);
		lastDateTimeStr = MyPlayerPrefsManager.loadLastFreeCoinDateTime();

		// An empty stored value means no grant was ever recorded, so the first launch grants coins
		// at once.
		if(lastDateTimeStr.Equals(string.Empty)){
			MyPlayerPrefsManager.saveCoin(currentCoins+MyGameConstants.COIN_FREE_PER_DAY);
			MyPlayerPrefsManager.saveLastFreeCoinDateTime(todayDateTime);
			return true;
		}

		lastDateTime = DateTime.ParseExact(lastDateTimeStr, DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture);

		if(lastDateTime.Date < now.Date){
			MyPlayerPrefsManager.saveCoin(currentCoins+MyGameConstants.COIN_FREE_PER_DAY);
			MyPlayerPrefsManager.saveLastFreeCoinDateTime(todayDateTime);
			return true;
		} else{
			// A stored day later than today, for example after the device clock was set back, is
			// overwritten with now and no coins are given. The next grant then comes on the
			// following calendar day rather than after the old stored day.
			if(lastDateTime.Date > now.Date){
				MyPlayerPrefsManager.saveLastFreeCoinDateTime(todayDateTime);
				return false;
			} 

			// Same calendar day as the last grant: nothing is saved and no dialog opens.
			return false;
		}
	}

	void CoinShopButtonOnClick(GameObject receivedGO)
	{
		GameObject.Find ("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		
		GameObject.Find ("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.CoinShopDialogBox);
	}

	void ApplySoundConfig()
	{
		// The saved value decides whether the SoundManager's audio volume is 1 or 0.
		if (IsSoundEnabled ())
		{
			GameObject.Find ("SoundManager").GetComponent<MySoundManager>().audio.volume = 1f;
			SoundOnButton.SetActive (true);
			SoundOffButton.SetActive (false);

		} else {

			GameObject.Find ("SoundManager").GetComponent<MySoundManager>().audio.volume = 0f;
			SoundOnButton.SetActive (false);
			SoundOffButton.SetActive (true);

		}
	}

	/// <summary>
	/// Clicking the visible "on" button mutes: the volume goes to 0 and -100 is saved, which
	/// IsSoundEnabled reads as off.
	/// </summary>
	void SoundOnButtonOnClick(GameObject receivedGO) {
		GameObject.Find ("SoundManager").GetComponent<MySoundManager>().audio.volume = 0f;
		MyPlayerPrefsManager.saveSoundVolume (-100);
		SoundOnButton.SetActive (false);
		SoundOffButton.SetActive (true);
	}
	
	void SoundOffButtonOnClick(GameObject receivedGO) {
		GameObject.Find ("SoundManager").GetComponent<MySoundManager>().audio.volume = 1f;
		// Saving 0 marks sound as on. The click sound plays after the volume is restored, so it
		// can be heard.
		MyPlayerPrefsManager.saveSoundVolume (0);
		GameObject.Find ("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();
		SoundOnButton.SetActive (true);
		SoundOffButton.SetActive (false);
	}

	void ApplySnowConfig()
	{
		if (IsSnowEnabled ())
		{
			ActivateSnow();
			SnowOnButton.SetActive (true);
			SnowOffButton.SetActive (false);
		} else {
			DeactivateSnow();
			SnowOnButton.SetActive (false);
			SnowOffButton.SetActive (true);
		}
	}

	void ApplyMusicConfig()
	{
		if (IsMusicEnabled ())
		{
			ActivateMusic();
			MusicOnButton.SetActive (true);
			MusicOffButton.SetActive (false);
		} else {
			DeactivateMusic();
			MusicOnButton.SetActive (false);
			MusicOffButton.SetActive (true);
		}
	}

	void SnowOnButtonOnClick(GameObject receivedGO)
	{
		// Snow and music store an "off" flag. IsSnowEnabled and IsMusicEnabled treat only 1 as
		// off, so any other stored value means on.
		MyPlayerPrefsManager.saveSnowOff (1);
        DeactivateSnow();
		SnowOnButton.SetActive (false);
		SnowOffButton.SetActive (true);
	}

	void SnowOffButtonOnClick(GameObject receivedGO)
	{
		MyPlayerPrefsManager.saveSnowOff (0);
        ActivateSnow();
        SnowOnButton.SetActive (true);
		SnowOffButton.SetActive (false);
	}

	bool IsSnowEnabled()
	{
		if (MyPlayerPrefsManager.loadSnowOff() == 1) 
		{
			return false;
		}
		return true;
	}

	bool IsMusicEnabled()
	{
		if (MyPlayerPrefsManager.loadMusicOff() == 1) 
		{
			return false;
		}
		return true;
	}

	void ActivateSnow()
	{
		// Looping must be set again here because DeactivateSnow clears it.
		GameObject.Find("ParticleSystem").GetComponent<ParticleSystem> ().loop = true;
		GameObject.Find("ParticleSystem").GetComponent<ParticleSystem> ().Play();
	}

	void DeactivateSnow()
	{
		// Turning snow off only clears looping, so particles already emitted finish their cycle
		// instead of vanishing at once.
		GameObject.Find("ParticleSystem").GetComponent<ParticleSystem> ().loop = false;
	}

	void ActivateMusic()
	{
		GameObject.Find ("MusicManager").GetComponent<MyMusicManager> ().PlayMusic ();
	}
	
	void DeactivateMusic()
	{
		GameObject.Find ("MusicManager").GetComponent<MyMusicManager> ().StopMusic ();
	}

	void MusicOnButtonOnClick(GameObject receivedGO)
	{
		MyPlayerPrefsManager.saveMusicOff (1);
        DeactivateMusic();
		MusicOnButton.SetActive (false);
		MusicOffButton.SetActive (true);
	}
	
	void MusicOffButtonOnClick(GameObject receivedGO)
	{
		MyPlayerPrefsManager.saveMusicOff (0);
        ActivateMusic();
        MusicOnButton.SetActive (true);
		MusicOffButton.SetActive (false);
	}

	bool IsSoundEnabled()
	{
		// A missing key reads as 0, which counts as on.
		int soundVolume = MyPlayerPrefsManager.loadSoundVolume();
		
		// Only the exact value -100 means muted; any other volume counts as on.
		if (soundVolume == -100) 
		{
			return false;
		}
		return true;
	}				
}
