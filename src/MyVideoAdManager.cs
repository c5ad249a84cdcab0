/*
 * Plays rewarded videos across five ad networks under a daily cap. ShowVideo starts with AdColony,
 * and when a network fails it calls ShowVideo_TryAnother with its own name to pass the request on.
 * giveCoinsForPlayingVideo adds the reward and counts the play. verifyIfPlayVideo compares that
 * count with MAX_VIDEO_PLAY_PER_DAY and resets it on a new calendar day.
 */
using UnityEngine;
using System;

public class MyVideoAdManager : MonoBehaviour 
{	
	public UILabel TopBarCoinLabel;

	public MyVungleManager VungleManager;
	public MyFlurryManager FlurryManager;
	public MyAdColonyManager AdColonyManager;
	public MyTapjoyManager TapjoyManager;
	public MyAppLovinManager AppLovinManager;

	public void ShowVideo_TryAnother(string from){
		
		// The cap is checked again at every step. The order is adcolony, then flurry, applovin,
		// tapjoy and vungle, and after vungle a toast; any other name does nothing.
		if(verifyIfPlayVideo())
		{
			if(String.Equals(from, "adcolony")){
				FlurryManager.PlayVideo();
			} else if (String.Equals(from, "flurry")){
				AppLovinManager.PlayVideo();
			} else if (String.Equals(from, "applovin")){
				TapjoyManager.PlayVideo();
			} else if (String.Equals(from, "tapjoy")){
				VungleManager.PlayVideo();
			} else if (String.Equals(from, "vungle")){
				GameObject.Find ("GameManager").GetComponent<MyScreensLoader>().OpenToastMessage(Localization.Get("AdColonyTryTomorrow"));
			}
			
		} else {
			GameObject.Find ("GameManager").GetComponent<MyScreensLoader>().OpenToastMessage(Localization.Get("AdColonyTryTomorrow"));
		}		
	}

	public void ShowVideo()
	{
		if(verifyIfPlayVideo())
		{
			AdColonyManager.Initialize();
			AdColonyManager.PlayVideo();
			
		} else {			
			GameObject.Find ("GameManager").GetComponent<MyScreensLoader>().OpenToastMessage(Localization.Get("AdColonyTryTomorrow"));
		}
	}
	
	public void giveCoinsForPlayingVideo(){
		
		int currentCoins = MyPlayerPrefsManager.loadCoin();
		// Each reward uses one of the daily plays.
		MyPlayerPrefsManager.saveCoin (currentCoins + MyGameConstants.COIN_WATCH_VIDEO);
		
		if(TopBarCoinLabel != null && TopBarCoinLabel.enabled){
			TopBarCoinLabel.text = (currentCoins + MyGameConstants.COIN_WATCH_VIDEO).ToString();
		}

		int lastVideoTimes = MyPlayerPrefsManager.loadVideoPlayTimes();		
		MyPlayerPrefsManager.saveVideoPlayTimes (lastVideoTimes + 1);
	}

	public bool verifyIfPlayVideo(){

		DateTime now;
		DateTime lastDateTime;
		string todayDateTime;
		string lastDateTimeStr;
		const string DateTimeFormat = "MM-dd-yy hh:mm:ss"; 

		todayDateTime = DateTime.Now.ToString (DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture);

		now = 
		DateTime.ParseExact
		(
			todayDateTime,
		    DateTimeFormat,
			System.Globalization.CultureInfo.InvariantCulture
		);		

		lastDateTimeStr = MyPlayerPrefsManager.loadLastVideoDateTime ();
		if (lastDateTimeStr.Equals (string.Empty)) {
						
			// On the first run the count is reset and the time stored, and a play is allowed.
			// Because this method writes prefs, calling it does more than check.
			MyPlayerPrefsManager.saveVideoPlayTimes (0);
			MyPlayerPrefsManager.saveLastVideoDateTime (todayDateTime);			
			return true;
		}
		
		lastDateTime = 
		DateTime.ParseExact
		(
		lastDateTimeStr,
		DateTimeFormat,
		System.Globalization.CultureInfo.InvariantCulture
		);
		
		// Only the date parts are compared, so the first call on a new calendar day resets the
		// count to 0.
		if (lastDateTime.Date < now.Date) {
			
			MyPlayerPrefsManager.saveVideoPlayTimes (0);
			MyPlayerPrefsManager.saveLastVideoDateTime (todayDateTime);
			
			return true;
		} else {
						
			// A stored date ahead of today is replaced with now, and playing is refused for the
			// rest of today.
			if (lastDateTime.Date > now.Date) {
				
				MyPlayerPrefsManager.saveLastVideoDateTime (todayDateTime);
				
				return false;
			} 

			int videoTimes = MyPlayerPrefsManager.loadVideoPlayTimes();

			// If the cap were 3, stored counts 0, 1 and 2 would allow a play and 3 would refuse.
			if(videoTimes < MyGameConstants.MAX_VIDEO_PLAY_PER_DAY){
				return true;
			} else {
				return false;
			}
		}
	}
	
}
