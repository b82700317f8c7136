/*
 * Tests the objects script interface on the demo 'Cube', whose 'Spin' clip is one second long.
 * Frames map to clip time at 30 per second unless a rate is given, so SetFrame 75 sets time 2.5,
 * and frames are read back wrapped to the clip length.
 */
using UnityEngine;
using Xunit;

public class ObjectsTests : PlayerTest
{
	public ObjectsTests()
	{
		Load();
	}

	private static Animation CubeAnimation
	{
		get { return Get<Animation>("Cube"); }
	}

	[Fact]
	public void AnimationPlaysStopsAndSetsFrames()
	{
		// Ninety steps at 60 fps is 1.5 s, which is frame 45 and wraps over the 30-frame loop to
		// 15. Stopping then holds frame 15.
		Dispatch("objects.PlayAnimation('Cube', 0, 30, true)");
		Assert.True(CubeAnimation.IsPlaying("Spin"));
		Assert.Equal(1f, CubeAnimation["Spin"].length);
		Step(90);
		Assert.Equal("15", Eval("objects.GetFrame('Cube')"));
		Dispatch("objects.StopAnimation('Cube')");
		Step(10);
		Assert.Equal("15", Eval("objects.GetFrame('Cube')"));
		Dispatch("objects.SetFrame('Cube', 6); objects.StartAnimation('Cube')");
		Assert.Equal("6", Eval("objects.GetFrame('Cube')"));
		Assert.True(CubeAnimation.isPlaying);
		Dispatch("objects.ResetAnimation('Cube')");
		Assert.Equal("0", Eval("objects.GetFrame('Cube')"));
		// Played from 30 down to 0 at rate 60, fifteen steps at 60 fps is a quarter second, or 15
		// frames, so the frame reads 15.
		Dispatch("objects.PlayAnimation('Cube', 30, 0, false, 60)");
		Step(15);
		Assert.Equal("15", Eval("objects.GetFrame('Cube')"));
	}

	[Fact]
	public void SetAnimationClipWithAndWithoutFade()
	{
		// Without a fade the clip is set but not played, and with a fade it plays. An unknown clip
		// name keeps the current clip.
		Dispatch("objects.SetAnimationClip('Cube', 'Bounce')");
		Assert.Equal("Bounce", CubeAnimation.clip.name);
		Assert.False(CubeAnimation.isPlaying);
		Dispatch("objects.SetAnimationClip('Cube', 'Spin', 0.3)");
		Assert.Equal("Spin", CubeAnimation.clip.name);
		Assert.True(CubeAnimation.IsPlaying("Spin"));
		Dispatch("objects.SetAnimationClip('Cube', 'Walk')");
		Assert.Equal("Spin", CubeAnimation.clip.name);
	}

	[Fact]
	public void GetFrameWrapsPastTheClipsEnd()
	{
		// Time 2.5 over the one-second clip leaves 0.5 s, which is frame 15. An unknown object
		// reads frame 0.
		Dispatch("objects.SetFrame('Cube', 75)");
		Assert.Equal(2.5f, CubeAnimation["Spin"].time);
		Assert.Equal("15", Eval("objects.GetFrame('Cube')"));
		Assert.Equal("0", Eval("objects.GetFrame('Nothing')"));
	}

	[Fact]
	public void ColoursAsNumbersOrHex()
	{
		// Colours can be given as three numbers from 0 to 255 or as hex without '#', and they read
		// back upper-case with '#'. Hex 7F is 127, about half of full intensity.
		Dispatch("objects.SetDiffuseColor('Cube', 255, 128, 0); objects.SetEmissiveColor('Cube', '00ff7f')");
		Assert.Equal("'#FF8000'", Eval("objects.GetDiffuseColor('Cube')"));
		Assert.Equal("'#00FF7F'", Eval("objects.GetEmissiveColor('Cube')"));
		Assert.Equal(0.5f, Get<Renderer>("Cube").material.GetColor("_Emission").b, 2);
	}

	[Fact]
	public void HexConversionsBothWays()
	{
		// Hex parses with or without '#', in either case. A wrong length, non-hex digits, a
		// leading space or null give black. RGBToHex clamps 300 to FF and -5 to 00 and rounds
		// 127.6 to 80, which is 128. 127.4 rounds down and survives the round trip as 127.
		Utils utils = Get<Utils>("Main Control");
		foreach (string hex in new[] { "#0A0B0C", "0a0b0c" })
		{
			RGBColor color = utils.HexToRGB(hex);
			Assert.Equal(new[] { 10, 11, 12 }, new[] { color.r, color.g, color.b });
		}
		foreach (string bad in new[] { "#0A0B0", "0A0B0CD", "GG0000", " A0B0C", null })
		{
			RGBColor color = utils.HexToRGB(bad);
			Assert.Equal(0, color.r + color.g + color.b);
		}
		Assert.Equal("#FF0080", utils.RGBToHex(300f, -5f, 127.6f));
		Assert.Equal(127, utils.HexToRGB(utils.RGBToHex(127.4f, 0f, 0f)).r);
	}

