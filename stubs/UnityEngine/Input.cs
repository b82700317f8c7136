// Stand-in for the Unity engine: the viewer's keys, buttons, axes and mouse, set by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Tab = 9,
		Return = 13,
		Escape = 27,
		Alpha0 = 48,
		Alpha1,
		Alpha2,
		Alpha3,
		Alpha4,
		Alpha5,
		Alpha6,
		Alpha7,
		Alpha8,
		Alpha9,
		UpArrow = 273,
		DownArrow,
		PageUp = 280,
		PageDown
	}

	public static class Input
	{
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		internal static List<Event> events = new List<Event>();

		private static Dictionary<string, float> axes = new Dictionary<string, float>();

		private static HashSet<string> buttons = new HashSet<string>();

		public static Vector3 mousePosition;

		internal static Vector2 guiMousePosition
		{
			get { return new Vector2(mousePosition.x, Screen.height - mousePosition.y); }
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		public static bool GetButton(string buttonName)
		{
			return buttons.Contains(buttonName);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static void ResetInputAxes()
		{
			axes.Clear();
		}

		// Host side: GetKeyDown is true in the next frame, and the GUI gets a KeyDown.
		public static void PressKey(KeyCode key)
		{
			keysDown.Add(key);
			events.Add(new Event { type = EventType.KeyDown, mousePosition = guiMousePosition });
		}

		public static void TypeText(string text)
		{
			foreach (char c in text)
			{
				events.Add(new Event { type = EventType.KeyDown, character = c, mousePosition = guiMousePosition });
			}
		}

		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		// Fire1, Fire2 and Fire3 are the left, right and middle mouse buttons.
		public static void SetButton(string buttonName, bool down)
		{
			if (down ? buttons.Add(buttonName) : buttons.Remove(buttonName))
			{
				int button = new List<string> { "Fire1", "Fire2", "Fire3" }.IndexOf(buttonName);
				if (button >= 0)
				{
					events.Add(new Event { type = down ? EventType.MouseDown : EventType.MouseUp, button = button, mousePosition = guiMousePosition });
				}
			}
		}

		// Screen position, y up; dragging while a mouse button is held.
		public static void MoveMouse(float x, float y)
		{
			mousePosition = new Vector3(x, y, 0f);
			if (buttons.Overlaps(new[] { "Fire1", "Fire2", "Fire3" }))
			{
				events.Add(new Event { type = EventType.MouseDrag, mousePosition = guiMousePosition });
			}
		}

		internal static void Reset()
		{
			keysDown.Clear();
			events.Clear();
			axes.Clear();
			buttons.Clear();
			mousePosition = Vector3.zero;
		}
	}
}
