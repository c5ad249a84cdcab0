using System;
using System.IO;

/// <summary>
/// The start: `mono Player.exe [SAVE_FOLDER]` builds the scene, runs the game and reads one command
/// a line from standard input until quit or the end of input.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Console.OutputEncoding = new System.Text.UTF8Encoding(false);
		Player.Start(args.Length > 0 ? args[0] : Path.Combine(Environment.CurrentDirectory, "save"));
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string shown = Player.Command(line);
			if (shown == null)
			{
				break;
			}
			Console.Write(shown);
			Console.Out.Flush();
		}
	}
}