	[Fact]
	public void PositionAndRotationWorldAndLocal()
	{
		// With Cube under a target moved to (1, 1, 1), world (1, 2, 3) reads as local (0, 1, 2),
		// and single components print without decimals. Setting local x to -1 puts world x at 0.
		// The local rotation of 10 about x replaces the earlier yaw of 90 and reads 10 both
		// locally and in world space.
		Get<Transform>("Cube").parent = Get<Transform>("Camera 2 Target");
		Get<Transform>("Camera 2 Target").position = new Vector3(1f, 1f, 1f);
		Dispatch("objects.SetPositionWorld('Cube', 1, 2, 3); objects.SetRotationWorld('Cube', 0, 90, 0)");
		Assert.Equal("'(1.0, 2.0, 3.0)'", Eval("objects.GetPositionWorld('Cube')"));
		Assert.Equal("'(0.0, 1.0, 2.0)'", Eval("objects.GetPositionLocal('Cube')"));
		Assert.Equal("3", Eval("objects.GetPositionWorldZ('Cube')"));
		Assert.Equal("2", Eval("objects.GetPositionLocalZ('Cube')"));
		Assert.Equal(90f, float.Parse(Eval("objects.GetRotationWorldY('Cube')")), 3);
		Dispatch("objects.SetPositionLocal('Cube', -1, 0, 0); objects.SetRotationLocal('Cube', 10, 0, 0)");
		Assert.Equal("0", Eval("objects.GetPositionWorldX('Cube')"));
		Assert.Equal("-1", Eval("objects.GetPositionLocalX('Cube')"));
		Assert.Equal(10f, float.Parse(Eval("objects.GetRotationLocalX('Cube')")), 3);
		Assert.Equal(10f, float.Parse(Eval("objects.GetRotationWorld('Cube').x")), 3);
	}

	[Fact]
	public void VisibilityComponentsAndOcclusion()
	{
		// Components are named by type in the script line. Hiding the cube disables its renderer,
		// and disabling the AudioSource leaves the Animation enabled.
		Dispatch("objects.SetVisible('Cube', false); objects.SetComponentEnabled('Cube', AudioSource, false); objects.SetOcclusion('Cube', true)");
		Assert.Equal("false", Eval("objects.GetVisible('Cube')"));
		Assert.False(Get<Renderer>("Cube").enabled);
		Assert.Equal("false", Eval("objects.GetComponentEnabled('Cube', AudioSource)"));
		Assert.Equal("true", Eval("objects.GetComponentEnabled('Cube', Animation)"));
		Assert.Equal("true", Eval("objects.GetOcclusion('Cube')"));
	}

	[Fact]
	public void ParticlesEnabledAndReset()
	{
		// The disabled emitter keeps its count of 5 over 30 more frames, and ResetParticles
		// empties it.
		Step(30);
		Assert.Equal(5, Get<ParticleEmitter>("Cube").particleCount);
		Dispatch("objects.SetParticlesEnabled('Cube', false)");
		Assert.Equal("false", Eval("objects.GetParticlesEnabled('Cube')"));
		Step(30);
		Assert.Equal(5, Get<ParticleEmitter>("Cube").particleCount);
		Dispatch("objects.ResetParticles('Cube'); objects.SetParticlesEnabled('Cube', true)");
		Assert.Equal(0, Get<ParticleEmitter>("Cube").particleCount);
		Assert.Equal("true", Eval("objects.GetParticlesEnabled('Cube')"));
	}

	[Fact]
	public void MouseOnObjectsTellsThePage()
	{
		// Setting PlayerLoop.mouseOver puts the cube under the mouse. A press and release over it
		// send down, up and click. Pressing and then leaving sends exit, and the later release,
		// checked on a cleared page, sends up but no click.
		PlayerLoop.mouseOver = GameObject.Find("Cube");
		Input.MoveMouse(400f, 300f);
		Step();
		Assert.True(Sent("OnMouseEnter('Cube')") && Sent("OnMouseOver('Cube')"));
		Assert.True(Drawn("Handpoint Cursor"));
		Input.SetButton("Fire1", true);
		Step();
		Input.SetButton("Fire1", false);
		Step();
		Assert.True(Sent("OnMouseDown('Cube')") && Sent("OnMouseUp('Cube')") && Sent("OnClick('Cube')"));
		Input.SetButton("Fire1", true);
		Step();
		PlayerLoop.mouseOver = null;
		Step();
		Assert.True(Sent("OnMouseExit('Cube')"));
		Assert.True(Drawn("Arrow Cursor"));
		Page.Clear();
		Input.SetButton("Fire1", false);
		Step();
		Assert.True(Sent("OnMouseUp('Cube')") && !Sent("OnClick('Cube')"));
	}

	[Fact]
	public void OcclusionHidesObjectsUnderAWindow()
	{
		// The mouse at (100, 500) is at GUI y 100, inside the window at (10, 10, 200, 200). An
		// occluding cube under it therefore sends nothing until the mouse moves off the window.
		Dispatch("objects.SetOcclusion('Cube', true)");
		Input.MoveMouse(100f, 500f);
		Step();
		PlayerLoop.mouseOver = GameObject.Find("Cube");
		Page.Clear();
		Step();
		Assert.Empty(Page);
		Input.MoveMouse(400f, 300f);
		Step(2);
		Assert.True(Sent("OnMouseOver('Cube')"));
	}

	[Fact]
	public void EmptyObjectNameDoesNothing()
	{
		// An object named '' is left alone by calls with an empty name. The getters give '', false
		// and a zero vector, and Cube stays black.
		Renderer unnamed = Demo.AddRenderer("");
		Dispatch("objects.SetVisible('', false); objects.SetDiffuseColor('', 255, 0, 0); objects.SetPositionWorld('', 1, 1, 1)");
		Assert.True(unnamed.enabled);
		Assert.Equal(Vector3.zero, unnamed.transform.position);
		Assert.Equal("'#000000'", Eval("objects.GetDiffuseColor('Cube')"));
		Assert.Equal("''", Eval("objects.GetDiffuseColor('')"));
		Assert.Equal("false", Eval("objects.GetVisible('')"));
		Assert.Equal("'(0.0, 0.0, 0.0)'", Eval("objects.GetPositionWorld('')"));
	}
}
