// The host's part, as Unity's web player would play it: it sets the screen, builds the demo level in code
// (as a scene file would hold it), steps the frames and passes each line of standard input to Main Control
// as the page does. What the scripts send to the page is printed, one call a line.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

public static class Demo
{
	public static void Main(string[] args)
	{
		Screen.SetResolution(800, 600, false);
		Application.platform = RuntimePlatform.WindowsWebPlayer;
		PlayerLoop.AddLevel("Demo", Build);
		Application.LoadLevel(0);
		PlayerLoop.Step(0.0f);
		ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
		bool inputEnded = false;
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				lines.Enqueue(line);
			}
			inputEnded = true;
		});
		reader.IsBackground = true;
		reader.Start();
		while (!Application.quitting)
		{
			bool lastFrame = inputEnded;
			PlayerLoop.Step(1.0f / 60.0f);
			PrintPageCalls();
			string page;
			while (lines.TryDequeue(out page))
			{
				GameObject.Find("Main Control").SendMessage("Dispatch", page);
				PrintPageCalls();
			}
			if (lastFrame)
			{
				break;
			}
			Thread.Sleep(16);
		}
	}

	private static void PrintPageCalls()
	{
		Application.externalEvals.ForEach(Console.WriteLine);
		Application.externalEvals.Clear();
	}

	// The demo level: three cameras, Main Control, the audio listener and a cube.
	public static void Build()
	{
		Camera camera1 = AddCamera("Camera 1", new Vector3(0.0f, 5.0f, -15.0f), CameraModes.Controllable);
		Camera camera2 = AddCamera("Camera 2", new Vector3(15.0f, 8.0f, 0.0f), CameraModes.Controllable);
		Camera walkingCamera = AddCamera("Walking Camera", new Vector3(0.0f, 1.0f, -25.0f), CameraModes.Walking);
		walkingCamera.gameObject.AddComponent(typeof(CharacterController));
		((CameraControl)walkingCamera.GetComponent(typeof(CameraControl))).walking.GUINavigationArrows = Blank("Navigation Arrows", 150, 110);

		RenderSettings.skybox = new Material(Shader.Find("RenderFX/Skybox"));
		GameObject mainControl = new GameObject("Main Control");
		mainControl.AddComponent(typeof(Dispatcher));
		((Cameras)mainControl.GetComponent(typeof(Cameras))).ac = new Camera[] { camera1, camera2, walkingCamera };
		Cursors cursors = (Cursors)mainControl.GetComponent(typeof(Cursors));
		cursors.cursorArrow = Blank("Arrow Cursor", 8, 8);
		cursors.cursorHandpoint = Blank("Handpoint Cursor", 8, 8);
		cursors.cursorPan = Blank("Pan Cursor", 8, 8);
		((Windows)mainControl.GetComponent(typeof(Windows))).closeButtonTexture = Blank("Close Button", 12, 12);
		Backgrounds backgrounds = (Backgrounds)mainControl.AddComponent(typeof(Backgrounds));
		backgrounds.backgrounds = new GameObject[] { AddRenderer("Sky Backdrop").gameObject, AddRenderer("Studio Backdrop").gameObject };
		new GameObject("Main Audio Listener").AddComponent(typeof(AudioListener));

		Renderer cube = AddRenderer("Cube");
		Animation animation = (Animation)cube.gameObject.AddComponent(typeof(Animation));
		animation.AddClip(new AnimationClip { name = "Bounce", length = 1.0f }, "Bounce");
		animation.clip = new AnimationClip { name = "Spin", length = 2.0f };
		animation.AddClip(animation.clip, "Spin");
		AudioSource audio = (AudioSource)cube.gameObject.AddComponent(typeof(AudioSource));
		audio.clip = AudioClip.Create("Hum", 88200, 1, 44100, false);
		cube.gameObject.AddComponent(typeof(Events));
		cube.gameObject.AddComponent(typeof(ParticleEmitter));
		cube.gameObject.AddComponent(typeof(ParticleRenderer));
	}

	// A camera with its CameraControl looking at a target of its own at the centre.
	public static Camera AddCamera(string cameraName, Vector3 position, CameraModes cameraMode)
	{
		GameObject cameraObject = new GameObject(cameraName);
		cameraObject.transform.position = position;
		Camera camera = (Camera)cameraObject.AddComponent(typeof(Camera));
		CameraControl cameraControl = (CameraControl)cameraObject.AddComponent(typeof(CameraControl));
		cameraControl.cameraMode = cameraMode;
		cameraControl.target = new GameObject(cameraName + " Target").transform;
		return camera;
	}

	public static Renderer AddRenderer(string objectName)
	{
		Renderer renderer = (Renderer)new GameObject(objectName).AddComponent(typeof(Renderer));
		renderer.material = new Material(Shader.Find("Diffuse"));
		return renderer;
	}

	// A blank placeholder where the level wants a texture.
	public static Texture2D Blank(string textureName, int width, int height)
	{
		Texture2D texture = new Texture2D(width, height);
		texture.name = textureName;
		return texture;
	}
}
