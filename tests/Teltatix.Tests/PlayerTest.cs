using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the host's part for a test: a fresh engine, the page's lines, frames, and what came back.
public abstract class PlayerTest
{
	protected StringWriter log = new StringWriter();

	protected PlayerTest()
	{
		// PlayerLoop, Application and Dispatcher keep their state in statics, which is why tests
		// run one at a time; Reset comes first so nothing carries over.
		PlayerLoop.Reset();
		// Console output goes into log so tests can look for logged lines.
		Console.SetOut(log);
		Screen.SetResolution(800, 600, false);
		Application.platform = RuntimePlatform.WindowsWebPlayer;
	}

	// Builds the level (the example's demo level unless another is given) and runs its first frame.
	protected void Load(Action build = null)
	{
		PlayerLoop.AddLevel("Level", build ?? Demo.Build);
		Application.LoadLevel(0);
		PlayerLoop.Step(0f);
		Step();
	}

	protected void Step(int frames = 1)
	{
		for (int i = 0; i < frames; i++)
		{
			PlayerLoop.Step(1f / 60f);
		}
	}

	protected List<string> Page
	{
		get { return Application.externalEvals; }
	}

	// Passes a line as the page does; returns the calls it sent back.
	protected List<string> Dispatch(string line)
	{
		// Cleared first so the result holds only this line's calls; it is copied so a later
		// Dispatch cannot change it.
		Page.Clear();
		GameObject.Find("Main Control").SendMessage("Dispatch", line);
		return new List<string>(Page);
	}

	// The OnEvalResult argument that a line gives, or null.
	protected string Eval(string line)
	{
		List<string> calls = Dispatch(line);
		string prefix = "if (typeof OnEvalResult == 'function') OnEvalResult(";
		// Keeps the text between the prefix and the closing ");": "...OnEvalResult('Camera 1');"
		// gives "'Camera 1'". Anything but exactly one such call gives null.
		return calls.Count == 1 && calls[0].StartsWith(prefix) ? calls[0].Substring(prefix.Length, calls[0].Length - prefix.Length - 2) : null;
	}

	protected static T Get<T>(string objectName) where T : Component
	{
		return GameObject.Find(objectName).GetComponent<T>();
	}

	// Whether the page got this call, e.g. "OnClick('Cube')".
	protected bool Sent(string call)
	{
		// The ") " anchors the match to the start of the call after the typeof guard, so the tail
		// of a longer name does not match.
		return Page.Exists(line => line.Contains(") " + call));
	}

	// Main Control with the Dispatcher and these cameras, for a level of a test's own.
	protected static void AddMainControl(params Camera[] cameras)
	{
		GameObject mainControl = new GameObject("Main Control");
		mainControl.AddComponent(typeof(Dispatcher));
		((Cameras)mainControl.GetComponent(typeof(Cameras))).ac = cameras;
	}

	protected static bool Drawn(string text)
	{
		return GUI.drawn.Exists(drawing => drawing.text == text);
	}
}
