/*
 * Checks what the GUI draws, as recorded in GUI.drawn: the cursor, the default window 'Ablak' and
 * a map window. Drawings use an 800 by 600 screen with y pointing down, while MoveMouse takes y
 * pointing up. A mouse at (100, 150) therefore draws the cursor at y 450.
 */
using UnityEngine;
using Xunit;

public class GuiTests : PlayerTest
{
	/// <summary>
	/// Gives null when no drawn window has that title, which the tests use to detect a closed
	/// window.
	/// </summary>
	private static Drawing Window(string title)
	{
		return GUI.drawn.Find(drawing => drawing.kind == "Window" && drawing.text == title);
	}

	// Presses the left button at a GUI point (y down) and drags it by (dx, dy).
	private void Drag(float x, float y, float dx, float dy)
	{
		Input.MoveMouse(x, 600f - y);
		Input.SetButton("Fire1", true);
		Input.MoveMouse(x + dx, 600f - y - dy);
		Input.SetButton("Fire1", false);
		Step(2);
	}

	[Fact]
	public void CursorIsDrawnAtTheMouse()
	{
		Load();
		Input.MoveMouse(100f, 150f);
		Step();
		Assert.False(Screen.showCursor);
		Assert.Contains(GUI.drawn, drawing => drawing.text == "Arrow Cursor" && drawing.rect.Equals(new Rect(100f, 450f, 32f, 32f)));
	}

	[Fact]
	public void WindowDragsClosesAndResizes()
	{
		Load();
		Assert.Equal(new Rect(10f, 10f, 200f, 200f), Window("Ablak").rect);
		Assert.True(Drawn("Close Button"));
		Drag(50f, 15f, 100f, 50f);
		Assert.Equal(new Rect(110f, 60f, 200f, 200f), Window("Ablak").rect);
		Input.MoveMouse(200f, 450f);
		Step();
		Assert.False(Get<CameraControl>("Camera 1").receiveMouseEvents);
		Assert.Equal("true", Eval("windows.IsMouseOnWindow()"));
		Dispatch("windows.SetWindowSize(300, 100)");
		Step();
		Assert.Equal(new Rect(110f, 60f, 300f, 100f), Window("Ablak").rect);
		Drag(303f, 66f, 0f, 0f);
		Assert.True(Sent("OnWindowVisible('Main Control (Windows)', false)"));
		Assert.Null(Window("Ablak"));
		Assert.True(Get<CameraControl>("Camera 1").receiveMouseEvents);
		Dispatch("windows.SetWindowVisible(true)");
		Step();
		Assert.True(Sent("OnWindowVisible('Main Control (Windows)', true)"));
		Assert.NotNull(Window("Ablak"));
	}

	[Fact]
	public void WindowSticksToTheScreensEdges()
	{
		Load();
		// Edges snap. Moving left by 5 from x 10 stops at 0, not 5. The second drag would reach
		// (595, 402) but ends at (600, 400), flush with the right and bottom edges for a 200 by
		// 200 window.
		Drag(50f, 15f, -5f, 0f);
		Assert.Equal(0f, Window("Ablak").rect.x);
		Drag(20f, 15f, 595f, 392f);
		Step();
		Assert.Equal(new Rect(600f, 400f, 200f, 200f), Window("Ablak").rect);
	}

	[Fact]
	public void MapShowsBlipsWithinRange()
	{
		// The window sits 10 from the right edge, since 800 - 150 - 10 = 640. The player blip at
		// (695.5, 55.5) is the radar centre (703, 93) less half a blip, 7.5, with y 30 higher for
		// the player's z of 100. Only one of the enemies, placed 50 and 300 away, is drawn.
		Load(() =>
		{
			Demo.Build();
			WindowMap map = new GameObject("Map").AddComponent<WindowMap>();
			map.width = map.height = 150;
			map.horzAlign = HorzAlign.Right;
			map.radarBackground = Demo.Blank("Radar", 120, 120);
			map.blipChasingPlayer = Demo.Blank("Player Blip", 15, 15);
			map.blipChasingEnemy = Demo.Blank("Enemy Blip", 15, 15);
			map.centerObject = map.transform;
			map.player = GameObject.Find("Cube");
			map.player.transform.position = new Vector3(0f, 0f, 100f);
			map.enemies = new[] { new GameObject("Near"), new GameObject("Far") };
			map.enemies[0].transform.position = new Vector3(50f, 0f, 0f);
			map.enemies[1].transform.position = new Vector3(0f, 0f, 300f);
		});
		Assert.Equal(new Rect(640f, 10f, 150f, 150f), Window("Térkép").rect);
		Assert.Contains(GUI.drawn, drawing => drawing.text == "Radar" && drawing.rect.Equals(new Rect(643f, 33f, 120f, 120f)));
		Assert.Contains(GUI.drawn, drawing => drawing.text == "Player Blip" && drawing.rect.Equals(new Rect(695.5f, 55.5f, 15f, 15f)));
		Assert.Single(GUI.drawn, drawing => drawing.text == "Enemy Blip");
	}
}
