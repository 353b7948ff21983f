// The start: does the host's part of a Unity player. It loads 0_MainMenu, then reads the player's
// commands from standard input, one a line, until input ends or the game quits.
using System;
using UnityEngine;

public static class Program {

	public static void Main () {
		Scenes.Register ();
		Host.Tell = Console.WriteLine;
		Host.Load ("0_MainMenu");
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			if (line == "" || line.StartsWith ("#")) continue;
			if (Console.IsInputRedirected) Console.WriteLine ("> " + line);
			try {
				Player.Do (line);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is NullReferenceException || e is InvalidCastException) {
				Console.WriteLine ("bad command: " + line);
			}
		}
	}
}
