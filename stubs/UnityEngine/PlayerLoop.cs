// Stand-in for the Unity engine: the player loop that the host steps, with Time, Application and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		private static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		private static List<MonoBehaviour> sleeping;

		internal static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();

		private static List<Coroutine> coroutines = new List<Coroutine>();

		private static GameObject _mouseOver;

		private static GameObject _mouseDownOn;

		private static bool _mouseDown;

		internal static int levelToLoad = -1;

		// The object under the mouse, named by the host: the stand-in has no picking.
		public static GameObject mouseOver;

		public static void AddLevel(string name, Action build)
		{
			levels.Add(new KeyValuePair<string, Action>(name, build));
		}

		// Builds a scene: what it adds wakes when the build ends.
		private static void Build(Action build)
		{
			sleeping = new List<MonoBehaviour>();
			try
			{
				build();
			}
			finally
			{
				List<MonoBehaviour> waking = sleeping;
				sleeping = null;
				waking.ForEach(Wake);
			}
		}

		internal static void Added(MonoBehaviour mb)
		{
			behaviours.Add(mb);
			if (sleeping != null)
			{
				sleeping.Add(mb);
			}
			else
			{
				Wake(mb);
			}
		}

		private static void Wake(MonoBehaviour mb)
		{
			if (mb)
			{
				Run(mb, "Awake");
			}
		}

		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			behaviours.RemoveAll(mb => !mb);
			MouseMessages();
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb && mb.enabled && !mb.started)
				{
					mb.started = true;
					if (Run(mb, "Start") is IEnumerator routine)
					{
						StartCoroutine(mb, routine);
					}
				}
			}
			Each("Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (Time.time >= c.resumeAt)
				{
					c.Resume();
				}
			}
			foreach (GameObject go in GameObject.all.ToArray())
			{
				foreach (Component c in go.GetComponents(typeof(IAdvancing)))
				{
					if (!(c is Behaviour b) || b.enabled)
					{
						((IAdvancing) c).Advance(deltaTime);
					}
				}
			}
			Each("LateUpdate");
			GUI.drawn.Clear();
			// Only Repaint and the host's queued events reach OnGUI; Unity also sends a Layout
			// event before each of them.
			Input.events.Add(new Event { type = EventType.Repaint, mousePosition = Input.guiMousePosition });
			foreach (Event e in Input.events.ToArray())
			{
				Event.current = e;
				Each("OnGUI");
			}
			Input.events.Clear();
			Input.keysDown.Clear();
			if (levelToLoad >= 0)
			{
				LoadLevel(levelToLoad);
			}
		}

		private static void LoadLevel(int index)
		{
			ClearScene();
			Application.loadedLevel = index;
			Build(levels[index].Value);
		}

		private static void ClearScene()
		{
			levelToLoad = -1;
			// Every object is destroyed; Unity spares those marked with DontDestroyOnLoad.
			foreach (GameObject go in GameObject.all.ToArray())
			{
				Object.Destroy(go);
			}
			behaviours.Clear();
			coroutines.Clear();
		}

		private static void Each(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb && mb.enabled && mb.started)
				{
					GUI.BeginPass();
					Run(mb, message);
					GUI.EndOnGUI();
				}
			}
		}

		private static void MouseMessages()
		{
			if (_mouseOver != mouseOver)
			{
				Message(_mouseOver, "OnMouseExit");
				Message(mouseOver, "OnMouseEnter");
				_mouseOver = mouseOver;
			}
			Message(mouseOver, "OnMouseOver");
			// No OnMouseDrag is sent while the button is held, unlike Unity.
			bool down = Input.GetButton("Fire1");
			if (down != _mouseDown)
			{
				_mouseDown = down;
				if (down)
				{
					_mouseDownOn = mouseOver;
					Message(mouseOver, "OnMouseDown");
				}
				else
				{
					Message(_mouseDownOn, "OnMouseUp");
					if (_mouseDownOn == mouseOver)
					{
						Message(mouseOver, "OnMouseUpAsButton");
					}
				}
			}
		}

		private static void Message(GameObject go, string message)
		{
			if (go)
			{
				go.SendMessage(message, null, SendMessageOptions.DontRequireReceiver);
			}
		}

		private static object Run(MonoBehaviour mb, string message)
		{
			MethodInfo method = mb.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			return method == null ? null : Call(mb, method, null);
		}

		// A script's exception is logged and the frame goes on, as in Unity.
		internal static object Call(object target, MethodInfo method, object[] args)
		{
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		private static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			c.Resume();
		}

		private class Coroutine
		{
			public MonoBehaviour owner;

			public IEnumerator routine;

			public float resumeAt;

			public void Resume()
			{
				try
				{
					if (owner && routine.MoveNext())
					{
						resumeAt = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
						return;
					}
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
				coroutines.Remove(this);
			}
		}

		// Clears the scene, the levels and the engine's state, for a new start.
		public static void Reset()
		{
			ClearScene();
			levels.Clear();
			Application.loadedLevel = 0;
			mouseOver = _mouseOver = _mouseDownOn = null;
			_mouseDown = false;
			Time.time = 0f;
			Application.externalEvals.Clear();
			Application.quitting = false;
			Input.Reset();
			GUI.Reset();
			RenderSettings.fog = false;
			RenderSettings.skybox = null;
			AudioListener.volume = 1f;
		}
	}

	// A component that the loop advances each frame (animation, particles, sound).
	internal interface IAdvancing
	{
		void Advance(float deltaTime);
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime;

		public static float time;
	}

	public static class Screen
	{
		public static int width = 640;

		public static int height = 480;

		public static bool showCursor = true;

		/// <summary>
		/// The fullscreen argument is ignored here.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}

		public static void LogException(Exception exception)
		{
			// Only the type and message are printed; Unity's console also logs the stack trace.
			LogError(exception.GetType().Name + ": " + exception.Message);
		}
	}

	public enum RuntimePlatform
	{
		WindowsPlayer,
		OSXWebPlayer,
		WindowsWebPlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;

		public static int loadedLevel;

		// The calls sent to the page, for the host to read.
		public static List<string> externalEvals = new List<string>();

		// Set by Quit: the host ends its loop.
		public static bool quitting;

		public static void ExternalEval(string script)
		{
			externalEvals.Add(script);
		}

		public static void Quit()
		{
			// Unity ignores Quit in the web player; this stub sets the flag on every platform, and
			// Demo's loop stops on it.
			quitting = true;
		}

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= PlayerLoop.levels.Count)
			{
				Debug.LogError("Level " + index + " couldn't be loaded");
				return;
			}
			PlayerLoop.levelToLoad = index;
		}

		public static void LoadLevel(string name)
		{
			int index = PlayerLoop.levels.FindIndex(level => level.Key == name);
			if (index < 0)
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded");
				return;
			}
			LoadLevel(index);
		}

		// The renderer's part: a blank PNG of the screen's size.
		public static void CaptureScreenshot(string filename)
		{
			// The file is written at once, with every pixel zero; Unity takes the shot at the end
			// of the frame.
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
			{
				z.Write(new byte[(Screen.width * 3 + 1) * Screen.height]);
			}
			using (BinaryWriter png = new BinaryWriter(File.Create(filename)))
			{
				png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
				Chunk(png, "IHDR", Bytes(Screen.width, Screen.height, 0x08020000, 0).AsSpan(0, 13).ToArray());
				Chunk(png, "IDAT", pixels.ToArray());
				Chunk(png, "IEND", new byte[0]);
			}
		}

		private static void Chunk(BinaryWriter png, string type, byte[] data)
		{
			byte[] body = new byte[4 + data.Length];
			System.Text.Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
			data.CopyTo(body, 4);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
				{
					crc = (crc >> 1) ^ (0xEDB88320 & (uint) -(int) (crc & 1));
				}
			}
			png.Write(Bytes(data.Length));
			png.Write(body);
			png.Write(Bytes((int) ~crc));
		}

		private static byte[] Bytes(params int[] values)
		{
			byte[] bytes = new byte[values.Length * 4];
			for (int i = 0; i < bytes.Length; i++)
			{
				bytes[i] = (byte) (values[i / 4] >> (24 - i % 4 * 8));
			}
			return bytes;
		}
	}
}
