using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FirstRunGivesCoinsCopiesDatabasesAndOpensTheDailyBonusOncePerDay()
	{
		Start();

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
}
