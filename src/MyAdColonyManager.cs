using UnityEngine;

/// <summary>
/// AdColony side of the video chain: plays a video when AdColony has one ready, else hands on with
/// "adcolony" as the network that failed.
/// </summary>
public class MyAdColonyManager : MonoBehaviour {

	public MyVideoAdManager VideoAdManager;

	public void Initialize(){
		AdColony.Configure(MyGameConstants.ADCOLONY_CLIENT_OPTIONS, MyGameConstants.ADCOLONY_APPID, MyGameConstants.ADCOLONY_ZONEID);
	}

	public void PlayVideo(){
		if(AdColony.IsVideoAvailable(MyGameConstants.ADCOLONY_ZONEID)){
			AdColony.ShowVideoAd(MyGameConstants.ADCOLONY_ZONEID);
			VideoAdManager.giveCoinsForPlayingVideo();
		} else {
			VideoAdManager.ShowVideo_TryAnother("adcolony");
		}
	}
}
