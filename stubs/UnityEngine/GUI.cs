// Stand-in for the Unity engine: immediate-mode GUI (IMGUI). Controls are hit-tested against the
// player's mouse events through GUI.matrix, groups, scroll views and layout areas, and what the
// last Repaint drew is kept for the player's printout. Nothing is rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum EventType { MouseDown, MouseUp, KeyDown, Layout, Repaint }

	public class Event
	{
		public EventType type;
		/// <summary>Screen pixels, origin at the top left.</summary>
		public Vector2 mousePosition;
		public char character;
		public KeyCode keyCode;
		internal bool used;
		public static Event current { get; internal set; }
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public RectOffset margin = new RectOffset { left = 4, right = 4, top = 4, bottom = 4 };
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle box = new GUIStyle { name = "box" };
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle FindStyle(string styleName)
		{
			if(styleName == "label") return label;
			if(styleName == "box") return box;
			foreach(GUIStyle style in customStyles) if(style.name == styleName) return style;
			return null;
		}

		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle style = FindStyle(styleName);
			if(style != null) return style;
			Debug.LogError("Unable to find style '" + styleName + "' in skin '" + name + "'");
			return new GUIStyle();
		}
	}

	public static class GUI
	{
		internal static List<string> drawn = new List<string>();
		private static Stack<Vector2> offsets = new Stack<Vector2>();
		internal static Vector2 offset;
		internal static object hot, focus;
		private static MonoBehaviour owner;
		private static int controls;
		private static GUISkin defaultSkin = new GUISkin();
		private static GUISkin _skin;

		public static GUISkin skin { get { return _skin ?? defaultSkin; } set { _skin = value; } }
		public static Matrix4x4 matrix;
		public static Color color;
		public static bool enabled;
		/// <summary>
		/// Nothing in this stub reads depth, so it does not set the order of input or drawing among
		/// behaviours, unlike Unity, where GUI.depth does.
		/// </summary>
		public static int depth;

		/// <summary>Called by the player before each behaviour's OnGUI.</summary>
		internal static void Begin(MonoBehaviour behaviour)
		{
			owner = behaviour;
			controls = 0;
			offsets.Clear();
			offset = Vector2.zero;
			matrix = Matrix4x4.identity;
			color = Color.white;
			enabled = true;
			_skin = null;
			GUILayout.Reset();
		}

		internal static void Push(float x, float y) { offsets.Push(offset); offset = new Vector2(offset.x + x, offset.y + y); }
		internal static void Pop() { if(offsets.Count > 0) offset = offsets.Pop(); }

		internal static Rect ToScreen(Rect r)
		{
			Vector2 p = matrix.Apply(new Vector2(r.x + offset.x, r.y + offset.y));
			return new Rect(p.x, p.y, r.width * matrix.scale.x, r.height * matrix.scale.y);
		}

		internal static void Record(string kind, Rect screen, string text)
		{
			if(Event.current.type == EventType.Repaint) drawn.Add(kind + " " + screen + (text == null ? "" : " " + text.Replace("\n", " / ")));
		}

		/// <summary>A press inside makes the control hot; the release inside it is the click.</summary>
		private static bool Click(Rect screen, out Vector2 at)
		{
			object id = Tuple.Create(owner, ++controls);
			Event e = Event.current;
			at = e.mousePosition;
			if(!enabled || e.used) return false;
			if(e.type == EventType.MouseDown && screen.Contains(e.mousePosition)) { hot = id; focus = null; e.used = true; }
			if(e.type == EventType.MouseUp && id.Equals(hot))
			{
				hot = null;
				e.used = true;
				return screen.Contains(e.mousePosition);
			}
			return false;
		}

		internal static bool Button(string kind, Rect position, string text)
		{
			Rect screen = ToScreen(position);
			Record(kind, screen, text);
			return Click(screen, out Vector2 at);
		}

		public static bool Button(Rect position, string text) { return Button("button", position, text); }

		public static bool Toggle(Rect position, bool value, string text)
		{
			Rect screen = ToScreen(position);
			Record("toggle", screen, (value ? "[x] " : "[ ] ") + text);
			return Click(screen, out Vector2 at) ? !value : value;
		}

		private static int Grid(Rect position, int selected, string[] names, int xCount)
		{
			Rect screen = ToScreen(position);
			string[] shown = (string[])names.Clone();
			if(selected >= 0 && selected < shown.Length) shown[selected] = "*" + shown[selected] + "*";
			Record("grid", screen, string.Join(" | ", shown));
			if(!Click(screen, out Vector2 at) || names.Length == 0) return selected;
			int rows = (names.Length + xCount - 1) / xCount;
			int column = (int)((at.x - screen.x) / (screen.width / xCount));
			int row = (int)((at.y - screen.y) / (screen.height / rows));
			int index = row * xCount + column;
			return index < names.Length ? index : selected;
		}

		public static int SelectionGrid(Rect position, int selected, string[] contents, int xCount, GUIStyle style)
		{
			return Grid(position, selected, contents, xCount);
		}

		public static int SelectionGrid(Rect position, int selected, Texture[] contents, int xCount, GUIStyle style)
		{
			return Grid(position, selected, Array.ConvertAll(contents, t => t == null ? "(none)" : t.name), xCount);
		}

		/// <summary>
		/// This does nothing in this stub, so no control can later be found or focused by this
		/// name, unlike Unity, which keeps the name for GUI.FocusControl.
		/// </summary>
		public static void SetNextControlName(string name) { }

		/// <summary>A press inside gives it the keyboard focus; it then takes typed characters and backspace.</summary>
		public static string TextField(Rect position, string text)
		{
			object id = Tuple.Create(owner, ++controls);
			Rect screen = ToScreen(position);
			Event e = Event.current;
			if(enabled && !e.used && e.type == EventType.MouseDown && screen.Contains(e.mousePosition)) { focus = id; e.used = true; }
			if(!e.used && e.type == EventType.KeyDown && id.Equals(focus))
			{
				if(e.keyCode == KeyCode.Backspace) { if(text.Length > 0) text = text.Substring(0, text.Length - 1); }
				else if(e.character != '\0' && !char.IsControl(e.character)) text += e.character;
				e.used = true;
			}
			Record("textfield", screen, "\"" + text + "\"" + (id.Equals(focus) ? " (focused)" : ""));
			return text;
		}

		/// <summary>
		/// In this stub the text area never takes input and gives back the text unchanged, unlike
		/// Unity, where it is editable like a text field.
		/// </summary>
		public static string TextArea(Rect position, string text) { Record("textarea", ToScreen(position), text); return text; }
		public static void Box(Rect position, string text) { Record("box", ToScreen(position), text); }
		public static void DrawTexture(Rect position, Texture image) { Record("texture", ToScreen(position), image == null ? "(none)" : image.name); }

		public static void BeginGroup(Rect position) { Push(position.x, position.y); }
		public static void EndGroup() { Pop(); }

		/// <summary>
		/// The returned scroll position is always the one passed in, nothing is clipped, no
		/// scrollbars are drawn and both always-show flags are ignored, unlike Unity, which returns
		/// the position the user scrolled to.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			Push(position.x - scrollPosition.x - viewRect.x, position.y - scrollPosition.y - viewRect.y);
			return scrollPosition;
		}

		public static void EndScrollView() { Pop(); }
	}

	public class GUILayoutOption
	{
		internal bool isWidth;
		internal float value;
	}

	/// <summary>Stacks controls vertically, a line of text 20 pixels high, a picture 64.</summary>
	public static class GUILayout
	{
		private class Frame { public float x, y, width; }
		private static Stack<Frame> frames = new Stack<Frame>();
		internal static Rect lastRect;

		internal static void Reset()
		{
			frames.Clear();
			frames.Push(new Frame { width = Screen.width });
		}

		private static Rect Next(float width, float height, GUIStyle style)
		{
			Frame f = frames.Peek();
			lastRect = new Rect(f.x, f.y, width < 0 ? f.width : width, height);
			f.y += height + (style == null ? 0 : style.margin.bottom);
			return lastRect;
		}

		public static void BeginArea(Rect screenRect)
		{
			GUI.Push(screenRect.x, screenRect.y);
			frames.Push(new Frame { width = screenRect.width });
		}

		public static void EndArea() { frames.Pop(); GUI.Pop(); }

		public static void BeginVertical()
		{
			Frame f = frames.Peek();
			frames.Push(new Frame { x = f.x, y = f.y, width = f.width });
		}

		public static void EndVertical()
		{
			Frame child = frames.Pop();
			frames.Peek().y = child.y;
		}

		public static void Label(string text, GUIStyle style)
		{
			// Each line is 20 pixels high whatever the style's font and however wide the text is,
			// unlike Unity, which measures the content with the style.
			GUI.Record("label", GUI.ToScreen(Next(-1, 20 * text.Split('\n').Length, style)), text);
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			float width = -1, height = 100;
			foreach(GUILayoutOption o in options) if(o.isWidth) width = o.value; else height = o.value;
			Rect r = Next(width, height, null);
			GUI.Push(r.x - scrollPosition.x, r.y - scrollPosition.y);
			frames.Push(new Frame { width = r.width });
			return scrollPosition;
		}

		public static void EndScrollView() { frames.Pop(); GUI.Pop(); }

		public static GUILayoutOption Width(float width) { return new GUILayoutOption { isWidth = true, value = width }; }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption { value = height }; }

		public static bool Button(Texture image, GUIStyle style)
		{
			return GUI.Button("button", Next(-1, 64, style), image == null ? "(none)" : "[" + image.name + "]");
		}

		public static void Box(Texture image)
		{
			GUI.Record("box", GUI.ToScreen(Next(-1, 64, GUI.skin.box)), image == null ? "(none)" : "[" + image.name + "]");
		}
	}

	public static class GUILayoutUtility
	{
		public static Rect GetLastRect() { return GUILayout.lastRect; }
	}
}
