using System.IO;
using UnityEngine;
using Xunit;

public class RenderScenesSoundsTests : PlayerTest
{
	public RenderScenesSoundsTests()
	{
		Load();
	}

	[Fact]
	public void FogSetRemovedAndRestored()
	{
		Dispatch("render.SetFog('#FF8000', 0.05)");
		Assert.True(RenderSettings.fog);
		Assert.Equal(0.05f, RenderSettings.fogDensity);
		// '#FF8000' gives green 128/255.
		Assert.Equal(128f / 255f, RenderSettings.fogColor.g);
		Dispatch("render.RemoveFog()");
		Assert.False(RenderSettings.fog);
		Dispatch("render.RestoreFog()");
		Assert.True(RenderSettings.fog);
		// The colour may also be given as three 0..255 numbers; 255 blue becomes 1.
		Dispatch("render.SetFog(0, 0, 255, 0.1)");
		Assert.Equal(1f, RenderSettings.fogColor.b);
		Assert.Equal(0.1f, RenderSettings.fogDensity);
	}

	[Fact]
	public void SkyboxHiddenAndShown()
	{
		Dispatch("render.SetSkyboxVisible(false)");
		Assert.Null(RenderSettings.skybox);
		Dispatch("render.SetSkyboxVisible(true)");
		Assert.Equal("RenderFX/Skybox", RenderSettings.skybox.shader.name);
	}

	[Fact]
	public void ScreenshotIsWritten()
	{
		string path = Path.Combine(Path.GetTempPath(), "teltatix-shot.png");
		// Deleted first so a file from an earlier run cannot pass the check.
		File.Delete(path);
		// Backslashes are doubled because the path goes inside a quoted string, where \\ stands
		// for one backslash.
		Dispatch("render.CaptureScreenshot('" + path.Replace("\\", "\\\\") + "')");
		byte[] png = File.ReadAllBytes(path);
		// Compares the start of the PNG signature and the width and height fields of the IHDR
		// chunk, bytes 16 to 23.
		Assert.Equal(new byte[] { 137, 80, 78, 71, 0, 0, 3, 32, 0, 0, 2, 88 }, new[] { png[0], png[1], png[2], png[3], png[16], png[17], png[18], png[19], png[20], png[21], png[22], png[23] });
	}

	[Fact]
	public void BackgroundsShownByIndexOrNameAndRemoved()
	{
		// Index 1 is the studio backdrop; showing one hides the other.
		Dispatch("render.SetBackground(1)");
		Assert.False(Get<Renderer>("Sky Backdrop").enabled);
		Assert.True(Get<Renderer>("Studio Backdrop").enabled);
		// An index past the end and an unknown name leave the shown backdrop as it is.
		Dispatch("render.SetBackground(2); render.SetBackground('Nothing')");
		Assert.True(Get<Renderer>("Studio Backdrop").enabled);
		Dispatch("render.SetBackground('Sky Backdrop')");
		Assert.True(Get<Renderer>("Sky Backdrop").enabled && !Get<Renderer>("Studio Backdrop").enabled);
		Dispatch("render.RemoveBackground()");
		Assert.False(Get<Renderer>("Sky Backdrop").enabled || Get<Renderer>("Studio Backdrop").enabled);
	}

	[Fact]
	public void ScenesResetAndLoad()
	{
		GameObject oldCube = GameObject.Find("Cube");
		Dispatch("objects.SetPositionWorld('Cube', 5, 5, 5); scene.ResetScene()");
		Step();
		// The old cube is gone after a frame, and a new one stands at the origin, undoing the
		// move.
		Assert.False(oldCube);
		Assert.Equal(Vector3.zero, Get<Transform>("Cube").position);
		Dispatch("scene.LoadScene('Level')");
		// OnReady comes after the new level's first frames, as at start-up.
		Step(2);
		Assert.True(Sent("OnReady()"));
		Dispatch("scene.LoadScene('Nowhere')");
		Assert.Contains("Level 'Nowhere' couldn't be loaded", log.ToString());
		Dispatch("scene.LoadScene(0)");
		Step();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void SoundsPlayPauseStopAndVolume()
	{
		Dispatch("sounds.PlaySound('Cube', false)");
		Assert.Equal("true", Eval("sounds.IsPlaying('Cube')"));
		// 121 frames are just over two seconds: the one-shot sound has ended, while the looping
		// one still plays.
		Step(121);
		Assert.Equal("false", Eval("sounds.IsPlaying('Cube')"));
		Dispatch("sounds.PlaySound('Cube', true)");
		Step(121);
		Assert.Equal("true", Eval("sounds.IsPlaying('Cube')"));
		Dispatch("sounds.PauseSound('Cube')");
		Assert.Equal("false", Eval("sounds.IsPlaying('Cube')"));
		Dispatch("sounds.PlaySound('Cube', true); sounds.StopSound('Cube')");
		Assert.Equal("false", Eval("sounds.IsPlaying('Cube')"));
		Dispatch("sounds.PlaySound('Cube', true); sounds.StopAllSound()");
		Assert.Equal("false", Eval("sounds.IsPlaying('Cube')"));
		Dispatch("sounds.SetVolume('Cube', 0.5)");
		Assert.Equal("0.5", Eval("sounds.GetVolume('Cube')"));
		Dispatch("sounds.Mute()");
		Assert.Equal(0f, AudioListener.volume);
		Dispatch("sounds.Unmute()");
		Assert.Equal(1f, AudioListener.volume);
	}
}
