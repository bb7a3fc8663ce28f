// The engine's part that no stand-in type holds: the objects of the scenes, the frame loop and the typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each level is built by one of the private scene methods, and every object it makes lands in the
/// shared GameObject.scene list; Run turns typed commands into frames, clicks and simulated driving
/// over that list.
/// </summary>
public class Game {
	public const string Help = "commands: click NAME, frames N, look, prefs, drive Z, crash";
	/// <summary>
	/// Maps each level name that Load accepts to the method that builds it; a name missing here is
	/// reported by Load, and the current scene stays.
	/// </summary>
	private readonly Dictionary<string, Action> scenes;
	/// <summary>
	/// Holds the objects that have had Start. Load clears it, so each object of a new scene gets
	/// Start on its first frame; HashSet.Add returns false for one already started.
	/// </summary>
	private readonly HashSet<GameObject> started = new HashSet<GameObject>();
	/// <summary>
	/// Counts the buttons made since the last Load, so Button can give each one its own x.
	/// </summary>
	private int buttonCount;
	public string scene { get; private set; }

	// A new run of the program: nothing stored yet, time running, sound on, and the menu loaded.
	public Game() {
		scenes = new Dictionary<string, Action> {
			{ "MenuScene", Menu }, { "CarSelectScene", CarSelect }, { "GameModeScene", GameMode }, { "LoadingScene", Loading }, { "PlayScene", Play }
		};
		// These statics outlive a Game, so each new Game, one per test, starts from the same empty
		// prefs, running time and full volume.
		PlayerPrefs.stored.Clear();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Load("MenuScene");
	}

