// Stand-in for Unity 4's UnityEngine, not the engine: physics, camera, input, rendering, sound, levels and saved settings.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
	}

	public class Collision {
		public Collision(Collider collider) {
			this.collider = collider;
		}

		public Collider collider { get; private set; }
	}

	public class Rigidbody : Component {
	}

	public static class Physics {
		// Hits the active collider within half a unit of the ray's x and y, the nearest in z first.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			foreach (GameObject g in GameObject.scene.Where(o => o.activeInHierarchy && o.GetComponent<Collider>() != null).OrderBy(o => o.transform.position.z)) {
				Vector3 p = g.transform.position;
				if (Math.Abs(p.x - ray.origin.x) <= 0.5f && Math.Abs(p.y - ray.origin.y) <= 0.5f) {
					hit.collider = g.GetComponent<Collider>();
					return true;
				}
			}
			return false;
		}
	}

	public class Camera : Component {
		public static Camera main {
			get {
				GameObject g = GameObject.scene.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null);
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		// The pointer is given in world units: the ray keeps its x and y and looks along z.
		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
		// The host sets each for one frame: the frame the button goes down, then the frame it comes up.
		public static bool buttonDown;
		public static bool buttonUp;

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && buttonDown;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && buttonUp;
		}
	}

	public class Sprite : Object {
		public Sprite(string name) {
			this.name = name;
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class GUIText : Component {
		public string text = "";
	}

	public class AudioSource : Component {
		public void Play() {
			Console.WriteLine("sound: " + name);
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class Application {
		// The level asked for; as in Unity, the rest of the frame still runs and the host loads it afterwards.
		public static string levelToLoad;

		public static void LoadLevel(string name) {
			levelToLoad = name;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("open URL: " + url);
		}
	}

	public static class PlayerPrefs {
		// Kept in memory for the run of the program. A missing key reads 0.
		public static readonly SortedDictionary<string, int> stored = new SortedDictionary<string, int>();

		public static int GetInt(string key) {
			int value;
			stored.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value) {
			stored[key] = value;
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class Screen {
		public static bool showCursor = true;
	}
}
