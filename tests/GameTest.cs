using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the player, in a fresh save folder, with the printed lines captured.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string Save = Path.Combine(Path.GetTempPath(), "quiz-test-" + Guid.NewGuid().ToString("N"));
	protected readonly StringWriter Output = new StringWriter();
	protected readonly StringWriter Log = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly TextWriter error = Console.Error;
	readonly CultureInfo culture = CultureInfo.CurrentCulture;

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("ADS_READY", null);
		Environment.SetEnvironmentVariable("TAPJOY_BALANCE", null);
		Console.SetOut(Output);
		Console.SetError(Log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Console.SetError(error);
		CultureInfo.CurrentCulture = culture;
		Engine.Reset();
		Directory.Delete(Save, true);
	}

	/// <summary>
	/// Starts (or restarts) the game on the save folder.
	/// </summary>
	protected void Start()
	{
		Player.Start(Save);
	}

	/// <summary>
	/// Starts the game and closes the daily bonus dialog of the first run.
	/// </summary>
	protected void StartClosed()
	{
		Start();
		Click("CloseButton");
	}

	protected string Look()
	{
		return Player.Look();
	}

	protected void Click(string name)
	{
		Assert.Equal(string.Empty, Player.Command("click " + name));
	}

	protected void Wait(float seconds)
	{
		Player.Run(seconds);
	}

	protected static int Coins
	{
		get { return MyPlayerPrefsManager.loadCoin(); }
	}

	protected static MyQuestionManager Question
	{
		get { return GameObject.Find("/UI Root/Camera/PlayScreen").GetComponent<MyQuestionManager>(); }
	}

	/// <summary>
	/// Opens the play screen with the start button and lets the tiles pop up.
	/// </summary>
	protected void Play()
	{
		Click("StartButton");
		Wait(1f);
	}

	/// <summary>
	/// Clicks, for each letter of the answer (or of another word), the first free tile that has it.
	/// </summary>
	protected void Type(string word)
	{
		foreach (char letter in word.Where(c => c != ' '))
		{
			int i = Enumerable.Range(0, Question.optionsLength).First(o =>
				Question.options_texts[o] == letter.ToString() && Question.options_states[o] == MyOptionStatesEnum.NONSELECTED);
			Click((2000 + i).ToString());
		}
	}

	protected void SolveLevel()
	{
		Type(Question.answerInString);
	}
}
