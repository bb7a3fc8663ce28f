using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps static state (PlayerPrefs, the scripts' statics), so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the program as its start command does and types commands into it, keeping what it prints.
public class Play {
	private readonly StringWriter output = new StringWriter();
	public readonly Game game;

	public Play(params string[] commands) {
		Console.SetOut(output);
		game = new Game();
		Type(commands);
	}

	public string Type(params string[] commands) {
		output.GetStringBuilder().Clear();
		foreach (string command in commands) {
			game.Run(command);
		}
		return output.ToString();
	}

	public static bool Shown(string name) {
		return GameObject.Find(name) != null;
	}

	public static string SpriteOf(string name) {
		return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name;
	}

	public static bool Gray(string name) {
		return GameObject.Find(name).GetComponent<SpriteRenderer>().color.Equals(Color.gray);
	}
}
