/*
 * Checks the data side of the game apart from the screens. It covers the level button setters, the
 * per-question state and solved marks saved by MyQuestionManager, the counts and last played level
 * kept by MyDatabaseManager, and the category names. Tests that need the database call Start
 * first. The others only create the save folder, because Dispose deletes it and needs it to exist.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DataTests : GameTest
{
	/// <summary>
	/// Adds a child object named after the component type, so the level button has a label, texture
	/// and sprite beneath it to update.
	/// </summary>
	static T Child<T>(GameObject parent) where T : Component
	{
		GameObject child = new GameObject(typeof(T).Name);
		child.transform.parent = parent.transform;
		return child.AddComponent<T>();
	}

	static MyQuestionManager NewQuestion()
	{
		return new GameObject("Question").AddComponent<MyQuestionManager>();
	}

	[Fact]
	public void LevelButtonShowsItsNumberPictureAndSolvedMark()
	{
		Directory.CreateDirectory(Save);
		GameObject button = new GameObject("LevelButton");
		MyLevelButtonManager manager = button.AddComponent<MyLevelButtonManager>();
		UILabel label = Child<UILabel>(button);
		UITexture picture = Child<UITexture>(button);
		manager.checkImage = Child<UISprite>(button);

		manager.LevelText = "3";
		manager.Image = "img1_1";
		manager.IsSolvedLevel = true;

		Assert.Equal("3", label.text);
		Assert.Equal("img1_1", picture.mainTexture.name);
		Assert.True(manager.checkImage.enabled);

		manager.IsSolvedLevel = false;
		// A picture name with no matching texture leaves the texture null.
		manager.Image = "img99_9";

		Assert.False(manager.checkImage.enabled);
		Assert.Null(picture.mainTexture);
	}

	[Fact]
	public void SolvedStagesAndCategoriesAreCountedOnceAndHintStateCanBeRemoved()
	{
		Start();
		MyQuestionManager question = NewQuestion();
		question.loadQuestion(1, 1, 1);

		Assert.False(question.VerifyIfSolvedStageFromDB());
		Assert.False(question.VerifyIfSolvedCategoryFromDB());

		// Each save is made twice to check that repeats are counted once.
		question.SaveNewSolvedStageToDB();
		question.SaveNewSolvedStageToDB();
		question.SaveNewSolvedCategoryToDB();
		question.SaveNewSolvedCategoryToDB();

		Assert.True(question.VerifyIfSolvedStageFromDB());
		Assert.True(question.VerifyIfSolvedCategoryFromDB());
		Assert.Equal(1, MyDatabaseManager.GetNumberOfSolvedStagesFromDB(1));
		Assert.Equal(0, MyDatabaseManager.GetNumberOfSolvedStagesFromDB(2));
		Assert.Equal(1, MyDatabaseManager.GetNumberOfSolvedCategoriesFromDB());

		// Takes the first option letter that is not in the answer and marks it as removed by a
		// hint. It saves that state and the solved hint, then reloads to check that both come
		// back.
		int wrong = question.options_texts.FindIndex(letter => !question.answerInString.Contains(letter));
		question.options_states[wrong] = MyOptionStatesEnum.HINT_REMOVE_LETTER;
		question.saveOptionsState();
		question.saveSolveQuestionHint();
		question.loadQuestion(1, 1, 1);

		Assert.True(question.SolvedQuestion);
		Assert.Equal(MyOptionStatesEnum.HINT_REMOVE_LETTER, question.options_states[wrong]);

		// After both are removed and the question is reloaded, it is unsolved and every option is
		// unselected again.
		question.removeOptionsState();
		question.removeSolveQuestionHint();
		question.loadQuestion(1, 1, 1);

		Assert.False(question.SolvedQuestion);
		Assert.All(question.options_states, state => Assert.Equal(MyOptionStatesEnum.NONSELECTED, state));
	}

	[Fact]
	public void CategoryNamesForOneToThreeAndNoCategoryOtherwise()
	{
		Directory.CreateDirectory(Save);

		// 0 and 4 fall outside 1 to 3 and give "No category".
		Assert.Equal(new[] { "No category", "Category1", "Category2", "Category3", "No category" },
			Enumerable.Range(0, 5).Select(MyGameConstants.GetCategoryName));
	}

	[Fact]
	public void QuestionsLoadInTheLanguageWithSpaceSlotsFilledAndEveryLetterInTheOptions()
	{
		Start();
		MyQuestionManager question = NewQuestion();
		question.loadQuestion(1, 1, 2);

		Assert.Equal("SANTA CLAUS", question.answerInString);
		Assert.Equal(11, question.answerLength);
		// The space at index 5 is filled in advance with ID 4000 and text " "; the other ten slots
		// hold -1 and an empty string.
		Assert.Equal(Enumerable.Range(0, 11).Select(i => i == 5 ? 4000 : -1), question.optionsInAnswer_IDs);
		Assert.Equal(Enumerable.Range(0, 11).Select(i => i == 5 ? " " : ""), question.optionsInAnswer_Texts);
		Assert.Equal(question.optionsLength, question.options_texts.Count);
		// Each letter needs at least as many tiles as it has uses; for example, A appears three
		// times in SANTACLAUS, so there must be at least three "A" options.
		Assert.All("SANTACLAUS", letter => Assert.True(
			"SANTACLAUS".Count(c => c == letter) <= question.options_texts.Count(o => o == letter.ToString())));

		Localization.language = "Spanish";
		question.loadQuestion(1, 1, 1);

		Assert.Equal("NIEVE", question.answerInString);
		Assert.All("NIEVE", letter => Assert.Contains(letter.ToString(), question.options_texts));
	}

	[Fact]
	public void DatabaseCountsTheShippedQuestionsAndKeepsTheLastLevelPlayed()
	{
		Start();

		Assert.Equal(3, MyDatabaseManager.LoadNumberOfLevelsFromDB(1, 1));
		Assert.Equal(1, MyDatabaseManager.LoadNumberOfStagesFromDB(1));
		Assert.Equal(1, MyDatabaseManager.LoadNumberOfCategoriesFromDB());
		Assert.Equal(new[] { 1, 1, 1 }, MyDatabaseManager.loadLastPlayLevelFromDB());

		MyDatabaseManager.SaveLastPlayLevelToDB(1, 1, 3);
		// The overall last level follows the latest save, while per-pair lookups keep each pair's
		// own latest level: (1, 1) gives 2 after saving 3 then 2, and (2, 1), never saved, gives
		// 1.
		MyDatabaseManager.SaveLastPlayLevelToDB(1, 2, 2);

		Assert.Equal(new[] { 1, 2, 2 }, MyDatabaseManager.loadLastPlayLevelFromDB());

		MyDatabaseManager.SaveLastPlayLevelToDB(1, 1, 2);

		Assert.Equal(new[] { 1, 1, 2 }, MyDatabaseManager.loadLastPlayLevelFromDB());
		Assert.Equal(2, MyDatabaseManager.loadLastPlayLevelFromDB(1, 1));
		Assert.Equal(2, MyDatabaseManager.loadLastPlayLevelFromDB(1, 2));
		Assert.Equal(1, MyDatabaseManager.loadLastPlayLevelFromDB(2, 1));
	}
}
