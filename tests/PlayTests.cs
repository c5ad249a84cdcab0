/*
 * Plays levels through the UI: moving tiles into and out of slots, wrong and right answers, the
 * 30-coin reward, the stored last level, and the end of the game after three levels. A second
 * Start within a test runs the game again with the saved state kept.
 */
using Xunit;

public class PlayTests : GameTest
{
	[Fact]
	public void StartAndContinueOpenTheLastLevelPlayedAfterARestart()
	{
		StartClosed();
		Play();
		SolveLevel();
		Click("CloseButton");
		Assert.Contains("Level: 2", Look());
		Click("BackButton");

		Start();
		Click("ContinueButton");
		Assert.Contains("Level: 2", Look());
		Click("BackButton");
		Play();
		Assert.Contains("Level: 2", Look());
	}

	[Fact]
	public void TilesGoIntoAndOutOfSlotsAWrongAnswerBlinksAndARightOneEndsTheLevel()
	{
		StartClosed();
		Play();

		// Clicking tile 2000 puts its S in the first empty slot; clicking it again takes it back
		// out.
		Click("2000");
		Assert.Contains("S [1001] [1002] [1003]", Look());
		Click("2000");
		Assert.Contains("[1000] [1001] [1002] [1003]", Look());

		// SNOT fills all four slots with a wrong answer, so a sound plays, no dialog opens and no
		// coins are paid.
		Type("SNOT");
		Assert.Contains("(sound: WrongAnswer)", Output.ToString());
		Assert.DoesNotContain("DialogBox", Look());
		Assert.Equal(1000, Coins);

		// Clicking tile 2011 frees a slot, and W then completes the right answer, which pays 30
		// coins and records one solved level.
		Click("2011");
		Type("W");
		Assert.Contains("== EndLevelDialogBox ==", Look());
		Assert.Equal(1030, Coins);
		Assert.Equal(1, MyDatabaseManager.GetNumberOfSolvedLevelFromDB(1, 1));

		Click("CloseButton");
		Assert.DoesNotContain("EndLevelDialogBox", Look());
		Assert.Contains("Level: 2", Look());
	}

	[Fact]
	public void AfterTheLastLevelWithOneUnsolvedTheGameGoesBackAndASolvedLevelPaysNothingAgain()
	{
		StartClosed();
		// Level 3 is stored as the last one played, so Play opens it while level 1 is still
		// unsolved.
		MyDatabaseManager.SaveLastPlayLevelToDB(1, 1, 3);
		Play();
		Assert.Contains("Level: 3", Look());
		SolveLevel();
		Assert.Equal(1030, Coins);
		// Closing the end dialog after the last level returns to the start screen, and the next
		// Play opens the unsolved level 1.
		Click("CloseButton");
		Assert.StartsWith("== StartScreen ==", Look());
		Assert.DoesNotContain("PlayScreen", Look());

		Play();
		Assert.Contains("Level: 1", Look());
		SolveLevel();
		Assert.Equal(1060, Coins);
		Click("CloseButton");
		Click("BackButton");
		// Level 1 is replayed after it was solved: the end dialog still shows, but no coins are
		// paid and the solved count stays at 2.
		MyDatabaseManager.SaveLastPlayLevelToDB(1, 1, 1);
		Play();
		SolveLevel();

		Assert.Contains("== EndLevelDialogBox ==", Look());
		Assert.Equal(1060, Coins);
		Assert.Equal(2, MyDatabaseManager.GetNumberOfSolvedLevelFromDB(1, 1));
	}

	[Fact]
	public void SolvingAllThreeLevelsOpensTheEndGameDialogThenTheStartScreen()
	{
		StartClosed();
		Play();
		// Each level pays 30, so three solves take 1000 to 1090; the one-second wait gives the
		// next level or the final dialog time to appear.
		for (int level = 1; level <= 3; level++)
		{
			Assert.Contains("Level: " + level, Look());
			SolveLevel();
			Click("CloseButton");
			Wait(1f);
		}

		Assert.Contains("== EndGameDialogBox ==", Look());
		Assert.True(Question.VerifyIfSolvedGameFromDB());
		Assert.Equal(1090, Coins);

		Click("CloseButton");
		Assert.StartsWith("== StartScreen ==", Look());
		Assert.DoesNotContain("PlayScreen", Look());
		Assert.DoesNotContain("DialogBox", Look());
	}
}
