// Stand-in for the AdColony SDK: the calls MyAdColonyManager makes. A video is available when ADS_READY lists adcolony.
public static class AdColony
{
	public static void Configure(string clientOptions, string appId, params string[] zoneIds)
	{
	}

	public static bool IsVideoAvailable(string zoneId)
	{
		return AdSetting.IsReady("adcolony");
	}

	// True when a video was shown.
	public static bool ShowVideoAd(string zoneId)
	{
		if (!IsVideoAvailable(zoneId))
		{
			return false;
		}
		AdSetting.Show("adcolony video");
		return true;
	}
}
