// Stand-in for the Flurry ads SDK (Android): FlurryAndroid, FlurryAndroidManager's events, FlurryAdPlacement.
// A fetch answers in the next frame: received when ADS_READY lists flurry, else failed.
using System;
using UnityEngine;

public enum FlurryAdPlacement
{
	BannerTop,
	FullScreen
}

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool logging, bool reportCrashes)
	{
	}

	public static void fetchAdsForSpace(string adSpace, FlurryAdPlacement placement)
	{
		Engine.Later(() => FlurryAndroidManager.Answer(adSpace, AdSetting.IsReady("flurry")));
	}

	// The kind shown is the part of the space name after its last " - ", e.g. "Quiz - Video" gives "video".
	public static void displayAd(string adSpace, FlurryAdPlacement placement, long timeout)
	{
		int cut = adSpace.LastIndexOf(" - ");
		string kind = cut < 0 ? adSpace : adSpace.Substring(cut + 3);
		AdSetting.Show("flurry " + kind.ToLowerInvariant());
	}

	public static void removeAd(string adSpace)
	{
	}
}

public static class FlurryAndroidManager
{
	public static event Action<string> adAvailableForSpaceEvent;
	public static event Action<string> adNotAvailableForSpaceEvent;
	public static event Action<string> onAdClosedEvent;
	public static event Action<string> onApplicationExitEvent;
	public static event Action<string> onRenderFailedEvent;
	public static event Action<string> spaceDidFailToReceiveAdEvent;
	public static event Action<string> spaceDidReceiveAdEvent;
	public static event Action<string> onAdClickedEvent;
	public static event Action<string> onAdOpenedEvent;
	public static event Action<string> onVideoCompletedEvent;

	static FlurryAndroidManager()
	{
		// The scene's handlers go with the scene.
		Engine.Resetting += () =>
		{
			adAvailableForSpaceEvent = null;
			adNotAvailableForSpaceEvent = null;
			onAdClosedEvent = null;
			onApplicationExitEvent = null;
			onRenderFailedEvent = null;
			spaceDidFailToReceiveAdEvent = null;
			spaceDidReceiveAdEvent = null;
			onAdClickedEvent = null;
			onAdOpenedEvent = null;
			onVideoCompletedEvent = null;
		};
	}

	internal static void Answer(string adSpace, bool received)
	{
		(received ? spaceDidReceiveAdEvent : spaceDidFailToReceiveAdEvent)?.Invoke(adSpace);
	}
}
