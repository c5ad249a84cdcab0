// Stand-in for the Vungle SDK: Vungle (init and the events the game listens to) and VungleAndroid.
// A video is available when ADS_READY lists vungle.
using System;
using UnityEngine;

public static class Vungle
{
	public static event Action onAdStartedEvent;
	public static event Action<double, double> onAdViewedEvent;
	public static event Action onCachedAdAvailableEvent;

	static Vungle()
	{
		Engine.Resetting += () =>
		{
			onAdStartedEvent = null;
			onAdViewedEvent = null;
			onCachedAdAvailableEvent = null;
		};
	}

	public static void init(string androidAppId, string iosAppId)
	{
	}
}

public static class VungleAndroid
{
	public static bool isVideoAvailable()
	{
		return AdSetting.IsReady("vungle");
	}

	public static void playAd(bool incentivized, string user)
	{
		if (isVideoAvailable())
		{
			AdSetting.Show("vungle video");
		}
	}
}
