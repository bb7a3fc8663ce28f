// Stand-in for Unity 4's UnityEngine, not the engine: objects, components, the scene and its hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		// Copies the object with its children and components into the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Unity's Instantiate copies any Object; this stub casts to GameObject, so a component
			// passed here throws. MemberwiseClone leaves copied fields pointing at the original
			// objects.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.localEulerAngles = rotation.eulerAngles;
			return copy;
		}

		public static void Destroy(Object obj) {
			GameObject go = obj as GameObject;
			Component component = obj as Component;
			// Unity destroys at the end of the frame; here the object and its children leave the
			// scene at once.
			if (go != null) {
				if (go.transform.parent != null) {
					go.transform.parent.children.Remove(go.transform);
				}
				go.Unlist();
			} else if (component != null) {
				component.gameObject.components.Remove(component);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			owner.components.Add(copy);
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		public static void print(object message) {
			Console.WriteLine(message);
		}
	}

	public sealed class GameObject : Object {
		// The objects of the loaded scene in the order they were made. A prefab is taken out of it.
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;
		public string tag { get; set; }
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			tag = "Untagged";
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			active = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name) {
			return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag) {
			return scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		// Calls the named method, private ones too, of each script on this object, as Unity's SendMessage does.
		public void SendMessage(string methodName, object value = null) {
			// Unity reports an error by default when no script has the method; this stub does
			// nothing then.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) {
				MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
					method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
				}
			}
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			foreach (Component component in components) {
				if (!(component is Transform)) {
					component.CopyTo(copy);
				}
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}

		internal void Unlist() {
			scene.Remove(this);
			foreach (Transform child in transform.children) {
				child.gameObject.Unlist();
			}
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		// No rotation or scale is kept, so the world position is the parent's plus the local one.
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// A new parent keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 keep = position;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = keep;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) {
			return children[index];
		}

		public void Translate(float x, float y, float z) {
			localPosition = localPosition + new Vector3(x, y, z);
		}
	}
}
