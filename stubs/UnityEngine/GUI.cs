// Stand-in for the Unity engine: the immediate-mode GUI. It renders nothing: the Repaint pass keeps what was drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum EventType
	{
		MouseDown = 0,
		MouseUp = 1,
		MouseDrag = 3,
		KeyDown = 4,
		Repaint = 7,
		Layout = 8,
		Used = 12
	}

	public class Event
	{
		public static Event current = new Event { type = EventType.Layout };

		public EventType type;

		public int button;

		public Vector2 mousePosition;

		public char character;

		public void Use()
		{
			type = EventType.Used;
		}
	}

	public class GUISkin : Object
	{
	}

	// One thing the Repaint pass drew: kind, screen rect, text or texture name, colour.
	public class Drawing
	{
		public string kind;

		public Rect rect;

		public string text;

		public Color color;
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static List<Drawing> drawn = new List<Drawing>();

		public static int depth;

		public static GUISkin skin;

		public static Color color = Color.white;

		public static Matrix4x4 matrix = Matrix4x4.identity;

		private static Stack<Vector2> groups = new Stack<Vector2>();

		private static Vector2 offset;

		private static string nextControlName;

		private static string focused;

		private static int dragging = -1;

		private static Vector2 dragFrom;

		private static Rect windowRect;

		private static Dictionary<int, Rect> moved = new Dictionary<int, Rect>();

		private static List<Action> windows = new List<Action>();

		private static int windowID;

		// GUI state is a script's own in each OnGUI call.
		internal static void BeginPass()
		{
			groups.Clear();
			offset = new Vector2(0f, 0f);
			color = Color.white;
			matrix = Matrix4x4.identity;
		}

		internal static void Reset()
		{
			drawn.Clear();
			focused = nextControlName = null;
			dragging = -1;
			moved.Clear();
			windows.Clear();
			Event.current = new Event { type = EventType.Layout };
		}

		private static void Draw(string kind, Rect rect, string text)
		{
			if (Event.current.type == EventType.Repaint)
			{
				drawn.Add(new Drawing { kind = kind, rect = new Rect(rect.x + offset.x, rect.y + offset.y, rect.width, rect.height), text = text, color = color });
			}
		}

		public static void Label(Rect position, string text)
		{
			Draw("Label", position, text);
		}

		public static void Label(Rect position, Texture image)
		{
			Draw("Label", position, image.name);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("Texture", position, image.name);
		}

		/// <summary>
		/// Reports a click on any MouseUp inside the rect, while Unity also requires that the mouse
		/// went down on this same button.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			Draw("Button", position, text);
			if (Event.current.type == EventType.MouseUp && position.Contains(Event.current.mousePosition))
			{
				Event.current.Use();
				return true;
			}
			return false;
		}

		public static void SetNextControlName(string name)
		{
			nextControlName = name;
		}

		public static void FocusControl(string name)
		{
			focused = name;
		}

		// Takes the typed characters while it has the focus.
		public static string TextField(Rect position, string text)
		{
			// Only a field named with SetNextControlName and focused with FocusControl takes keys
			// here; unlike Unity, a mouse click does not give it focus.
			string name = nextControlName;
			nextControlName = null;
			Event e = Event.current;
			if (name != null && name == focused && e.type == EventType.KeyDown && e.character != 0)
			{
				if (e.character == '\b')
				{
					text = text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
				}
				else if (e.character >= ' ')
				{
					text += e.character;
				}
				e.Use();
			}
			Draw("TextField", position, text);
			return text;
		}

		public static void BeginGroup(Rect position)
		{
			Vector2 origin = new Vector2(position.x, position.y);
			groups.Push(origin);
			offset += origin;
			Event.current.mousePosition -= origin;
		}

		public static void EndGroup()
		{
			Vector2 origin = groups.Pop();
			offset -= origin;
			Event.current.mousePosition += origin;
		}

		// The window's function runs when the script's OnGUI has returned, as in Unity; a window that
		// DragWindow moved comes back moved from the next call.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Rect rect;
			if (moved.TryGetValue(id, out rect))
			{
				moved.Remove(id);
			}
			else
			{
				rect = clientRect;
			}
			Draw("Window", rect, text);
			windows.Add(() =>
			{
				Event e = Event.current;
				if (e.type >= EventType.Repaint || e.type <= EventType.MouseDrag && (rect.Contains(e.mousePosition) || dragging == id))
				{
					windowRect = rect;
					windowID = id;
					BeginGroup(rect);
					func(id);
					EndGroup();
				}
			});
			return rect;
		}

		// Runs the windows' functions: for a mouse event only when the mouse is on the window, for a key never.
		internal static void EndOnGUI()
		{
			foreach (Action window in windows.ToArray())
			{
				try
				{
					window();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
			windows.Clear();
		}

		public static void DragWindow(Rect position)
		{
			Event e = Event.current;
			Vector2 mouse = e.mousePosition + offset;
			if (e.type == EventType.MouseDown && position.Contains(e.mousePosition))
			{
				dragging = windowID;
				dragFrom = mouse;
				e.Use();
			}
			else if (dragging == windowID && e.type == EventType.MouseDrag)
			{
				windowRect.x += mouse.x - dragFrom.x;
				windowRect.y += mouse.y - dragFrom.y;
				moved[windowID] = windowRect;
				dragFrom = mouse;
				e.Use();
			}
			else if (dragging == windowID && e.type == EventType.MouseUp)
			{
				dragging = -1;
			}
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUI.matrix = Matrix4x4.RotationAround(angle, pivotPoint) * GUI.matrix;
		}
	}
}
