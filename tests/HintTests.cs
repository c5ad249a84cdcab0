/*
 * Drives the three hint buttons through the UI and checks what each one does. It covers the
 * confirm dialog each hint opens, the price charged on Ok, the no-coins path into the coin shop,
 * the limit on removing letters, and hint progress saved per language. Every test starts with
 * StartClosed and Play, then reads the rendered text through Look and the balance through Coins.
 */
using System.Linq;
using Xunit;

public class HintTests : GameTest
{
	static readonly string[] HintButtons = { "ShowLetterHintButton", "RemoveLetterHintButton", "SolveHintButton" };

	/// <summary>
	/// Opens a dialog and presses one of its buttons, in that order, because the second button
	/// exists only once the dialog is open.
	/// </summary>
	void Choose(string button, string choice)
	{
		Click(button);
		Click(choice);
	}

	[Fact]
	public void HintsChargeTheirPriceOnOkAndTheSolveHintIsReplayedWhenTheLevelOpensAgain()
	{
		StartClosed();
		Play();

		Click("ShowLetterHintButton");
		Assert.Contains("Show a letter of the answer for 200 coins?", Look());
		Click("CancelButton");
		Choose("RemoveLetterHintButton", "CancelButton");
		Choose("SolveHintButton", "CancelButton");
		// Cancelling all three dialogs leaves no hint dialog, all four slots empty and the balance
		// at 1000.
		Assert.DoesNotContain("HintDialogBox", Look());
		Assert.Contains("[1000] [1001] [1002] [1003]", Look());
		Assert.Equal(1000, Coins);

		// Show-letter costs 200, so 1000 becomes 800, and the first slot now holds S.
		Choose("ShowLetterHintButton", "OkButton");
		Assert.Equal(800, Coins);
		Assert.Contains("S [1001] [1002] [1003]", Look());

		// Remove-letter costs 50, so 800 becomes 750.
		Choose("RemoveLetterHintButton", "OkButton");
		Assert.Equal(750, Coins);
		Assert.Contains("[3000] O [3002] N Y P", Look());

		// Solve costs 300, so 750 becomes 450, and solving the level then pays the 30-coin reward,
		// which gives 480.
		Choose("SolveHintButton", "OkButton");
		Wait(1f);
		Assert.Contains("S N O W", Look());
		Assert.Contains("== EndLevelDialogBox ==", Look());
		Assert.Equal(450 + 30, Coins);

		// When the level is opened again, any hint button replays the stored solve: the answer
		// fills in and the end dialog opens with no hint dialog. Coins stay at 480, so nothing is
		// charged or paid a second time.
		Click("BackButton");
		Click("BackButton");
		Click("StartButton");
		Click("ShowLetterHintButton");
		Wait(1f);
		Assert.Contains("S N O W", Look());
		Assert.DoesNotContain("HintDialogBox", Look());
		Assert.Contains("== EndLevelDialogBox ==", Look());
		Assert.Equal(480, Coins);
	}

	[Fact]
	public void EachHintWithTooFewCoinsShowsTheNoCoinMessageWhoseCloseOpensTheCoinShop()
	{
		StartClosed();
		// With only 10 coins saved before Play, every hint costs more than the balance.
		MyPlayerPrefsManager.saveCoin(10);
		Play();

		// For each hint, Ok shows the no-coins message, Close replaces it with the coin shop, and
		// Back leaves the shop; afterwards the coins and slots are unchanged.
		foreach (string button in HintButtons)
		{
			Choose(button, "OkButton");
			Assert.Contains("== MessageDialogBox ==\nYou don't have enough coins.", Look());
			Click("CloseButton");
			Assert.Contains("== CoinShopDialogBox ==", Look());
			Assert.DoesNotContain("MessageDialogBox", Look());
			Click("BackButton");
		}
		Assert.Equal(10, Coins);
		Assert.Contains("[1000] [1001] [1002] [1003]", Look());
	}

	[Fact]
	public void RemoveLetterWithNoWrongTileLeftShowsTheAllLettersMessageAndChargesNothing()
	{
		StartClosed();
		Play();
		// Counts the option letters that are not in the answer. Each remove-letter use should take
		// one of them away for 50 coins; for example, 8 wrong letters cost 400 and leave 600.
		int wrong = Question.options_texts.Count(letter => !Question.answerInString.Contains(letter));
		for (int i = 0; i < wrong; i++)
		{
			Choose("RemoveLetterHintButton", "OkButton");
		}
		Assert.Equal(1000 - 50 * wrong, Coins);

		// Once no wrong letter is left, another use shows a message and charges nothing.
		Choose("RemoveLetterHintButton", "OkButton");

		Assert.Contains("All the remaining letters are in the answer.", Look());
		Assert.Equal(1000 - 50 * wrong, Coins);
	}

	[Fact]
	public void HintProgressIsKeptPerLanguage()
	{
		StartClosed();
		Play();
		Choose("ShowLetterHintButton", "OkButton");
		Click("BackButton");

		// The Spanish level starts with five empty slots for NIEVE, even though a letter was
		// revealed in English.
		Choose("SelectLanguageButton", "Spanish");
		Play();
		Assert.Equal("NIEVE", Question.answerInString);
		Assert.Contains("[1000] [1001] [1002] [1003] [1004]", Look());
		Click("BackButton");

		// Switching back to English brings back the revealed S.
		Choose("SelectLanguageButton", "English");
		Play();
		Assert.Contains("S [1001] [1002] [1003]", Look());
	}
}
