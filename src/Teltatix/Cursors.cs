/*
 * Draws a software mouse cursor with the immediate-mode GUI and hides the system cursor whenever a
 * matching texture is assigned. SetCursorType chooses the texture: the Default type needs both the
 * pan and arrow textures, and panModeActive picks between them. If no texture fits, the system
 * cursor is shown again.
 */
using System;
using UnityEngine;

[Serializable]
public class Cursors : MonoBehaviour
{
	public Texture2D cursorArrow;

	public Texture2D cursorHandpoint;

	public Texture2D cursorPan;

	public CursorType type;

	public bool panModeActive;

	private Texture2D currentCursor;

	public Cursors()
	{
		type = CursorType.Default;
		panModeActive = false;
	}

	public void Start()
	{
		SetCursorType(type);
	}

	public void SetCursorType(CursorType newType)
	{
		if (newType == CursorType.Handpoint && cursorHandpoint)
		{
			currentCursor = cursorHandpoint;
			type = CursorType.Handpoint;
			Screen.showCursor = false;
		}
		else if (newType == CursorType.Default && cursorPan && cursorArrow)
		{
			if (panModeActive)
			{
				currentCursor = cursorPan;
			}
			else
			{
				currentCursor = cursorArrow;
			}
			type = CursorType.Default;
			Screen.showCursor = false;
		}
		else
		{
			currentCursor = null;
			Screen.showCursor = true;
		}
	}

	public void OnGUI()
	{
		if (!currentCursor)
		{
			return;
		}
		// A depth of -1000 draws the cursor in front of GUI drawn at higher depths.
		GUI.depth = -1000;
		Vector3 mousePosition;
		Rect rect;
		mousePosition = Input.mousePosition;
		// Mouse positions count y from the bottom of the screen while GUI rectangles count it from
		// the top, so y is flipped. The texture is drawn at four times its pixel size.
		rect = new Rect(mousePosition.x, Screen.height - mousePosition.y, currentCursor.width * 4, currentCursor.height * 4);
		if (!(mousePosition.x < 0) && !(mousePosition.y > Screen.height))
		{
			GUI.Label(rect, currentCursor);
		}
	}

	public void Main()
	{
	}
}