	public void Run(string line) {
		// Splits at the first space only: "click total distance" gives the word "click" and the
		// name "total distance".
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		int count;
		float z;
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
		} else if (words[0] == "drive" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out z)) {
			Drive(z);
		} else if (words[0] == "crash") {
			Crash();
		} else if (words[0] != "") {
			Console.WriteLine(Help);
		}
	}

	// Start once for each active object not started yet, then the physics step, then Update and
	// LateUpdate for the objects active when the frame began; after the frame, a level that a script
	// asked for replaces the scene.
	private void Frame(Action physics = null) {
		// The list is a snapshot, so an object made during this frame gets its Start and Update
		// only in the next frame.
		List<GameObject> live = GameObject.scene.Where(g => g.activeInHierarchy).ToList();
		foreach (GameObject g in live) {
			// Alive is checked again because a script called earlier in the frame may have
			// destroyed or hidden g.
			if (Alive(g) && started.Add(g)) {
				g.SendMessage("Start");
			}
		}
		if (physics != null) {
			physics();
		}
		// Every Update finishes before any LateUpdate, so each LateUpdate sees the positions that
		// all the Updates set.
		foreach (string step in new[] { "Update", "LateUpdate" }) {
			foreach (GameObject g in live) {
				if (Alive(g)) {
					g.SendMessage(step);
				}
			}
		}
		// Contacts run after the scripts, so they judge the traffic cars where this frame left
		// them.
		Contacts();
		// A LoadLevel call inside a script does not cut the frame short: the scene is swapped only
		// here, after the frame.
		if (Application.levelToLoad != null) {
			Load(Application.levelToLoad);
		}
	}

	private static bool Alive(GameObject g) {
		// Destroy and Prefab take objects out of the scene list, so such an object counts as dead
		// even while it is still active.
		return g.activeInHierarchy && GameObject.scene.Contains(g);
	}

	private void Load(string level) {
		// Cleared first, so that a bad name is not tried again after every later frame.
		Application.levelToLoad = null;
		if (!scenes.ContainsKey(level)) {
			Console.WriteLine("there is no scene named " + level);
			return;
		}
		// Cleared before the builder runs, because each GameObject the builder makes adds itself
		// to this list. Resetting buttonCount makes the new scene's buttons start again at x -100.
		GameObject.scene.Clear();
		started.Clear();
		buttonCount = 0;
		scene = level;
		scenes[level]();
		Console.WriteLine("loaded " + level);
	}

	// The pointer over the collider, a frame with the button pressed, then a frame with it released.
	private void Click(string name) {
		// Takes the first match in scene order. A name used twice, like "restart" in pauseview and
		// failedview, gives whichever copy is active, or the first made if both are.
		GameObject target = GameObject.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy && g.GetComponent<Collider>() != null);
		if (target == null) {
			Console.WriteLine("nothing to click named " + name);
			return;
		}
		// The stub camera's ray keeps this x and y, so the raycast hits the target unless another
		// collider lies within half a unit of it and nearer in z.
		Input.mousePosition = target.transform.position;
		Input.buttonDown = true;
		Frame();
		// Each flag stays up for exactly one frame, so GetMouseButtonDown and GetMouseButtonUp are
		// each true once per click.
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
				// The sprite's name is printed only when it differs from the object's name.
				// Picture's default sprite is named after its object, so a plain picture prints
				// only that name.
				Console.WriteLine("sprite " + g.name + (sprite.sprite.name != g.name ? ": " + sprite.sprite.name : "") + (sprite.color.Equals(Color.gray) ? " (gray)" : ""));
			}
			if (mesh != null || gui != null) {
				// When an object has both a TextMesh and a GUIText, the TextMesh text is printed.
				Console.WriteLine("text " + g.name + ": " + (mesh != null ? mesh.text : gui.text));
			}
		}
		Console.WriteLine("volume " + AudioListener.volume);
		SoundactiveScript music = Find<SoundactiveScript>();
		if (music != null) {
			// A track counts as on by its own activeSelf flag, not by whether its parents are
			// active.
			string[] on = new[] { music.m1, music.m2, music.m3 }.Where(m => m.activeSelf).Select(m => m.name).ToArray();
			Console.WriteLine("music on: " + (on.Length > 0 ? string.Join(", ", on) : "none"));
		}
		Transform car = PlayerCar();
		if (car != null) {
			Console.WriteLine("car " + car.name + " at z " + car.position.z);
			Console.WriteLine("camera at z " + Camera.main.transform.position.z);
			foreach (GameObject g in Traffic()) {
				Vector3 p = g.transform.position;
				// A traffic car whose y angle is exactly 180 is printed as turned.
				Console.WriteLine("traffic " + g.name + " in lane " + p.x + " at z " + p.z + (g.transform.localEulerAngles.y == 180 ? ", turned" : ""));
			}
			foreach (GameObject g in GameObject.scene.Where(o => o.name == "road")) {
				Console.WriteLine("road at z " + g.transform.position.z);
			}
		}
	}

	// The player's car of the loaded scene, if it has one.
	private static Transform PlayerCar() {
		Transform car = SelectplaycarScript.car;
		// The static car outlives its scene; checking the scene list keeps a car from an earlier
		// load from being returned.
		return car != null && GameObject.scene.Contains(car.gameObject) ? car : null;
	}

	private static List<GameObject> Traffic() {
		// Prefabs are out of the scene list, so only their copies match.
		return GameObject.scene.Where(g => g.tag == "TraficCArs" && g.activeInHierarchy).ToList();
	}

	// Stands in for the car's own driving: in the physics step of a frame, the car moves to z and the
	// colliders it passed on the way are sent to its scripts in order as triggers.
	private void Drive(float z) {
		Transform car = PlayerCar();
		if (car == null) {
			Console.WriteLine("no car to drive here");
			return;
		}
		// Move runs as the physics step of one frame, so that frame's Update already sees the car
		// at z.
		Frame(() => Move(car, z));
	}

	private static void Move(Transform car, float z) {
		float from = car.position.z;
		// Collects colliders in the half-open range from the start to z, excluding the start and
		// including z, nearest first. Driving from 84 to 200 passes the first road piece's
		// pathremover at 100 but not its pathIncreaser at 1500.
		List<GameObject> passed = GameObject.scene.Where(g => g != car.gameObject && g.activeInHierarchy && g.GetComponent<Collider>() != null
			&& g.transform.position.z > Math.Min(from, z) && g.transform.position.z <= Math.Max(from, z))
			.OrderBy(g => Math.Abs(g.transform.position.z - from)).ToList();
		// The car is moved before the triggers, so OnTriggerEnter finds it already at z.
		car.position = new Vector3(car.position.x, car.position.y, z);
		foreach (GameObject g in passed) {
			// Checked again because an earlier trigger handler may have removed a later collider.
			if (Alive(g)) {
				car.gameObject.SendMessage("OnTriggerEnter", g.GetComponent<Collider>());
			}
		}
	}

	// Stands in for the physics: the nearest traffic car and the player's car touch.
	private void Crash() {
		Transform car = PlayerCar();
		// "Nearest" compares z only and ignores the lane.
		GameObject other = car == null ? null : Traffic().OrderBy(g => Math.Abs(g.transform.position.z - car.position.z)).FirstOrDefault();
		if (other == null) {
			Console.WriteLine("no traffic car to crash into");
			return;
		}
		Touch(car.gameObject, other);
	}

	// After each frame, two traffic cars in one lane less than 5 apart in z touch.
	private static void Contacts() {
		List<GameObject> traffic = Traffic();
		List<GameObject[]> touching = new List<GameObject[]>();
		// Each unordered pair is checked once. In one lane, cars at z 10 and 14 touch, since 4 is
		// less than 5; cars at 10 and 15 do not.
		for (int a = 0; a < traffic.Count; a++) {
			for (int b = a + 1; b < traffic.Count; b++) {
				Vector3 pa = traffic[a].transform.position;
				Vector3 pb = traffic[b].transform.position;
				if (pa.x == pb.x && Math.Abs(pa.z - pb.z) < 5) {
					touching.Add(new[] { traffic[a], traffic[b] });
				}
			}
		}
		// All pairs are found before any handler runs, so every pair is judged by the positions at
		// the end of the frame.
		foreach (GameObject[] pair in touching) {
			Touch(pair[0], pair[1]);
		}
	}

	private static void Touch(GameObject a, GameObject b) {
		// Each side receives the other's collider; a side that has no Collider gets a Collision
		// whose collider is null.
		a.SendMessage("OnCollisionEnter", new Collision(b.GetComponent<Collider>()));
		b.SendMessage("OnCollisionEnter", new Collision(a.GetComponent<Collider>()));
	}

	private static T Find<T>() where T : Component {
		// Gives the first component of type T in scene order, or null.
		return GameObject.scene.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	// A prefab is kept outside the scene: only its copies are found, hit and updated.
	private static GameObject Prefab(GameObject g) {
		// Only the scene list is changed: the object and its children stay linked, so Instantiate
		// can still copy them, and each copy joins the scene when it is made.
		GameObject.scene.Remove(g);
		for (int k = 0; k < g.transform.childCount; k++) {
			Prefab(g.transform.GetChild(k).gameObject);
		}
		return g;
	}

	private static GameObject Make(string name, GameObject parent) {
		GameObject g = new GameObject(name);
		if (parent != null) {
			// The stub parent setter keeps the world position, so the new object stays at the
			// origin in world space.
			g.transform.parent = parent.transform;
		}
		return g;
	}

	// An object with a blank placeholder sprite named after what it shows.
	private static GameObject Solid(string name, GameObject parent, float z) {
		GameObject g = Make(name, parent);
		// The Collider is what lets Click, Move, Crash and the raycast find this object; no
		// SpriteRenderer is added.
		g.AddComponent<Collider>();
		// Set after the parent, so z is relative to it: pathremover sits 100 ahead of its road.
		g.transform.localPosition = new Vector3(0, 0, z);
		return g;
	}

	private static TextMesh Text(string name, GameObject parent) {
		return Make(name, parent).AddComponent<TextMesh>();
	}

	private static GameObject Picture(string name, GameObject parent, Sprite sprite = null) {
		GameObject g = Make(name, parent);
		g.AddComponent<SpriteRenderer>().sprite = sprite ?? new Sprite(name);
		return g;
	}

	// Each button of a scene has a place of its own, away from everything else.
	private GameObject Button(string name, GameObject parent) {
		GameObject g = Picture(name, parent);
		g.AddComponent<Collider>();
		// The first three buttons of a scene go at x -100, -103 and -106, with y 50. A gap of 3 is
		// wider than the raycast's half-unit window, so each click hits only its own button.
		g.transform.position = new Vector3(-100 - 3 * buttonCount++, 50, 0);
		return g;
	}

	private GameObject Panel(string name, params string[] buttons) {
		GameObject panel = Make(name, null);
		foreach (string button in buttons) {
			// The buttons are children of the panel, so hiding the panel hides all of them through
			// activeInHierarchy.
			Button(button, panel);
		}
		return panel;
	}

	private static T Script<T>(bool withSound) where T : Component, new() {
		GameObject g = Make(typeof(T).Name, null);
		if (withSound) {
			// Scripts given true get an AudioSource, which their audio property returns.
			g.AddComponent<AudioSource>();
		}
		return g.AddComponent<T>();
	}

	private static Camera MainCamera() {
		GameObject g = Make("Main Camera", null);
		// The tag is what Camera.main looks for.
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
		// Starts hidden, so none of its buttons or pictures can be clicked until a script shows
		// it.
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
			// Reads the script's public arrays car1 to car6 by name and fills them by index, so
			// each must already exist with at least six slots. With n 2 and m 3 the sprite is "car
			// 2 colour 3".
			Sprite[] colours = (Sprite[])typeof(CarSelectSceneScript).GetField("car" + n).GetValue(select);
			for (int m = 1; m <= 6; m++) {
				colours[m - 1] = new Sprite("car " + n + " colour " + m);
			}
			select.bars[n - 1] = new Sprite("bar of car " + n);
			if (n > 1) {
				// Cars 2 to 6 get a price at index n - 2: car 3 costs 50000 * 3 + 50000 = 200000
				// and sits in costs[1].
				select.costs[n - 2] = new Sprite("price " + (50000 * n + 50000));
			}
		}
		Panel("carbtm", "c", "c1", "c2", "c3", "c4", "c5");
		Panel("colors", "1", "2", "3", "4", "5", "6");
		Panel("choice", "back", "play");
		select.car = Picture("car", null, select.car1[0]).GetComponent<SpriteRenderer>();
		select.bar = Picture("bar", null, select.bars[0]).GetComponent<SpriteRenderer>();
		select.locked = Picture("locked", null);
		// A child of locked, so it is hidden and shown with it.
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
		select.dollors = Text("dollors", null);
	}

	private void GameMode() {
		MainCamera();
		Script<GameModeScript>(true);
		Panel("buttons", "1", "2", "back");
	}

	private void Loading() {
		Script<LoadingScript>(false);
	}

	private void Play() {
		Camera cam = MainCamera();
		cam.transform.position = new Vector3(157, 10, 69);
		cam.gameObject.AddComponent<camaraScript>();
		TraficGenratorScript generator = cam.gameObject.AddComponent<TraficGenratorScript>();
		foreach (string vehicle in new[] { "car1", "car2", "car3", "car4", "policecar", "truck", "bus", "ambulance" }) {
			// Each vehicle becomes an out-of-scene prefab with a collider, and is stored in the
			// generator field named after it, such as car1Prefab. GetField returns null for a name
			// that has no field.
			GameObject prefab = Prefab(Solid(vehicle, null, 0));
			prefab.tag = "TraficCArs";
			prefab.AddComponent<Rigidbody>();
			prefab.AddComponent<Traficcardestoryscript>();
			typeof(TraficGenratorScript).GetField(vehicle + "Prefab").SetValue(generator, prefab);
		}
		generator.parent = Make("traffic", null).transform;
		GameObject road = Make("road", null);
		// Two trigger colliders, at local z 100 and 1500 on each road.
		Solid("pathremover", road, 100);
		Solid("pathIncreaser", road, 1500);
		Prefab(road);
		GameObject roads = Make("roads", null);
		// The first road piece is an in-scene copy at x 151.3691 and z 0, so its triggers sit at
		// world z 100 and 1500.
		GameObject piece = (GameObject)UnityEngine.Object.Instantiate(road, new Vector3(151.3691f, 0, 0), Quaternion.identity);
		piece.transform.parent = roads.transform;
		GameObject buttons = Panel("buttons", "pause");
		GameObject pauseview = Panel("pauseview", "resume", "restart", "menu");
		pauseview.SetActive(false);
		GameObject failedview = Panel("failedview", "restart", "menu", "garage");
		failedview.SetActive(false);
		GameObject adddollor = Make("adddollor", failedview);
		adddollor.SetActive(false);
		TextMesh added = adddollor.AddComponent<TextMesh>();
		TextMesh distance = Text("distance", buttons);
		// Six texts on failedview, handed out below by index in this order.
		TextMesh[] results = new[] { "balance", "total distance", "cars passed", "coins for distance", "coins for cars passed", "coins in all" }
			.Select(name => Text(name, failedview)).ToArray();
		Transform wreck = Make("wreck", null).transform;
		Script<playscensounds>(true).cam = cam;
		SelectplaycarScript select = Script<SelectplaycarScript>(false);
		for (int n = 1; n <= 6; n++) {
			GameObject[] colours = (GameObject[])typeof(SelectplaycarScript).GetField("car" + n).GetValue(select);
			for (int m = 1; m <= 6; m++) {
				GameObject car = Solid("car " + n + " colour " + m, null, 84);
				// Made at local z 84, then placed at world x 154.5 and z 84.
				car.transform.position = new Vector3(154.5f, 0, 84);
				car.tag = "CAR";
				car.AddComponent<Rigidbody>();
				Make("body", car);
				// All 36 cars share the same camera, wreck parent and interface objects.
				failed1 failed = car.AddComponent<failed1>();
				failed.wheel = Make("wheel", car);
				failed.camra = cam.transform;
				failed.parent = wreck;
				failed.cam = cam;
				failed.buttons = buttons;
				failed.failedview = failedview;
				failed.pauseview = pauseview;
				failed.distancetext = distance;
				failed.Dollorstext = results[0];
				failed.totaldistance = results[1];
				failed.overtaketext = results[2];
				failed.totaldistanceDolarText = results[3];
				failed.overtakedollarText = results[4];
				failed.totaldollorText = results[5];
				failed.adddollor = adddollor.transform;
				failed.adddollortext = added;
				PathIncreaserScript path = car.AddComponent<PathIncreaserScript>();
				path.pathprefab = road;
				path.parent = roads.transform;
				path.one = piece;
				// All 36 cars start hidden, so none of them gets Start until a script shows one.
				car.SetActive(false);
				colours[m - 1] = car;
			}
		}
	}
}
