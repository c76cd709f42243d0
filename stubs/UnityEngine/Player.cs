// Stand-in for the Unity engine: the console player. It loads scenes from the builders that the
// game registers, runs frames at a fixed step, takes commands one a line and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Player
	{
		/// <summary>Seconds of one frame.</summary>
		public const float Step = 0.02f;
		private static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static List<Event> events = new List<Event>();
		private static List<string> records = new List<string>();
		internal static bool quitting;
		public static TextWriter Out = Console.Out;

		/// <summary>Exceptions thrown by scripts since the last Reset.</summary>
		public static List<Exception> Errors = new List<Exception>();
		/// <summary>Everything played since the last Reset: sounds and animations.</summary>
		public static List<string> Played = new List<string>();
		public static bool Quitted { get { return quitting; } }

		public static void Register(string name, Action build) { scenes[name] = build; }

		internal static void Record(string what) { records.Add(what); Played.Add(what); }

		/// <summary>Destroys every object, those kept across loads too, and starts time and input afresh.</summary>
		public static void Reset()
		{
			foreach(GameObject go in Engine.objects.ToArray()) Engine.DestroyNow(go);
			Engine.pendingDestroy.Clear();
			Engine.coroutines.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Input.held = Input.down = Input.up = false;
			Input.keys.Clear();
			events.Clear();
			records.Clear();
			Played.Clear();
			Errors.Clear();
			GUI.drawn.Clear();
			GUI.hot = GUI.focus = null;
			quitting = false;
			Application.pendingLevel = null;
		}

		/// <summary>Destroys all but the objects kept with DontDestroyOnLoad and builds the scene.</summary>
		public static bool Load(string name)
		{
			if(!scenes.TryGetValue(name, out Action build))
			{
				Out.WriteLine("Scene '" + name + "' is missing: no builder is registered for it.");
				return false;
			}
			foreach(GameObject go in Engine.objects.ToArray()) if(!Engine.Kept(go)) Engine.DestroyNow(go);
			Application.loadedLevelName = name;
			Engine.building = true;
			try { build(); }
			finally { Engine.AwakeAll(); }
			return true;
		}

		/// <summary>Start, Update, coroutines, LateUpdate, then OnGUI for each input event, Layout and Repaint.</summary>
		public static void Frame()
		{
			Engine.frameCount++;
			Time.deltaTime = Step * Time.timeScale;
			Time.time += Time.deltaTime;
			Engine.Run("Start");
			Engine.Run("Update");
			Engine.StepCoroutines();
			Engine.Run("LateUpdate");
			events.Add(new Event { type = EventType.Layout });
			events.Add(new Event { type = EventType.Repaint });
			foreach(Event e in events)
			{
				Event.current = e;
				if(e.type == EventType.Repaint) GUI.drawn.Clear();
				foreach(Component c in Engine.components.ToArray())
				{
					if(!(c is MonoBehaviour mb) || !Engine.Live(mb) || !mb.started || Engine.FindMethod(mb.GetType(), "OnGUI") == null) continue;
					GUI.Begin(mb);
					Engine.Call(mb, "OnGUI");
				}
			}
			events.Clear();
			Engine.EndOfFrame();
			Input.down = Input.up = false;
			Input.keys.Clear();
			string level = Application.pendingLevel;
			Application.pendingLevel = null;
			if(level != null) Load(level);
		}

		public static void Wait(float seconds)
		{
			for(int i = 0; i < Math.Round(seconds / Step) && !quitting; i++) Frame();
		}

		/// <summary>Finds an active object by name or by a path ending in Parent/Child.</summary>
		public static GameObject Find(string path)
		{
			foreach(GameObject go in Engine.objects)
				if(go.active && (go.path == path || go.path.EndsWith("/" + path))) return go;
			return null;
		}

		/// <summary>Presses and releases the mouse at a screen point whose origin is at the bottom left.</summary>
		public static void Press(float x, float y)
		{
			Input.mouse = new Vector3(x, y, 0);
			Vector2 gui = new Vector2(x, Screen.height - y);
			Input.down = Input.held = true;
			events.Add(new Event { type = EventType.MouseDown, mousePosition = gui });
			Frame();
			Input.up = true;
			Input.held = false;
			events.Add(new Event { type = EventType.MouseUp, mousePosition = gui });
			Frame();
		}

		/// <summary>Runs one command of the console player, then one frame more so that a new scene starts and draws.</summary>
		public static void Execute(string line)
		{
			string[] part = line.Trim().Split(new[] { ' ' }, 2);
			string arg = part.Length > 1 ? part[1] : string.Empty;
			switch(part[0])
			{
				case "tap":
					GameObject go = Find(arg);
					Collider collider = go == null ? null : go.GetComponent<Collider>();
					if(collider == null) { Out.WriteLine("Nothing tappable is named '" + arg + "'."); return; }
					Vector3 p = Camera.main.WorldToScreenPoint(collider.bounds.center);
					Press(p.x, p.y);
					break;
				case "click":
					string[] xy = arg.Split(' ');
					Press(float.Parse(xy[0], CultureInfo.InvariantCulture), Screen.height - float.Parse(xy[1], CultureInfo.InvariantCulture));
					break;
				case "key":
					Input.keys.Add(arg);
					KeyCode code = Enum.TryParse(arg, true, out KeyCode k) ? k : KeyCode.None;
					events.Add(new Event { type = EventType.KeyDown, keyCode = code, character = arg.Length == 1 ? arg[0] : '\0' });
					Frame();
					break;
				case "type":
					foreach(char c in arg)
					{
						Input.keys.Add(char.ToLowerInvariant(c).ToString());
						events.Add(new Event { type = EventType.KeyDown, character = c });
					}
					Frame();
					break;
				case "wait":
					Wait(float.Parse(arg, CultureInfo.InvariantCulture));
					return;
				case "show":
					return;
				default:
					Out.WriteLine("Commands: tap NAME, click X Y, key K, type TEXT, wait S, show, quit.");
					return;
			}
			if(!quitting) Frame();
		}

		/// <summary>The scene, the objects that show text, a texture or take taps, the GUI of the last repaint and what played since the last printout.</summary>
		public static string Show()
		{
			StringBuilder b = new StringBuilder();
			b.Append("== ").Append(Application.loadedLevelName).Append(" (time ").Append(Time.time.ToString("0.00", CultureInfo.InvariantCulture)).Append(Time.timeScale == 0 ? ", paused" : "").Append(")\n");
			foreach(GameObject go in Engine.objects)
			{
				if(!go.active) continue;
				TextMesh text = go.GetComponent<TextMesh>();
				Renderer r = go.renderer;
				Collider collider = go.GetComponent<Collider>();
				bool tappable = collider != null && go.layer == LayerMask.NameToLayer("Button");
				if(text == null && (r == null || !r.enabled) && !tappable) continue;
				Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
				b.Append("  ").Append(go.path);
				if(text != null) b.Append(" \"").Append(text.text.Replace("\n", " / ")).Append('"');
				if(r != null && r.enabled)
				{
					Material m = r.current;
					b.Append(" [").Append(m.mainTexture == null ? "-" : m.mainTexture.name).Append(']');
					if(m.color != Color.white) b.Append(' ').Append(m.color);
					if(m.mainTextureOffset != Vector2.zero) b.Append(" offset ").Append(m.mainTextureOffset);
				}
				b.Append(" at (").Append(p.x.ToString("0", CultureInfo.InvariantCulture)).Append(", ").Append((Screen.height - p.y).ToString("0", CultureInfo.InvariantCulture)).Append(')');
				if(tappable) b.Append(" tap");
				b.Append('\n');
			}
			foreach(string control in GUI.drawn) b.Append("  gui ").Append(control).Append('\n');
			foreach(string record in records) b.Append("  ").Append(record).Append('\n');
			records.Clear();
			return b.ToString();
		}

		/// <summary>Loads the first scene and reads commands until quit, the end of input or Application.Quit.</summary>
		public static void Run(string scene, TextReader input)
		{
			if(!Load(scene)) return;
			Frame();
			Out.Write(Show());
			string line;
			while(!quitting && (line = input.ReadLine()) != null)
			{
				if(line.Trim() == "quit") break;
				if(line.Trim().Length == 0) continue;
				Out.WriteLine("> " + line.Trim());
				Execute(line);
				Out.Write(Show());
			}
			if(quitting) Out.WriteLine("Application.Quit");
		}
	}
}
