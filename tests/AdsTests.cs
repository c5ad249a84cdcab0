/*
 * Drives the whole game through the GameTest helpers. The ADS_READY environment variable chooses
 * which ad network reports ready. Each test then counts the printed "(ad: …)" lines to see which
 * ads were shown, and reads coins and saved counters back through MyPlayerPrefsManager.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	int Shown(string ad)
	{
		// Counts only whole output lines equal to "(ad: " + ad + ")", so "vungle video" and
		// "vungle" are told apart; the count covers everything printed since the test began,
		// restarts included.
		return Output.ToString().Split('\n').Count(line => line == "(ad: " + ad + ")");
	}

	[Fact]
	public void VideosGoDownTheChainToVungleFiveADayThenTryTomorrowUntilANewDay()
	{
		// Finnish times read 02.08.05, not 02:08:05.
		CultureInfo.CurrentCulture = new CultureInfo("fi-FI");
		StartClosed();
		// As before Tapjoy has connected: its video placement is not made yet.
		GameObject.Find("TapjoyManager").GetComponent<MyTapjoyManager>().Placement_Video = null;
		Click("CoinShopButton");
		Click("WatchVideoButton");

		// With no network ready and no Tapjoy video placement, the chain ends in the toast and no
		// coins are given.
		Assert.Contains("== Toast ==\nNo more videos right now. Please try again tomorrow.", Look());
		Assert.Equal(1000, Coins);

		Environment.SetEnvironmentVariable("ADS_READY", "vungle");
		// Six clicks give five shows because the sixth hits the daily limit; coins go from 1000 to
		// 1150, 30 per video.
		for (int i = 0; i < 6; i++)
		{
			Click("WatchVideoButton");
		}

		Assert.Equal(5, Shown("vungle video"));
		Assert.Equal(1150, Coins);
		Assert.Equal(5, MyPlayerPrefsManager.loadVideoPlayTimes());
		Assert.Contains("Please try again tomorrow.", Look());

		// Moving the saved time one day back lets the next click play another video, worth 30 more
		// coins (1180).
		MyPlayerPrefsManager.saveLastVideoDateTime(DateTime.Now.AddDays(-1).ToString("MM-dd-yy hh:mm:ss", CultureInfo.InvariantCulture));
		Click("WatchVideoButton");

		Assert.Equal(6, Shown("vungle video"));
		Assert.Equal(1180, Coins);
	}

	[Fact]
	public void TapjoyShowsNoticeAndOfferwallAndTurnsItsBalanceIntoCoinsOnce()
	{
		Environment.SetEnvironmentVariable("ADS_READY", "tapjoy");
		Environment.SetEnvironmentVariable("TAPJOY_BALANCE", "50");
		StartClosed();

		Assert.Equal(1, Shown("tapjoy NoticePlacement"));
		Assert.Equal(1050, Coins);

		// A second connect does not add the 50 again.
		GameObject.Find("TapjoyManager").GetComponent<MyTapjoyManager>().HandleConnectSuccess();
		Wait(0.1f);

		Assert.Equal(1050, Coins);

		Click("CoinShopButton");
		Click("OfferwallButton");

		Assert.Equal(1, Shown("tapjoy OfferwallPlacement"));
	}

	[Fact]
	public void FlurryBannerAtStartAndEvery45thScreenAnInterstitialFromFlurryElseTapjoy()
	{
		Environment.SetEnvironmentVariable("ADS_READY", "flurry");
		StartClosed();

		Assert.Equal(1, Shown("flurry banner"));

		// With the counter at 44, the next screen opening is the 45th, so it shows an interstitial
		// and resets the counter to 0.
		MyPlayerPrefsManager.saveCountForInterstitial(44);
		Click("CoinShopButton");

		Assert.Equal(1, Shown("flurry interstitial"));
		Assert.Equal(0, MyPlayerPrefsManager.loadCountForInterstitial());

		Environment.SetEnvironmentVariable("ADS_READY", "tapjoy");
		Start();
		MyPlayerPrefsManager.saveCountForInterstitial(44);
		Click("CoinShopButton");

		// Output from before the restart still counts, so flurry stays at 1 while tapjoy adds its
		// first.
		Assert.Equal(1, Shown("flurry interstitial"));
		Assert.Equal(1, Shown("tapjoy InterstitialPlacement"));

		// As before Tapjoy has connected: the chain ends with no interstitial.
		GameObject.Find("TapjoyManager").GetComponent<MyTapjoyManager>().Placement_Interstitial = null;
		Click("BackButton");
		MyPlayerPrefsManager.saveCountForInterstitial(44);
		Click("CoinShopButton");

		Assert.Contains("My AdNetworkSelect no interstitial after: tapjoy", Log.ToString());
	}
}
