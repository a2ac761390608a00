/*
 * Main sets the preferences file, then passes the first all-digit argument (0 if none) and the
 * --swipe flag to Game.Start. It then reads standard input a line at a time until input ends or
 * Host.quit is set. Each line is split on spaces. Run returns false for an unknown command, and
 * then the usage is printed. Wrong numbers, missing words or unknown key names are reported as a
 * bad command.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Starts the game at level 0 (then at the level given, if any; --swipe picks the swipe world and mission selects)
// and takes one typed command a line until standard input ends.
static class Program
{
	static void Main(string[] args)
	{
		Host.UsePrefsFile("playerprefs.txt");
		int first = args.Where(a => a.All(char.IsDigit)).Select(int.Parse).FirstOrDefault();
		Game.Start(first, args.Contains("--swipe"));
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (word.Length > 0 && !Run(word))
					Console.WriteLine("commands: tap X Y | swipe X1 Y1 X2 Y2 | key Menu|Escape | move NAME X Y Z | wait S | show | prefs");
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("bad command: " + line);
			}
		}
	}

	static bool Run(string[] word)
	{
		switch (word[0])
		{
			case "tap": Host.Tap(N(word[1]), N(word[2])); return true;
			case "swipe": Host.Swipe(N(word[1]), N(word[2]), N(word[3]), N(word[4])); return true;
			// Key names match case-insensitively, so "key escape" works.
			case "key": Host.Key(Enum.Parse<KeyCode>(word[1], true)); return true;
			case "wait": Host.Wait(N(word[1])); return true;
			case "show": Console.Write(Host.Describe()); return true;
			case "prefs": Console.Write(Host.Prefs()); return true;
			case "move":
				if (!Host.Move(word[1], new Vector3(N(word[2]), N(word[3]), N(word[4]))))
					Console.WriteLine("no object named " + word[1]);
				return true;
		}
		return false;
	}

	/// <summary>
	/// Invariant culture, so "1.5" parses the same in every locale.
	/// </summary>
	static float N(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}
