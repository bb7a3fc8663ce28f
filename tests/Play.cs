using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

	// A run of the driving scene with car 1 in colour 4, in mode "1" (one-way) or "2" (two-way).
	public static Play Run(string mode) {
		return new Play("click Start", "click 4", "click play", "click " + mode, "frames 2");
	}

	public static List<GameObject> Traffic() {
		return GameObject.scene.Where(g => g.tag == "TraficCArs").ToList();
	}

	public static string TextOf(string name) {
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	public static string SpriteOf(string name) {
		return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name;
	}

	public static bool Gray(string name) {
		return GameObject.Find(name).GetComponent<SpriteRenderer>().color.Equals(Color.gray);
	}
}
