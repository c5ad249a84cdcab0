/*
 * Routes banner, interstitial and video ad requests to the Flurry Android plugin and reacts to its
 * callbacks. ShowBanner, ShowInterstitial and PlayVideo only fetch an ad space. A later
 * spaceDidReceiveAdEvent displays it, and a failure event hands the request to
 * MyAdNetworkSelectManager or MyVideoAdManager with "flurry". The two visibility flags are shared
 * between the Show methods and the receive handler, so each fetch displays its ad at most once.
 * The session starts in Start, and the ten plugin events are attached only while the component is
 * enabled.
 */
using UnityEngine;
using System;

public class MyFlurryManager : MonoBehaviour {
	
	/// <summary>
	/// Must carry a MyAdNetworkSelectManager component; the failure handlers look it up with
	/// GetComponent on every call and pass "flurry" to its TryAnother methods.
	/// </summary>
	public GameObject AdNetworkSelectManager;
	public MyVideoAdManager VideoAdManager;
	
	/// <summary>
	/// Cleared before each banner fetch and set once a received banner is displayed, so further
	/// receive events for the banner space are ignored until the next ShowBanner.
	/// </summary>
	private bool isBannerVisible = false;
	private bool isInterstitialVisible = false;
	
	/// <summary>
	/// The plugin events are static, so OnDisable must remove these same ten handlers; otherwise
	/// they would keep calling into a disabled or destroyed manager.
	/// </summary>
	void OnEnable() 
	{
        FlurryAndroidManager.adAvailableForSpaceEvent += adAvailableForSpaceEvent;
        FlurryAndroidManager.adNotAvailableForSpaceEvent += adNotAvailableForSpaceEvent;
        FlurryAndroidManager.onAdClosedEvent += onAdClosedEvent;
        FlurryAndroidManager.onApplicationExitEvent += onApplicationExitEvent;
        FlurryAndroidManager.onRenderFailedEvent += onRenderFailedEvent;
        FlurryAndroidManager.spaceDidFailToReceiveAdEvent += spaceDidFailToReceiveAdEvent;
        FlurryAndroidManager.spaceDidReceiveAdEvent += spaceDidReceiveAdEvent;
        FlurryAndroidManager.onAdClickedEvent += onAdClickedEvent;
        FlurryAndroidManager.onAdOpenedEvent += onAdOpenedEvent;
        FlurryAndroidManager.onVideoCompletedEvent += onVideoCompletedEvent;
	}

	
	void OnDisable()
	{
        FlurryAndroidManager.adAvailableForSpaceEvent -= adAvailableForSpaceEvent;
        FlurryAndroidManager.adNotAvailableForSpaceEvent -= adNotAvailableForSpaceEvent;
        FlurryAndroidManager.onAdClosedEvent -= onAdClosedEvent;
        FlurryAndroidManager.onApplicationExitEvent -= onApplicationExitEvent;
        FlurryAndroidManager.onRenderFailedEvent -= onRenderFailedEvent;
        FlurryAndroidManager.spaceDidFailToReceiveAdEvent -= spaceDidFailToReceiveAdEvent;
        FlurryAndroidManager.spaceDidReceiveAdEvent -= spaceDidReceiveAdEvent;
        FlurryAndroidManager.onAdClickedEvent -= onAdClickedEvent;
        FlurryAndroidManager.onAdOpenedEvent -= onAdOpenedEvent;
		FlurryAndroidManager.onVideoCompletedEvent -= onVideoCompletedEvent;
	}
	
	void Start() 
	{
		FlurryAndroid.onStartSession(MyGameConstants.FLURRY_APP_API_KEY, true, false);
	}
	
