/*
 * Tests the first run and the daily bonus: the starting coins, the three database files copied
 * into the save folder, a language taken from the system UI culture, and free coins given once per
 * day. The date stamp is written and parsed in one fixed format with the invariant culture, so a
 * test can move it a day back or two days ahead.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FirstRunGivesCoinsCopiesDatabasesAndOpensTheDailyBonusOncePerDay()
	{
		// With the invariant UI culture, the first run picks English.
		Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
		Start();

		// The first run pays the first-time coins plus the daily coins. A second Start on the same
		// day pays nothing and opens no dialog, so the balance stays at 1000.
		Assert.Equal(MyGameConstants.COIN_FIRST_TIME + MyGameConstants.COIN_FREE_PER_DAY, Coins);
		Assert.True(File.Exists(Path.Combine(Save, "libquest.dll")));
		Assert.True(File.Exists(Path.Combine(Save, "libgamestate.dll")));
		Assert.True(File.Exists(Path.Combine(Save, "libhint_v1.dll")));
		Assert.Equal("English", MyPlayerPrefsManager.loadLanguage());
		string look = Look();
		Assert.Contains("== StartScreen ==", look);
		Assert.Contains("== DailyFreeCoinDialogBox ==\nYou got 30 free coins today!", look);

		Click("CloseButton");
		Start();

		Assert.Equal(1000, Coins);
		Assert.DoesNotContain("DailyFreeCoinDialogBox", Look());
	}

	[Fact]
	public void DailyBonusComesAgainTheNextDayAndAStampInTheFutureMovesToTodayWithoutCoins()
	{
		const string format = "ddd dd MMM h:mm tt yyyy";
		CultureInfo invariant = CultureInfo.InvariantCulture;
		StartClosed();

		// A stamp from yesterday pays 30 more coins on Start and is reset to today.
		MyPlayerPrefsManager.saveLastFreeCoinDateTime(DateTime.Now.AddDays(-1).ToString(format, invariant));
		Start();

		Assert.Equal(1030, Coins);
		Assert.Contains("== DailyFreeCoinDialogBox ==", Look());
		Assert.Equal(DateTime.Today, DateTime.ParseExact(MyPlayerPrefsManager.loadLastFreeCoinDateTime(), format, invariant).Date);

		Click("CloseButton");
		// A stamp two days ahead pays nothing and is moved back to today.
		MyPlayerPrefsManager.saveLastFreeCoinDateTime(DateTime.Now.AddDays(2).ToString(format, invariant));
		Start();

		Assert.Equal(1030, Coins);
		Assert.DoesNotContain("DailyFreeCoinDialogBox", Look());
		Assert.Equal(DateTime.Today, DateTime.ParseExact(MyPlayerPrefsManager.loadLastFreeCoinDateTime(), format, invariant).Date);
	}

	[Fact]
	public void FirstRunTakesASupportedSystemLanguage()
	{
		CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
		// The first Start reads the UI culture, and the old culture is restored in finally so
		// later tests don't run under es-ES.
		Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");
		try
		{
			Start();
		}
		finally
		{
			Thread.CurrentThread.CurrentUICulture = culture;
		}

		Assert.Equal("Spanish", Localization.language);
		Assert.Contains("¡Hoy has recibido", Look());
	}
}
