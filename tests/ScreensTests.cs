/*
 * Tests the screen loader: the hint-bar toggle kept between runs, enlarging a picture, back
 * navigation through screens and dialogs, and how long toasts stay up. Loader finds the
 * MyScreensLoader component on GameManager each time it is read, so it still works after a Start.
 */
using UnityEngine;
using Xunit;

public class ScreensTests : GameTest
{
	static MyScreensLoader Loader
	{
		get { return GameObject.Find("GameManager").GetComponent<MyScreensLoader>(); }
	}

	[Fact]
	public void HintsButtonHidesAndShowsTheHintButtonsKeptBetweenRunsAndAPictureEnlarges()
	{
		StartClosed();
		Play();
		Click("HintsButton");
		// Look shows buttons in brackets, so no text ending in "HintButton]" means the whole hint
		// bar is hidden.
		Assert.DoesNotContain("HintButton]", Look());

		Start();
		Play();
		Assert.DoesNotContain("HintButton]", Look());
		Click("HintsButton");
		Assert.Contains("[SolveHintButton] [ShowLetterHintButton] [RemoveLetterHintButton]", Look());

		// Clicking img_1 creates img_big_1, and clicking the enlarged copy removes it.
		Click("img_1");
		Assert.NotNull(GameObject.Find("img_big_1"));
		Click("img_big_1");
		Assert.Null(GameObject.Find("img_big_1"));
	}

	[Fact]
	public void TopBarBackReturnsToTheStartScreenAndCoinShopOpensOverThePlayScreen()
	{
		StartClosed();
		Play();

		Click("CoinShopButton");
		Assert.Contains("== PlayScreen ==", Look());
		Assert.Contains("== CoinShopDialogBox ==", Look());
		Click("BackButton");
		Assert.DoesNotContain("CoinShopDialogBox", Look());
		Assert.Contains("== PlayScreen ==", Look());

		Click("BackButton");
		Assert.StartsWith("== StartScreen ==\n", Look());
		Assert.DoesNotContain("PlayScreen", Look());
	}

	[Fact]
	public void GoBackClosesTheTopDialogThenTheScreenAndDoesNothingOnTheStartScreenOrWhileBusy()
	{
		StartClosed();
		// On the start screen with nothing open, GoBack leaves the rendered text unchanged.
		string start = Look();
		Loader.GoBack();
		Assert.Equal(start, Look());

		Play();
		Click("CoinShopButton");
		// GoBack is ignored while the busy flag is set; once it is cleared, GoBack closes the top
		// dialog first and then the play screen.
		Loader.IsBusyCurrentScreenByScreen = true;
		Loader.GoBack();
		Assert.Contains("== CoinShopDialogBox ==", Look());

		Loader.IsBusyCurrentScreenByScreen = false;
		Loader.GoBack();
		Assert.DoesNotContain("CoinShopDialogBox", Look());
		Assert.Contains("== PlayScreen ==", Look());
		Loader.GoBack();
		Assert.Equal(start, Look());
	}

	[Fact]
	public void OpeningTheStartScreenClearsTheHistory()
	{
		StartClosed();
		Play();
		Click("CoinShopButton");

		// Opening the start screen directly clears the history, so the next GoBack brings back
		// neither the play screen nor the coin shop.
		Loader.OpenSpecificScreen(MyScreensEnum.StartScreen);
		Loader.GoBack();

		Assert.StartsWith("== StartScreen ==\n", Look());
		Assert.DoesNotContain("PlayScreen", Look());
		Assert.DoesNotContain("CoinShopDialogBox", Look());
	}

	[Fact]
	public void AToastShowsForTwoSecondsAndANewerOneKeepsItsFullTime()
	{
		StartClosed();
		Loader.OpenToastMessage("First");
		Assert.Contains("== Toast ==\nFirst", Look());
		// A toast lasts two seconds: it is still shown at 1.9 and gone at 2.1.
		Wait(1.9f);
		Assert.Contains("== Toast ==", Look());
		Wait(0.2f);
		Assert.DoesNotContain("Toast", Look());

		Loader.OpenToastMessage("First");
		Wait(1.5f);
		// A second toast at 1.5 seconds replaces the first and gets its own full two seconds: it
		// is still shown 1 second later and gone 2.1 seconds after it opened.
		Loader.OpenToastMessage("Second");
		Wait(1f);
		Assert.Contains("== Toast ==\nSecond", Look());
		Wait(1.1f);
		Assert.DoesNotContain("Toast", Look());
	}
}
