using UnityEngine;
using System;

/// <summary>
/// Chooses the ad network for banners and interstitials. Flurry comes first; when a network has no
/// ad it calls the matching _TryAnother with its own name, and the chain goes on or ends there.
/// </summary>
public class MyAdNetworkSelectManager : MonoBehaviour {
	
	public MyFlurryManager FlurryManager;
	public MyTapjoyManager TapjoyManager;
	
	public MyBannerSizeEnum BannerSize = MyBannerSizeEnum.Banner;
	
	void Start()
	{
		FlurryManager.ShowBanner(BannerSize);
	}
	
	public void ShowInterstitial()
	{
		FlurryManager.ShowInterstitial();
	}
	
	public void ShowBanner_TryAnother(string from)
	{
		// Flurry is the only banner network, so a failed banner ends the chain.
		Debug.Log("My AdNetworkSelect no banner after: " + from);
	}
	
	public void ShowInterstitial_TryAnother(string from)
	{
		if (String.Equals(from, "flurry")) {
			TapjoyManager.ShowInterstitial();
		} else {
			Debug.Log("My AdNetworkSelect no interstitial after: " + from);
		}
	}
}
