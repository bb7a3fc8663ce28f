// The engine's part that no stand-in type holds: the objects of the scenes, the frame loop and the typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Game {
	public const string Help = "commands: click NAME, frames N, look, prefs";
	private readonly Dictionary<string, Action> scenes;
	private readonly HashSet<GameObject> started = new HashSet<GameObject>();
	private int buttonCount;
	public string scene { get; private set; }

	// A new run of the program: nothing stored yet, time running, sound on, and the menu loaded.
	public Game() {
		scenes = new Dictionary<string, Action> {
			{ "MenuScene", Menu }, { "CarSelectScene", CarSelect }, { "GameModeScene", GameMode }, { "LoadingScene", Loading }
		};
		PlayerPrefs.stored.Clear();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Load("MenuScene");
	}

	public void Run(string line) {
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		int count;
		if (words[0] == "click" && arg != "") {
			Click(arg);
		} else if (words[0] == "frames" && int.TryParse(arg, out count)) {
			for (; count > 0; count--) {
				Frame();
			}
		} else if (words[0] == "look") {
			Look();
		} else if (words[0] == "prefs") {
			foreach (KeyValuePair<string, int> pref in PlayerPrefs.stored) {
				Console.WriteLine(pref.Key + " = " + pref.Value);
			}
		} else if (words[0] != "") {
			Console.WriteLine(Help);
		}
	}

	// Start once for each active object not started yet, then Update and LateUpdate for the objects
	// active when the frame began; after the frame, a level that a script asked for replaces the scene.
	public void Frame() {
		List<GameObject> live = GameObject.scene.Where(g => g.activeInHierarchy).ToList();
		foreach (GameObject g in live) {
			if (Alive(g) && started.Add(g)) {
				g.SendMessage("Start");
			}
		}
		foreach (string step in new[] { "Update", "LateUpdate" }) {
			foreach (GameObject g in live) {
				if (Alive(g)) {
					g.SendMessage(step);
				}
			}
		}
		if (Application.levelToLoad != null) {
			Load(Application.levelToLoad);
		}
	}

	private static bool Alive(GameObject g) {
		return g.activeInHierarchy && GameObject.scene.Contains(g);
	}

	private void Load(string level) {
		Application.levelToLoad = null;
		if (!scenes.ContainsKey(level)) {
			Console.WriteLine(level + " is not built yet");
			return;
		}
		GameObject.scene.Clear();
		started.Clear();
		buttonCount = 0;
		scene = level;
		scenes[level]();
		Console.WriteLine("loaded " + level);
	}

	// The pointer over the collider, a frame with the button pressed, then a frame with it released.
	private void Click(string name) {
		GameObject target = GameObject.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy && g.GetComponent<Collider>() != null);
		if (target == null) {
			Console.WriteLine("nothing to click named " + name);
			return;
		}
		Input.mousePosition = target.transform.position;
		Input.buttonDown = true;
		Frame();
		Input.buttonDown = false;
		Input.buttonUp = true;
		Frame();
		Input.buttonUp = false;
	}

	private void Look() {
		Console.WriteLine("scene " + scene);
		foreach (GameObject g in GameObject.scene.Where(o => o.activeInHierarchy)) {
			SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
			TextMesh mesh = g.GetComponent<TextMesh>();
			GUIText gui = g.GetComponent<GUIText>();
			if (sprite != null) {
				Console.WriteLine("sprite " + g.name + (sprite.sprite.name != g.name ? ": " + sprite.sprite.name : "") + (sprite.color.Equals(Color.gray) ? " (gray)" : ""));
			}
			if (mesh != null || gui != null) {
				Console.WriteLine("text " + g.name + ": " + (mesh != null ? mesh.text : gui.text));
			}
		}
		Console.WriteLine("volume " + AudioListener.volume);
		SoundactiveScript music = Find<SoundactiveScript>();
		if (music != null) {
			string[] on = new[] { music.m1, music.m2, music.m3 }.Where(m => m.activeSelf).Select(m => m.name).ToArray();
			Console.WriteLine("music on: " + (on.Length > 0 ? string.Join(", ", on) : "none"));
		}
	}

	private static T Find<T>() where T : Component {
		return GameObject.scene.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	private static GameObject Make(string name, GameObject parent) {
		GameObject g = new GameObject(name);
		if (parent != null) {
			g.transform.parent = parent.transform;
		}
		return g;
	}

	// An object with a blank placeholder sprite named after what it shows.
	private static GameObject Picture(string name, GameObject parent, Sprite sprite = null) {
		GameObject g = Make(name, parent);
		g.AddComponent<SpriteRenderer>().sprite = sprite ?? new Sprite(name);
		return g;
	}

	// Each button of a scene has a place of its own, away from everything else.
	private GameObject Button(string name, GameObject parent) {
		GameObject g = Picture(name, parent);
		g.AddComponent<Collider>();
		g.transform.position = new Vector3(-100 - 3 * buttonCount++, 50, 0);
		return g;
	}

	private GameObject Panel(string name, params string[] buttons) {
		GameObject panel = Make(name, null);
		foreach (string button in buttons) {
			Button(button, panel);
		}
		return panel;
	}

	private static T Script<T>(bool withSound) where T : Component, new() {
		GameObject g = Make(typeof(T).Name, null);
		if (withSound) {
			g.AddComponent<AudioSource>();
		}
		return g.AddComponent<T>();
	}

	private static Camera MainCamera() {
		GameObject g = Make("Main Camera", null);
		g.tag = "MainCamera";
		g.transform.position = new Vector3(0, 0, -10);
		return g.AddComponent<Camera>();
	}

	private void Menu() {
		MainCamera();
		MenuScript menu = Script<MenuScript>(true);
		menu.buttons = Panel("buttons", "Start", "More", "Rate", "Setting");
		menu.soundsScreen = Panel("soundsScreen", "close", "music", "sound", "m1", "m2", "m3");
		SoundScript sound = menu.soundsScreen.AddComponent<SoundScript>();
		sound.msc = Picture("msc", menu.soundsScreen);
		sound.msci = Picture("msci", menu.soundsScreen);
		sound.sond = Picture("sond", menu.soundsScreen);
		sound.mu1 = Picture("mu1", menu.soundsScreen);
		sound.mu2 = Picture("mu2", menu.soundsScreen);
		sound.mu3 = Picture("mu3", menu.soundsScreen);
		menu.soundsScreen.SetActive(false);
		SoundactiveScript music = Script<SoundactiveScript>(false);
		music.m1 = Make("track 1", null);
		music.m2 = Make("track 2", null);
		music.m3 = Make("track 3", null);
		// SoundactiveScript turns on the chosen track on the first frame.
		music.m1.SetActive(false);
		music.m2.SetActive(false);
		music.m3.SetActive(false);
	}

	private void CarSelect() {
		MainCamera();
		CarSelectSceneScript select = Script<CarSelectSceneScript>(true);
		for (int n = 1; n <= 6; n++) {
			Sprite[] colours = (Sprite[])typeof(CarSelectSceneScript).GetField("car" + n).GetValue(select);
			for (int m = 1; m <= 6; m++) {
				colours[m - 1] = new Sprite("car " + n + " colour " + m);
			}
			select.bars[n - 1] = new Sprite("bar of car " + n);
			if (n > 1) {
				select.costs[n - 2] = new Sprite("price " + (50000 * n + 50000));
			}
		}
		Panel("carbtm", "c", "c1", "c2", "c3", "c4", "c5");
		Panel("colors", "1", "2", "3", "4", "5", "6");
		Panel("choice", "back", "play");
		select.car = Picture("car", null, select.car1[0]).GetComponent<SpriteRenderer>();
		select.bar = Picture("bar", null, select.bars[0]).GetComponent<SpriteRenderer>();
		select.locked = Picture("locked", null);
		select.cost = Picture("cost", select.locked, select.costs[0]).GetComponent<SpriteRenderer>();
		select.locked.SetActive(false);
		select.more = Picture("more", null);
		select.needDollor = Make("needDollor", select.more).AddComponent<GUIText>();
		Button("close", select.more);
		select.more.SetActive(false);
		select.sure = Picture("sure", null);
		Button("yes", select.sure);
		Button("no", select.sure);
		select.sure.SetActive(false);
		select.dollors = Make("dollors", null).AddComponent<TextMesh>();
	}

	private void GameMode() {
		MainCamera();
		Script<GameModeScript>(true);
		Panel("buttons", "1", "2", "back");
	}

	private void Loading() {
		Script<LoadingScript>(false);
	}
}
