/*
 * Initializes Vungle on Start and plays its videos for MyVideoAdManager. It grants the reward once
 * playback is started, or passes the request on with "vungle" when no video is available. Its
 * event handlers only write to the log.
 */
using UnityEngine;

public class MyVungleManager : MonoBehaviour {

	public MyVideoAdManager VideoAdManager;

	// Use this for initialization
	void Start () {
		Vungle.init( "YOUR_VUNGLE_ANDROID_APP_ID", "YOUR_VUNGLE_IOS_APP_ID" );
	}

	void OnEnable()
	{
		Vungle.onAdStartedEvent += onAdStartedEvent;
		Vungle.onAdViewedEvent += onAdViewedEvent;
		Vungle.onCachedAdAvailableEvent += onCachedAdAvailableEvent;
	}
	void OnDisable()
	{
		Vungle.onAdStartedEvent -= onAdStartedEvent;
		Vungle.onAdViewedEvent -= onAdViewedEvent;
		Vungle.onCachedAdAvailableEvent -= onCachedAdAvailableEvent;
	}

	public void PlayVideo(){
		// Availability and playback go through VungleAndroid. Coins are given right after playAd
		// is called, not when the viewed event arrives.
		if(VungleAndroid.isVideoAvailable()){
			VungleAndroid.playAd(false, string.Empty);
			VideoAdManager.giveCoinsForPlayingVideo();
		} else {
			VideoAdManager.ShowVideo_TryAnother("vungle");
		}
	}

	private void onAdStartedEvent()
	{
		Debug.Log( "My Vungle onAdStartEvent" );
	}
	private void onCachedAdAvailableEvent()
	{
		Debug.Log("My Vungle onCachedAdAvailableEvent");
	}
	private void onAdViewedEvent( double watched, double length )
	{
		Debug.Log(string.Format("My Vungle onVideoViewEvent. watched: " + watched + ", length: " + length));
	}
	
}
