// Stand-in for the Unity engine: renderers, text, audio as records, assets loaded from
// Resources/ on disk, the orthographic camera and the raycast.
using System;
using System.IO;

namespace UnityEngine
{
	public class Texture : Object { }
	public class AudioClip : Object { }

	public class TextAsset : Object
	{
		public string text = string.Empty;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
		}
	}

	/// <summary>Draws nothing; its box is at the object's position, sized by its scale.</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		private Material shared = new Material();
		private bool owned;

		/// <summary>As in the engine, reading gives this renderer its own copy of an assigned material.</summary>
		public Material material
		{
			get
			{
				if(!owned) { shared = new Material(shared); owned = true; }
				return shared;
			}
			set { shared = value; owned = false; }
		}

		internal Material current { get { return shared; } }
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class Collider : Component
	{
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	/// <summary>Plays nothing: what it plays is recorded for the player's printout.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		private bool muted;

		public bool mute
		{
			get { return muted; }
			set
			{
				if(value != muted) Player.Record((value ? "mute " : "unmute ") + name);
				muted = value;
			}
		}

		public void Play()
		{
			Player.Record("play " + (clip == null ? "(none)" : clip.name) + " on " + name + (loop ? " loop" : "") + (volume != 1 ? " volume " + volume.ToString(System.Globalization.CultureInfo.InvariantCulture) : "") + (muted ? " muted" : ""));
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Player.Record("play " + (oneShot == null ? "(none)" : oneShot.name) + " on " + name + " once" + (muted ? " muted" : ""));
		}
	}

	/// <summary>Its clips are art that the stand-in does not have: playing is recorded.</summary>
	public class Animation : Behaviour
	{
		public bool Play()
		{
			Player.Record("animation " + gameObject.path);
			return true;
		}
	}

	/// <summary>Reads Resources/ beside the game's binary: text gives TextAsset, images Texture, audio AudioClip.</summary>
	public static class Resources
	{
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type type)
		{
			string folder = Path.GetDirectoryName(Path.Combine(root, path));
			if(!Directory.Exists(folder)) return null;
			foreach(string file in Directory.GetFiles(folder, Path.GetFileName(path) + ".*"))
			{
				Object asset;
				switch(Path.GetExtension(file).ToLowerInvariant())
				{
					case ".txt": case ".bytes": case ".csv":
						asset = new TextAsset { text = File.ReadAllText(file) }; break;
					case ".png": case ".jpg": case ".jpeg":
						asset = new Texture(); break;
					case ".wav": case ".ogg": case ".mp3":
						asset = new AudioClip(); break;
					default: continue;
				}
				asset.name = Path.GetFileNameWithoutExtension(file);
				if(type.IsInstanceOfType(asset)) return asset;
			}
			return null;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	/// <summary>One orthographic camera looking down +z from (0, 0, -10); it shows orthographicSize units above and below the centre.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 1;
		private static Camera _main;

		public static Camera main
		{
			get
			{
				if(_main == null)
				{
					GameObject go = new GameObject("Main Camera");
					go.transform.position = new Vector3(0, 0, -10);
					_main = go.AddComponent<Camera>();
					DontDestroyOnLoad(go);
				}
				return _main;
			}
		}

		private float unit { get { return Screen.height / 2f / orthographicSize; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * unit + Screen.width / 2f, (p.y - c.y) * unit + Screen.height / 2f, p.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3((p.x - Screen.width / 2f) / unit + c.x, (p.y - Screen.height / 2f) / unit + c.y, c.z), new Vector3(0, 0, 1));
		}
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName)
		{
			switch(layerName) { case "Default": return 0; case "Button": return 8; default: return -1; }
		}
	}

	public static class Physics
	{
		/// <summary>Hits the nearest active collider on the mask whose box the ray passes through.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach(Component c in Engine.components)
			{
				Collider collider = c as Collider;
				if(collider == null || !Engine.Live(collider) || (layerMask & (1 << collider.gameObject.layer)) == 0) continue;
				Bounds b = collider.bounds;
				if(ray.origin.x < b.min.x || ray.origin.x > b.max.x || ray.origin.y < b.min.y || ray.origin.y > b.max.y) continue;
				float d = b.min.z - ray.origin.z;
				if(d < 0 || d > distance || d >= nearest) continue;
				nearest = d;
				hit.collider = collider;
			}
			return hit.collider != null;
		}
	}
}