	public void ShowBanner(MyBannerSizeEnum selectedBannerSize)
	{
		// Empty means no banner is wanted; any other size fetches the same top banner, because the
		// size is not passed on.
		if (selectedBannerSize == MyBannerSizeEnum.Empty)
        {
            return;
        }
		
		isBannerVisible = false;
		FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_BANNER, FlurryAdPlacement.BannerTop);
	}
	
	public void ShowInterstitial()
	{
		isInterstitialVisible = false;
		FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_INTERSTITIAL, FlurryAdPlacement.FullScreen);
	}
	
	/// <summary>
	/// Video has no visibility flag, so every receive event for the video space displays the ad and
	/// grants coins again.
	/// </summary>
	public void PlayVideo() 
	{
		FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_VIDEO, FlurryAdPlacement.FullScreen);
	}
	
	public void DestroyBanner()
	{
		Debug.Log("My Flurry DestroyBanner");
		// Only the banner space is removed here; interstitial and video spaces are removed by the
		// close, complete and failure handlers.
		FlurryAndroid.removeAd(MyGameConstants.FLURRY_ID_BANNER);
	}
	
	
	private void adAvailableForSpaceEvent(string adSpace)
    {
		Debug.Log("My Flurry adAvailableForSpaceEvent: " + adSpace);
    }

    private void adNotAvailableForSpaceEvent(string adSpace)
    {
		Debug.Log("My Flurry adNotAvailableForSpaceEvent: " + adSpace);
		// The space name is matched against the three Flurry constants, and a name that matches
		// none of them is only logged.
		if (adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER)) {
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowBanner_TryAnother("flurry");
            isBannerVisible = false;
		
		} else if (adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL)) {
			// The interstitial and video branches remove their space before falling back, while
			// the banner branch does not.
			FlurryAndroid.removeAd(adSpace);
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("flurry");
            isInterstitialVisible = false;
			
		} else if (adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO)) {
			FlurryAndroid.removeAd(adSpace);
			VideoAdManager.ShowVideo_TryAnother("flurry");
			
		}    	
    }

    /// <summary>
    /// Handles a failed fetch exactly like adNotAvailableForSpaceEvent, so both outcomes move on to
    /// the next ad network.
    /// </summary>
    private void spaceDidFailToReceiveAdEvent(string adSpace)
    {
		Debug.Log("My Flurry spaceDidFailToReceiveAdEvent: " + adSpace);
		
		if (adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER)) {
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowBanner_TryAnother("flurry");
            isBannerVisible = false;
		
		} else if (adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL)) {
			FlurryAndroid.removeAd(adSpace);
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("flurry");
            isInterstitialVisible = false;
			
		} else if (adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO)) {
			FlurryAndroid.removeAd(adSpace);
			VideoAdManager.ShowVideo_TryAnother("flurry");
			
		}
				
    }

    private void spaceDidReceiveAdEvent(string adSpace)
    {
		Debug.Log("My Flurry spaceDidReceiveAdEvent: " + adSpace);
		
		if (adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER)) {
			
			// Only the first receive event after ShowBanner displays the banner; later ones are
			// skipped while the flag is true.
			if (isBannerVisible == false) {
				FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_BANNER, FlurryAdPlacement.BannerTop, 1000L);
		        isBannerVisible = true;
			}
			
		} else if (adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL)) {
		
			if (isInterstitialVisible == false) {
				FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_INTERSTITIAL, FlurryAdPlacement.FullScreen, 1000L);
		        isInterstitialVisible = true;
			}
			
		} else if (adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO)) {
			FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_VIDEO, FlurryAdPlacement.FullScreen, 1000L);
			// Coins are granted here, when the video ad is received and displayed, not in
			// onVideoCompletedEvent.
			VideoAdManager.giveCoinsForPlayingVideo();	
		}
		
    }
	
	private void onVideoCompletedEvent(string adSpace){
		FlurryAndroid.removeAd(adSpace);
		Debug.Log("My Flurry onVideoCompletedEvent: " + adSpace);
	}

    private void onAdClosedEvent(string adSpace)
    {
		Debug.Log("My Flurry onAdClosedEvent: " + adSpace);
		// The space is removed on close whatever kind of ad it was, so the interstitial and video
		// fetches always start from a removed space.
		FlurryAndroid.removeAd(adSpace);
    }

    private void onApplicationExitEvent(string adSpace)
    {
		Debug.Log("My Flurry onApplicationExitEvent: " + adSpace);
    }

    private void onRenderFailedEvent(string adSpace)
    {
		Debug.Log("My Flurry onRenderFailedEvent: " + adSpace);
    }

    private void onAdClickedEvent(string adSpace)
    {
		Debug.Log("My Flurry onAdClickedEvent: " + adSpace);
    }

    private void onAdOpenedEvent(string adSpace)
    {
		Debug.Log("My Flurry onAdOpenedEvent: " + adSpace);
    }
}
