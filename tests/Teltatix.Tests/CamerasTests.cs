/*
 * Tests the cameras script object through Dispatch, whose returned list holds lines meant for the
 * page, and Eval, which renders a result as script text with strings quoted. The constructor loads
 * the default scene, and xUnit builds a new instance for each test. Each test therefore starts
 * with 'Camera 1' active at index 0, 'Camera 2' at 1 and 'Walking Camera' at 2.
 */
using UnityEngine;
using Xunit;

public class CamerasTests : PlayerTest
{
	public CamerasTests()
	{
		Load();
	}

	private static Vector3 Position(string objectName)
	{
		return GameObject.Find(objectName).transform.position;
	}

	[Fact]
	public void NamesIndexesAndComponents()
	{
		Assert.Equal("'Camera 2'", Eval("cameras.GetCameraName(1)"));
		Assert.Equal("'Camera 1'", Eval("cameras.GetActiveCameraName()"));
		Assert.Equal("2", Eval("cameras.GetCameraIndex(' WALKING camera ')"));
		Assert.Equal("-1", Eval("cameras.GetCameraIndex('Camera 4')"));
		Assert.Equal("'Camera 2 (Camera)'", Eval("cameras.GetCamera(1)"));
		Assert.Equal("'Camera 1 (Camera)'", Eval("cameras.GetActiveCamera()"));
		Assert.Equal("'Walking Camera (CameraControl)'", Eval("cameras.GetCameraControl(2)"));
	}

	[Fact]
	public void UnknownIndexOrNameChangesNothing()
	{
		Assert.Equal("''", Eval("cameras.GetCameraName(3)"));
		foreach (string line in new[] { "cameras.Match(3)", "cameras.Match('Camera 4', 1)", "cameras.Switch(-1)", "cameras.Switch('Camera 4')", "cameras.SetFOV(3, 20)", "cameras.SetFOV('Camera 4', 20)", "cameras.SetZoom('Camera 4', 2)", "cameras.SetCullingMask(-1, 2)" })
		{
			Assert.Empty(Dispatch(line));
		}
		Step();
		Assert.Equal("'Camera 1'", Eval("cameras.GetActiveCameraName()"));
		Assert.All(Object.FindObjectsOfType(typeof(Camera)), camera => Assert.True(((Camera)camera).fieldOfView == 60f && ((Camera)camera).cullingMask == -1));
	}

	[Fact]
	public void MatchFliesToTheCameraAndTellsThePage()
	{
		// Match sends OnBeforeCameraChange at once. At the 60 fps the command line reports, 15
		// frames is half of the 0.5 s flight, so no change has been sent yet and camera 1 is
		// between 0.1 and 20 from camera 2. By frame 35 the flight is over and camera 2 is
		// enabled.
		Assert.Equal(new[] { "if (typeof OnBeforeCameraChange == 'function') OnBeforeCameraChange('Camera 1', 'Camera 2')" }, Dispatch("cameras.Match('camera 2', 0.5)"));
		Step(15);
		Assert.False(Sent("OnCameraChange"));
		Assert.InRange(Vector3.Distance(Position("Camera 1"), Position("Camera 2")), 0.1f, 20f);
		Step(20);
		Assert.True(Sent("OnCameraChange('Camera 1', 'Camera 2')"));
		Assert.Equal("'Camera 2'", Eval("cameras.GetActiveCameraName()"));
		Assert.True(Get<Camera>("Camera 2").enabled && !Get<Camera>("Camera 1").enabled);
	}

	[Fact]
	public void MatchOnTheActiveCameraFliesBackAndOtherModesSwitch()
	{
		Dispatch("cameras.SetZoom(0, 3)");
		Step();
		// Matching the camera that is already active flies it back from zoom 3 to its loaded place
		// and reports a change from Camera 1 to itself. The walking camera is switched within the
		// Dispatch, with no frame stepped.
		Dispatch("cameras.Match(0, 0.5, true)");
		Step(35);
		Assert.True(Sent("OnCameraChange('Camera 1', 'Camera 1')"));
		Assert.Equal(new Vector3(0f, 5f, -15f), Position("Camera 1"));
		Assert.Contains("if (typeof OnCameraChange == 'function') OnCameraChange('Camera 1', 'Walking Camera')", Dispatch("cameras.Match(2, 5)"));
		Assert.Equal("'Walking Camera'", Eval("cameras.GetActiveCameraName()"));
	}

	[Fact]
	public void SwitchChangesAtOnce()
	{
		Assert.Equal(2, Dispatch("cameras.Switch('Camera 2')").Count);
		Assert.True(Sent("OnCameraChange('Camera 1', 'Camera 2')"));
		Assert.True(Get<Camera>("Camera 2").enabled && !Get<Camera>("Camera 1").enabled);
		Dispatch("cameras.Switch(0)");
		Assert.Equal("'Camera 1'", Eval("cameras.GetActiveCameraName()"));
	}

