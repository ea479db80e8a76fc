// Stand-in for the Unity engine (UnityEngine): what the scripts draw with. Nothing is
// drawn here; each part keeps what the scripts set, so the host and tests can read it.

namespace UnityEngine {
	public class Shader : Object {
		// Every shader asked for is there.
		public static Shader Find(string name) {
			return new Shader { name = name };
		}
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);
		public Shader shader;
		public Texture mainTexture;

		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component {
		private Material given_material;
		private Material own_material;
		// On first read, this renderer's own copy of the material it was given (a new one if none was).
		public Material material {
			get {
				if (own_material == null) {
					own_material = given_material == null ? new Material() : given_material.Copy();
				}
				return own_material;
			}
			set {
				given_material = value;
				own_material = null;
			}
		}
	}

	public class TextMesh : Component {
		public string text = string.Empty;
		public TextAnchor anchor;
	}

	public class Camera : Behaviour {
		public bool orthographic;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// The scene's first camera.
		public static Camera main {
			get {
				foreach (Transform root in Host.roots) {
					Camera c = root.gameObject.GetComponent(typeof(Camera)) as Camera;
					if (c != null) {
						return c;
					}
				}
				return null;
			}
		}
	}

	public class AudioClip : Object {
	}

	// Plays nothing: prints the clip's name as it is played or stopped.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		private bool playing;

		public void Play() {
			playing = true;
			Host.Print("play " + clip.name);
		}

		public void Stop() {
			if (playing) {
				Host.Print("stop " + clip.name);
			}
			playing = false;
		}
	}
}
