/*
 * Covers the dispatcher: what loading logs and sends first, how results come back as script text,
 * how errors are handled, the in-game command line with its history, and the number keys.
 */
using UnityEngine;
using Xunit;

public class DispatcherTests : PlayerTest
{
	[Fact]
	public void StartUpLogsVersionFindsComponentsAndSendsOnReady()
	{
		Load();
		Assert.Contains("Teltatix Assets verzió: 1.5.14  [2010-07-15]", log.ToString());
		Assert.Same(Get<Cameras>("Main Control"), Dispatcher.cameras);
		Assert.Same(Get<Windows>("Main Control"), Dispatcher.windows);
		Assert.True(GameObject.Find("Main Temporary"));
		Assert.Equal("if (typeof OnReady == 'function') OnReady();", Page[0]);
	}

	[Fact]
	public void DispatchAnswersWithTheValue()
	{
		Load();
		Assert.Equal("'Camera 1'", Eval("cameras.GetActiveCameraName()"));
	}

	[Fact]
	public void DispatchQuotesTextAndIsSilentOnVoidOrBadLines()
	{
		Load();
		Assert.Equal("2", Eval("cameras.GetCameraIndex('Walking Camera')"));
		Assert.Equal("0.5", Eval("0.5"));
		Assert.Equal("false", Eval("objects.GetOcclusion('Cube')"));
		// Text results keep their escapes, so the script text 'it\'s a \\ \n' comes back
		// unchanged. A line with a syntax error runs none of its statements, not even the valid
		// SetFOV, and a call to an unknown method is logged by name.
		Assert.Equal("'it\\'s a \\\\ \\n'", Eval("'it\\'s a \\\\ \\n'"));
		Assert.Empty(Dispatch("cameras.SetFOV(0, 30)"));
		Assert.Equal(30f, Get<Camera>("Camera 1").fieldOfView);
		Assert.Empty(Dispatch("cameras.SetFOV(0, 40); nonsense("));
		Assert.Equal(30f, Get<Camera>("Camera 1").fieldOfView);
		Assert.Contains("Syntax error", log.ToString());
		Assert.Empty(Dispatch("cameras.Fly(0)"));
		Assert.Contains("Fly", log.ToString());
	}

	[Fact]
	public void CommandLineRunsTypedLinesAndWalksTheHistory()
	{
		Load();
		Step(40);
		foreach (string line in new[] { "cameras.SetFOV(0, 25)", "cameras.SetFOV(0, 35)" })
		{
			Input.PressKey(KeyCode.Tab);
			Step();
			Input.TypeText(new string('\b', 30) + line);
			Step();
			Assert.Contains(GUI.drawn, drawing => drawing.kind == "TextField" && drawing.text == line);
			Input.PressKey(KeyCode.Return);
			Step();
		}
		Assert.Equal(35f, Get<Camera>("Camera 1").fieldOfView);
		Input.PressKey(KeyCode.Tab);
		Step();
		Assert.True(Drawn("Teltatix Assets verzió: 1.5.14  [2010-07-15]") && Drawn("Current fps: 60.0") && Drawn("Average fps: 60.0"));
		foreach (KeyCode key in new[] { KeyCode.UpArrow, KeyCode.PageUp, KeyCode.DownArrow, KeyCode.UpArrow })
		{
			Input.PressKey(key);
			Step();
		}
		Input.MoveMouse(450f, 30f);
		Input.SetButton("Fire1", true);
		Input.SetButton("Fire1", false);
		Step();
		Assert.Equal(25f, Get<Camera>("Camera 1").fieldOfView);
		Input.PressKey(KeyCode.Escape);
		Step();
		Assert.True(Application.quitting);
	}

	[Fact]
	public void NumberKeyFliesToThatCamera()
	{
		Load();
		Input.PressKey(KeyCode.Alpha2);
		Step();
		Assert.True(Sent("OnBeforeCameraChange('Camera 1', 'Camera 2')"));
	}
}
