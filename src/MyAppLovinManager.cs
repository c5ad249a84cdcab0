using UnityEngine;

/// <summary>
/// AppLovin side of the video chain: plays a rewarded video when AppLovin has one ready, else hands
/// on with "applovin" as the network that failed.
/// </summary>
public class MyAppLovinManager : MonoBehaviour {

	public MyVideoAdManager VideoAdManager;

	public void PlayVideo(){
		if(AppLovin.IsIncentInterstitialReady()){
			AppLovin.ShowRewardedInterstitial();
			VideoAdManager.giveCoinsForPlayingVideo();
		} else {
			VideoAdManager.ShowVideo_TryAnother("applovin");
		}
	}
}
