// Stand-in for the AppLovin SDK: the calls MyAppLovinManager makes. A rewarded video is ready when ADS_READY lists applovin.
public static class AppLovin
{
	public static bool IsIncentInterstitialReady()
	{
		return AdSetting.IsReady("applovin");
	}

	public static void ShowRewardedInterstitial()
	{
		if (IsIncentInterstitialReady())
		{
			AdSetting.Show("applovin video");
		}
	}
}
