/*
 * Checks that the sound, music and snow switches silence or stop their effects, and that these
 * switches and the chosen language come back after Start. CoinLabel finds the coin label by its
 * full scene path, so it only works while the play screen exists.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
	static UILabel CoinLabel
	{
		get { return GameObject.Find("/UI Root/Camera/PlayScreen/TopBar/CoinLabel").GetComponent<UILabel>(); }
	}

	[Fact]
	public void SoundMusicAndSnowSwitchesSilenceStopAndAreKeptBetweenRuns()
	{
		StartClosed();
		Click("SoundOnButton");
		Click("MusicOnButton");
		Click("SnowOnButton");
		// The captured output is cleared once all switches are off; after six seconds, music and
		// snow must both report none.
		Output.GetStringBuilder().Clear();
		Click("SelectLanguageButton");
		Wait(6f);

		Assert.EndsWith("music: none | snow: none\n", Look());

		Start();
		Click("CoinShopButton");

		Assert.DoesNotContain("(sound:", Output.ToString());
		string look = Look();
		Assert.Contains("[SoundOffButton] [MusicOffButton] [SnowOffButton]", look);
		Assert.EndsWith("music: none | snow: none\n", look);

		Click("SoundOffButton");
		Click("MusicOffButton");
		Click("SnowOffButton");

		Assert.Contains("(sound: Click)", Output.ToString());
		// Turning the switches back on plays a click, starts a numbered music track and makes the
		// snow fall.
		Assert.Matches(@"music: Music\d \| snow: falling\n$", Look());

		Start();

		Assert.Contains("[SoundOnButton] [MusicOnButton] [SnowOnButton]", Look());
	}

	[Fact]
	public void ChosenLanguageShowsItsTextsQuestionsAndFontsAndIsKept()
	{
		StartClosed();
		Play();
		// The label's height is recorded in English; in Korean it must sit higher and use a
		// different font.
		float englishY = CoinLabel.transform.localPosition.y;
		Click("BackButton");
		Click("SelectLanguageButton");

		Assert.Contains("== SelectLanguageDialogBox ==", Look());

		Click("Spanish");
		Play();

		Assert.Contains("Nivel: 1", Look());
		Assert.Equal("NIEVE", Question.answerInString);

		Start();

		Assert.Equal("Spanish", MyPlayerPrefsManager.loadLanguage());

		Click("SelectLanguageButton");
		Click("Korean");
		Play();

		Assert.True(CoinLabel.transform.localPosition.y > englishY);
		Assert.Equal("aHanuiM", CoinLabel.trueTypeFont.name);
	}
}
