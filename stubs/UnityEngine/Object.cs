// Stand-in for the Unity engine (UnityEngine): the object model the scripts use —
// Object, GameObject, Component, Transform, Behaviour, MonoBehaviour, Coroutine.
// Objects that Resources.Load hands out, and all below them, are blank placeholders:
// Transform.Find makes a missing child and GetComponent<T> adds a missing T.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		private string object_name = string.Empty;
		public virtual string name { get { return object_name; } set { object_name = value; } }

		/// <summary>
		/// Only GameObjects can be copied in this stub: any other Object throws
		/// InvalidCastException, unlike Unity, which also instantiates components and assets.
		/// </summary>
		public static Object Instantiate(Object original) {
			GameObject go = (GameObject)original;
			GameObject copy = go.Copy(null);
			copy.name = go.name + "(Clone)";
			return copy;
		}

		/// <summary>
		/// This stub detaches the object and stops its behaviours and coroutines at once, while
		/// Unity delays destruction until after the current Update loop. A Component passed here
		/// throws InvalidCastException, whereas Unity removes just that component.
		/// </summary>
		public static void Destroy(Object obj) {
			GameObject go = (GameObject)obj;
			go.transform.parent = null;
			Host.roots.Remove(go.transform);
			go.Forget();
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool placeholder;
		internal bool in_scene;
		private bool active_self = true;
		public readonly Transform transform;
		public int layer;

		public GameObject(string name) : this(name, false, true) {
		}

		internal GameObject(string name, bool placeholder, bool in_scene) {
			this.name = name;
			this.placeholder = placeholder;
			this.in_scene = in_scene;
			transform = AddComponent<Transform>();
			if (in_scene) {
				Host.roots.Add(transform);
			}
		}

		public bool activeSelf { get { return active_self; } }
		public bool active { get { return active_self; } set { SetActive(value); } }
		public void SetActive(bool value) { active_self = value; }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component, new() {
			return (T)Attach(new T());
		}

		private Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			Host.Register(c);
			return c;
		}

		/// <summary>
		/// Below a placeholder, a missing T is added and returned in this stub, unlike Unity, which
		/// returns null when the object has no such component.
		/// </summary>
		public T GetComponent<T>() where T : Component, new() {
			T found = (T)GetComponent(typeof(T));
			if (found == null && placeholder) {
				found = AddComponent<T>();
			}
			return found;
		}

		public Component GetComponent(Type type) {
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public Component GetComponent(string type) {
			return components.Find(c => c.GetType().Name == type);
		}

		// Calls the method on every MonoBehaviour of this object that has it, private ones too.
		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour) {
					received |= Host.Call(c, methodName, value);
				}
			}
			if (!received) {
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		// An active object of the scene with that name, anywhere in the hierarchy.
		public static GameObject Find(string name) {
			foreach (Transform root in Host.roots.ToArray()) {
				GameObject found = root.FindActive(name);
				if (found != null) {
					return found;
				}
			}
			return null;
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name, placeholder, parent == null || parent.gameObject.in_scene);
			copy.active_self = active_self;
			copy.layer = layer;
			copy.transform.CopyPlace(transform);
			if (parent != null) {
				copy.transform.parent = parent;
			}
			foreach (Component c in components) {
				if (!(c is Transform)) {
					copy.Attach(c.Clone());
				}
			}
			foreach (Transform child in transform.children.ToArray()) {
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}

		internal void Forget() {
			foreach (Component c in components) {
				Host.Forget(c);
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Forget();
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component, new() { return gameObject.GetComponent<T>(); }

		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine) {
			return Host.StartCoroutine(this, routine);
		}
	}

	// A running coroutine: resumed once a frame by the host until it ends.
	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
	}

	public class Transform : Component {
		private Transform parent_transform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get { return parent_transform; }
			set {
				if (parent_transform != null) {
					parent_transform.children.Remove(this);
				} else {
					Host.roots.Remove(this);
				}
				parent_transform = value;
				if (value != null) {
					value.children.Add(this);
				} else if (gameObject.in_scene) {
					Host.roots.Add(this);
				}
			}
		}

		// Follows a "/" path of child names; below a placeholder a missing child is made.
		public Transform Find(string path) {
			Transform current = this;
			foreach (string part in path.Split('/')) {
				Transform next = current.children.Find(c => c.name == part);
				if (next == null && current.gameObject.placeholder) {
					next = new GameObject(part, true, current.gameObject.in_scene).transform;
					next.parent = current;
				}
				if (next == null) {
					return null;
				}
				current = next;
			}
			return current;
		}

		public void Translate(Vector3 translation) {
			localPosition = localPosition + rotation * translation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		internal void CopyPlace(Transform other) {
			localPosition = other.localPosition;
			localScale = other.localScale;
			rotation = other.rotation;
		}

		internal GameObject FindActive(string name) {
			if (!gameObject.activeSelf) {
				return null;
			}
			if (gameObject.name == name) {
				return gameObject;
			}
			foreach (Transform child in children) {
				GameObject found = child.FindActive(name);
				if (found != null) {
					return found;
				}
			}
			return null;
		}
	}
}