	[Fact]
	public void ResetCameraAlsoInMidFlight()
	{
		Dispatch("cameras.Match(1, 1)");
		Step(10);
		// Resetting 10 frames into a one-second flight ends the flight, leaves Camera 2 active and
		// puts Camera 1 back where it loaded. The second reset undoes a zoom on the now active
		// Camera 2.
		Dispatch("cameras.ResetCamera()");
		Assert.False(CameraControl.isCameraFlying);
		Assert.Equal("'Camera 2'", Eval("cameras.GetActiveCameraName()"));
		Assert.Equal(new Vector3(0f, 5f, -15f), Position("Camera 1"));
		Dispatch("cameras.SetZoomActive(4)");
		Step();
		Dispatch("cameras.ResetCamera()");
		Assert.Equal(new Vector3(15f, 8f, 0f), Position("Camera 2"));
	}

	[Fact]
	public void SetRotatingTurnsTheCamera()
	{
		Dispatch("cameras.SetRotating('Camera 1', true)");
		// Sixty frames of rotation give yaw 10. Turning rotation off on the active camera holds it
		// at 10 for sixty more frames.
		Step(60);
		Assert.Equal(10f, Get<Transform>("Camera 1").eulerAngles.y, 1);
		Dispatch("cameras.SetRotatingActive(false)");
		Step(60);
		Assert.Equal(10f, Get<Transform>("Camera 1").eulerAngles.y, 1);
	}

	[Fact]
	public void ZoomSetsTheDistance()
	{
		Dispatch("cameras.SetZoom(0, 20)");
		Step();
		// Zoom is expected to apply after a single frame: a zoom of 20 gives 20 units to the
		// target, and 50 percent gives 15.5.
		Assert.Equal(20f, Vector3.Distance(Position("Camera 1"), Position("Camera 1 Target")), 3);
		Dispatch("cameras.SetZoomInPercent('Camera 1', 50)");
		Step();
		Assert.Equal(15.5f, Vector3.Distance(Position("Camera 1"), Position("Camera 1 Target")), 3);
	}

	[Theory]
	[InlineData(500, 30f)]
	[InlineData(0, 1.29f)]
	public void ZoomInPercentIsClamped(int percent, float distance)
	{
		// The percent is clamped, so 500 gives a distance of 30 and 0 gives 1.29.
		Dispatch("cameras.SetZoomInPercentActive(" + percent + ")");
		Step();
		Assert.Equal(distance, Vector3.Distance(Position("Camera 1"), Position("Camera 1 Target")), 3);
	}

	[Fact]
	public void FieldOfViewAndCullingMask()
	{
		Dispatch("cameras.SetFOV('Camera 2', 40); cameras.SetFOVActive(30); cameras.SetCullingMask('Camera 2', 5)");
		Assert.Equal(30f, Get<Camera>("Camera 1").fieldOfView);
		Assert.Equal(40f, Get<Camera>("Camera 2").fieldOfView);
		Assert.Equal(5, Get<Camera>("Camera 2").cullingMask);
	}

	[Fact]
	public void PanWithTheLeftButton()
	{
		// At pan speed 1, five frames of Mouse X at -1 with the left button move the target to x
		// 5, one unit per frame against the mouse direction.
		Get<CameraControl>("Camera 1").controls.panSpeed = 1f;
		Dispatch("cameras.SetPanLeftButtonActive(true)");
		Input.MoveMouse(400f, 300f);
		Input.SetButton("Fire1", true);
		Input.SetAxis("Mouse X", -1f);
		Step(5);
		Assert.Equal(5f, Position("Camera 1 Target").x, 3);
		Assert.True(Drawn("Pan Cursor"));
	}

	[Fact]
	public void AnaglyphFollowsTheActiveCamera()
	{
		// The eyes copy the active camera's culling mask and sit 0.035 apart. After a frame, a red
		// full-width layer and a cyan one are drawn. Switching camera takes the component off
		// Camera 1 and reparents the eyes to Camera 2, and turning anaglyph off removes Left Eye.
		Dispatch("cameras.SetAnaglyph(true); cameras.SetCullingMaskActive(3)");
		Assert.Equal("true", Eval("cameras.GetAnaglyph()"));
		Assert.True(Get<Anaglyph>("Camera 1"));
		Assert.Equal(3, Get<Camera>("Left Eye").cullingMask);
		Assert.Equal(0.035f, Vector3.Distance(Position("Left Eye"), Position("Right Eye")), 4);
		Step();
		Assert.Contains(GUI.drawn, drawing => drawing.color.Equals(Color.red) && drawing.rect.width == 800f);
		Assert.Contains(GUI.drawn, drawing => drawing.color.Equals(Color.cyan));
		Dispatch("cameras.Switch(1); cameras.AdjustAnaglyphSize(400, 300)");
		Assert.False(Get<Anaglyph>("Camera 1"));
		Assert.Equal(400, Get<Camera>("Right Eye").targetTexture.width);
		Assert.Same(Get<Transform>("Camera 2"), Get<Transform>("Right Eye").parent);
		Dispatch("cameras.SetAnaglyph(false)");
		Assert.False(GameObject.Find("Left Eye"));
	}
}
