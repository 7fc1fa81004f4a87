using System;
using UnityEngine;

// Starts the game's menus with the friends file given, then reads one input a line: a button's
// name is a tap on it, "back" the back key.
public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length != 1)
		{
			Console.WriteLine("usage: dotnet run --project example -- FRIENDS_FILE");
			return;
		}
		Scene scene = new Scene(args[0], "playerprefs.txt");
		Console.WriteLine(scene.Describe());
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Console.WriteLine(scene.Input(line));
		}
		// The engine writes PlayerPrefs when the game closes.
		PlayerPrefs.Save();
	}
}
