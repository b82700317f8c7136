using System;
using UnityEngine;

[Serializable]
public class Events : MonoBehaviour
{
	public bool occlusion;

	private Cameras cameras;

	private Cursors cursors;

	private Dispatcher dispatcher;

	public Events()
	{
		occlusion = false;
	}

	public void Awake()
	{
		// All three components are fetched from the object named Main Control. If that object is
		// absent, Find returns null and Awake throws.
		cameras = (Cameras)GameObject.Find("Main Control").GetComponent(typeof(Cameras));
		cursors = (Cursors)GameObject.Find("Main Control").GetComponent(typeof(Cursors));
		dispatcher = (Dispatcher)GameObject.Find("Main Control").GetComponent(typeof(Dispatcher));
	}

	// With occlusion on, a GUI window that has the mouse hides the object.
	private bool IsOccluded()
	{
		return occlusion && !cameras.GetActiveCameraControl().receiveMouseEvents;
	}

	public void OnMouseEnter()
	{
		if (!IsOccluded())
		{
			cursors.SetCursorType(CursorType.Handpoint);
			// The object's own name is the key the dispatcher receives for every mouse event.
			dispatcher.DispatchMouseEnter(name);
		}
	}

	public void OnMouseOver()
	{
		if (!IsOccluded())
		{
			dispatcher.DispatchMouseOver(name);
		}
	}

	public void OnMouseExit()
	{
		if (!IsOccluded())
		{
			// The cursor is reset only when the exit is not occluded, so an occluded exit leaves
			// the hand cursor showing.
			cursors.SetCursorType(CursorType.Default);
			dispatcher.DispatchMouseExit(name);
		}
	}

	public void OnMouseDown()
	{
		if (!IsOccluded())
		{
			dispatcher.DispatchMouseDown(name);
		}
	}

	public void OnMouseUp()
	{
		if (!IsOccluded())
		{
			dispatcher.DispatchMouseUp(name);
		}
	}

	// Unity sends this only when the mouse is released over the object it was pressed on.
	public void OnMouseUpAsButton()
	{
		if (!IsOccluded())
		{
			dispatcher.DispatchClick(name);
		}
	}

	public void Main()
	{
	}
}
