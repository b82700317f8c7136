/*
 * Keeps one camera of the ac array enabled at a time and moves between cameras either instantly
 * (Switch) or by flying the active camera onto another camera's pose (Match). A Match starts the
 * flight and records the pending step in _flyingMode and _newCameraIndex. Update completes it once
 * the static CameraControl.isCameraFlying flag drops. Switch and ResetCamera clear that pending
 * state so an interrupted flight is never completed later. Every change is reported through the
 * Dispatcher's before/after camera events. When anaglyph is on, the Anaglyph component is moved
 * onto whichever camera becomes active.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Cameras : MonoBehaviour
{
	/// <summary>
	/// Index into ac of the enabled camera; every "Active" helper reads it, and only Switch, Update
	/// and ResetCamera change it.
	/// </summary>
	public int activeCameraIndex;

	/// <summary>
	/// When true, the active camera carries an Anaglyph component, and every camera change moves
	/// that component to the new camera.
	/// </summary>
	public bool anaglyph;

	/// <summary>
	/// Cameras to choose from; each entry counts as usable only when IsCameraValid finds both its
	/// Camera and a CameraControl component.
	/// </summary>
	public Camera[] ac;

	private Cursors cursors;

	private Dispatcher dispatcher;

	/// <summary>
	/// Target index of a Match flight in progress; it is read only when _flyingMode is 2.
	/// </summary>
	private int _newCameraIndex;

	/// <summary>
	/// Pending step for Update: 0 means nothing pending, 1 means the active camera is flying back
	/// to its own origin, and 2 means it is flying to _newCameraIndex.
	/// </summary>
	private int _flyingMode;

	public Cameras()
	{
		activeCameraIndex = 0;
		anaglyph = false;
		ac = new Camera[0];
		_newCameraIndex = 0;
		_flyingMode = 0;
	}

	/// <summary>
	/// Both components are looked up on this GameObject, which the Dispatcher's RequireComponent
	/// attributes guarantee carries them.
	/// </summary>
	public void Awake()
	{
		cursors = (Cursors) gameObject.GetComponent(typeof(Cursors));
		dispatcher = (Dispatcher) gameObject.GetComponent(typeof(Dispatcher));
	}

	/// <summary>
	/// An invalid starting index leaves all cameras in their scene state rather than throwing.
	/// </summary>
	public void Start()
	{
		if (IsCameraValid(activeCameraIndex))
		{
			EnableCamera(activeCameraIndex);
		}
		if (anaglyph)
		{
			AttachAnaglyph(activeCameraIndex);
		}
	}

	/// <summary>
	/// Disables every camera first, so exactly one camera stays enabled; its control is then reset
	/// to its starting pose.
	/// </summary>
	private void EnableCamera(int cameraIndex)
	{
		if (IsCameraValid(cameraIndex))
		{
			DisableAllCamera();
			GetCamera(cameraIndex).enabled = true;
			GetCameraControl(cameraIndex).cameraActive = true;
			GetCameraControl(cameraIndex).ResetCamera();
		}
	}

	private void DisableCamera(int cameraIndex)
	{
		if (IsCameraValid(cameraIndex))
		{
			GetCamera(cameraIndex).enabled = false;
			GetCameraControl(cameraIndex).cameraActive = false;
		}
	}

	private void DisableAllCamera()
	{
		for (int i = 0; i < ac.Length; i++)
		{
			DisableCamera(i);
		}
	}

	public Camera GetCamera(int cameraIndex)
	{
		return ac[RuntimeServices.NormalizeArrayIndex(ac, cameraIndex)].camera;
	}

	public Camera GetActiveCamera()
	{
		return GetCamera(activeCameraIndex);
	}

	public CameraControl GetCameraControl(int cameraIndex)
	{
		return (CameraControl) ac[RuntimeServices.NormalizeArrayIndex(ac, cameraIndex)].gameObject.GetComponent(typeof(CameraControl));
	}

	public CameraControl GetActiveCameraControl()
	{
		return GetCameraControl(activeCameraIndex);
	}

	/// <summary>
	/// Returns an empty string for an empty array or an out-of-range index, so event dispatch never
	/// throws on a bad index.
	/// </summary>
	public string GetCameraName(int cameraIndex)
	{
		if (ac.Length == 0)
		{
			return string.Empty;
		}
		if (cameraIndex < 0 || cameraIndex > ac.Length - 1)
		{
			return string.Empty;
		}
		return GetCameraControl(cameraIndex).gameObject.name;
	}

	public string GetActiveCameraName()
	{
		return GetCameraName(activeCameraIndex);
	}

	/// <summary>
	/// Matching ignores case and surrounding spaces, and the first match wins; for example, " Top "
	/// finds a camera named "top". Returns -1 when nothing matches, and every string overload below
	/// treats -1 as a silent no-op. cameraName must not be null, because Trim is called on it.
	/// </summary>
	public int GetCameraIndex(string cameraName)
	{
		int num = -1;
		cameraName = cameraName.Trim();
		cameraName = cameraName.ToLower();
		for (int i = 0; i < ac.Length; i++)
		{
			string text;
			text = GetCameraName(i);
			text = text.Trim();
			text = text.ToLower();
			if (text == cameraName)
			{
				num = i;
				break;
			}
		}
		return num;
	}

	/// <summary>
	/// Checks run in order and stop at the first failure, so the bounds check guards the array read
	/// and the element null check guards the component lookups.
	/// </summary>
	private bool IsCameraValid(int cameraIndex)
	{
		bool flag;
		flag = ac.Length > 0;
		if (flag)
		{
			flag = cameraIndex >= 0;
		}
		if (flag)
		{
			flag = cameraIndex < ac.Length;
		}
		if (flag)
		{
			flag = ac[RuntimeServices.NormalizeArrayIndex(ac, cameraIndex)] != null;
		}
		if (flag)
		{
			flag = GetCamera(cameraIndex) != null;
		}
		if (flag)
		{
			flag = GetCameraControl(cameraIndex) != null;
		}
		return flag;
	}

	/// <summary>
	/// Runs only after a Match has set _flyingMode and the shared flight flag has cleared, which
	/// means the flight has finished.
	/// </summary>
	public void Update()
	{
		if (_flyingMode > 0 && !CameraControl.isCameraFlying)
		{
			switch (_flyingMode)
			{
				case 1:
				{
					// Flying back to the camera's own origin does not change the camera, so the
					// change event carries the same name twice.
					EnableCamera(activeCameraIndex);
					dispatcher.DispatchCameraChange(GetActiveCameraName(), GetActiveCameraName());
					break;
				}
				case 2:
				{
					dispatcher.DispatchCameraChange(GetActiveCameraName(), GetCameraName(_newCameraIndex));
					if (anaglyph)
					{
						DetachAnaglyph(activeCameraIndex);
						AttachAnaglyph(_newCameraIndex);
					}
					// The old index is still needed above for the event and the anaglyph move, so
					// the index is updated only after them.
					activeCameraIndex = _newCameraIndex;
					EnableCamera(activeCameraIndex);
					GetActiveCameraControl().ResetCamera();
					break;
				}
			}
			// Clearing the pending state makes the completion run only once per flight.
			_flyingMode = 0;
			_newCameraIndex = 0;
		}
	}

	/// <summary>
	/// When either camera is in Freeview, Animated, Walking or ThirdPerson mode, the call falls
	/// back to an instant Switch. Otherwise the active camera flies to the target camera's
	/// transform, target, field of view and culling mask, and Update finishes the change. For
	/// example, Match(2) while camera 0 is active sets _newCameraIndex to 2 and _flyingMode to 2.
	/// </summary>
	public void Match(int newCameraIndex, float flyingTime, bool interpolation)
	{
		if (!IsCameraValid(activeCameraIndex) || !IsCameraValid(newCameraIndex))
		{
			return;
		}
		CameraControl activeCameraControl;
		activeCameraControl = GetActiveCameraControl();
		Camera camera;
		camera = GetCamera(newCameraIndex);
		CameraControl cameraControl;
		cameraControl = GetCameraControl(newCameraIndex);
		if (activeCameraControl.cameraMode == CameraModes.Freeview || cameraControl.cameraMode == CameraModes.Freeview || activeCameraControl.cameraMode == CameraModes.Animated || cameraControl.cameraMode == CameraModes.Animated || activeCameraControl.cameraMode == CameraModes.Walking || cameraControl.cameraMode == CameraModes.Walking || activeCameraControl.cameraMode == CameraModes.ThirdPerson || cameraControl.cameraMode == CameraModes.ThirdPerson)
		{
			Switch(newCameraIndex);
			return;
		}
		dispatcher.DispatchBeforeCameraChange(GetActiveCameraName(), GetCameraName(newCameraIndex));
		if (flyingTime > 0f)
		{
			// A positive flyingTime is written into the active control's settings and stays there
			// for later flights; 0 keeps the current value.
			activeCameraControl.controls.flyingTime = flyingTime;
		}
		if (activeCameraIndex == newCameraIndex)
		{
			activeCameraControl.FlyToOrig(interpolation);
			_flyingMode = 1;
		}
		else
		{
			// The target camera is reset first, so the active camera flies to that camera's
			// starting pose.
			cameraControl.ResetCamera();
			activeCameraControl.FlyTo(camera.transform, cameraControl.target, camera.fieldOfView, camera.cullingMask, interpolation);
			_newCameraIndex = newCameraIndex;
			_flyingMode = 2;
		}
	}

	public void Match(int newCameraIndex, float flyingTime)
	{
		Match(newCameraIndex, flyingTime, false);
	}

	public void Match(int newCameraIndex, bool interpolation)
	{
		Match(newCameraIndex, 0f, interpolation);
	}

	public void Match(int newCameraIndex)
	{
		Match(newCameraIndex, 0f, false);
	}

	public void Match(string newCameraName, float flyingTime, bool interpolation)
	{
		int num;
		num = GetCameraIndex(newCameraName);
		if (!(num == -1))
		{
			Match(num, flyingTime, interpolation);
		}
	}

	public void Match(string newCameraName, float flyingTime)
	{
		Match(newCameraName, flyingTime, false);
	}

	public void Match(string newCameraName, bool interpolation)
	{
		Match(newCameraName, 0f, interpolation);
	}

	public void Match(string newCameraName)
	{
		Match(newCameraName, 0f, false);
	}

	/// <summary>
	/// Changes the camera at once. If a flight is running, its pending completion is dropped and
	/// the shared flying flag is cleared, so Update will not finish it afterwards. The reset at the
	/// end uses the control fetched before the index changed.
	/// </summary>
	public void Switch(int newCameraIndex)
	{
		if (!IsCameraValid(activeCameraIndex) || !IsCameraValid(newCameraIndex))
		{
			return;
		}
		dispatcher.DispatchBeforeCameraChange(GetActiveCameraName(), GetCameraName(newCameraIndex));
		CameraControl activeCameraControl;
		activeCameraControl = GetActiveCameraControl();
		if (CameraControl.isCameraFlying)
		{
			_flyingMode = 0;
			_newCameraIndex = 0;
			CameraControl.isCameraFlying = false;
		}
		dispatcher.DispatchCameraChange(GetActiveCameraName(), GetCameraName(newCameraIndex));
		// The Anaglyph component is moved only when the camera actually changes; detaching and
		// reattaching on the same camera would destroy its own component.
		if (anaglyph && activeCameraIndex != newCameraIndex)
		{
			DetachAnaglyph(activeCameraIndex);
			AttachAnaglyph(newCameraIndex);
		}
		activeCameraIndex = newCameraIndex;
		EnableCamera(activeCameraIndex);
		activeCameraControl.ResetCamera();
	}

	public void Switch(string newCameraName)
	{
		int num;
		num = GetCameraIndex(newCameraName);
		if (!(num == -1))
		{
			Switch(num);
		}
	}

	/// <summary>
	/// When a flight is running, it is cut short. A mode 2 flight commits the target camera at
	/// once, without sending a camera-change event. The control that gets reset is the one captured
	/// before any index change.
	/// </summary>
	public void ResetCamera()
	{
		if (!IsCameraValid(activeCameraIndex))
		{
			return;
		}
		CameraControl activeCameraControl;
		activeCameraControl = GetActiveCameraControl();
		if (CameraControl.isCameraFlying)
		{
			CameraControl.isCameraFlying = false;
			if (_flyingMode == 2)
			{
				if (anaglyph)
				{
					DetachAnaglyph(activeCameraIndex);
					AttachAnaglyph(_newCameraIndex);
				}
				activeCameraIndex = _newCameraIndex;
				EnableCamera(activeCameraIndex);
			}
			_flyingMode = 0;
			_newCameraIndex = 0;
			activeCameraControl.ResetCamera();
		}
		else
		{
			_flyingMode = 0;
			_newCameraIndex = 0;
			activeCameraControl.ResetCamera();
		}
	}

	public void SetRotating(int cameraIndex, bool rotating)
	{
		if (IsCameraValid(cameraIndex))
		{
			GetCameraControl(cameraIndex).rotating.isRotating = rotating;
		}
	}

	public void SetRotating(string cameraName, bool rotating)
	{
		int num;
		num = GetCameraIndex(cameraName);
		if (!(num == -1))
		{
			SetRotating(num, rotating);
		}
	}

	public void SetRotatingActive(bool rotating)
	{
		SetRotating(activeCameraIndex, rotating);
	}

	public void SetZoom(int cameraIndex, float distance)
	{
		if (IsCameraValid(cameraIndex))
		{
			GetCameraControl(cameraIndex).SetZoomDistance(distance);
		}
	}

	public void SetZoom(string cameraName, float distance)
	{
		int num;
		num = GetCameraIndex(cameraName);
		if (!(num == -1))
		{
			SetZoom(num, distance);
		}
	}

	public void SetZoomActive(float distance)
	{
		SetZoom(activeCameraIndex, distance);
	}

	/// <summary>
	/// Maps a clamped 1 to 100 percent onto the zoom range. For example, with minDistance 2,
	/// maxDistance 12 and 50 percent, the distance is 2 + 0.5 * 10 = 7. A value of 0 is clamped to
	/// 1, which gives 2.1. Dividing by 100f keeps the fraction from truncating to 0.
	/// </summary>
	public void SetZoomInPercent(int cameraIndex, int distancePercent)
	{
		if (IsCameraValid(cameraIndex))
		{
			distancePercent = Mathf.Clamp(distancePercent, 1, 100);
			CameraControl cameraControl;
			cameraControl = GetCameraControl(cameraIndex);
			float distance;
			distance = cameraControl.zoom.minDistance + distancePercent / 100f * (cameraControl.zoom.maxDistance - cameraControl.zoom.minDistance);
			cameraControl.SetZoomDistance(distance);
		}
	}

	public void SetZoomInPercent(string cameraName, int distancePercent)
	{
		int num;
		num = GetCameraIndex(cameraName);
		if (!(num == -1))
		{
			SetZoomInPercent(num, distancePercent);
		}
	}

	public void SetZoomInPercentActive(int distancePercent)
	{
		SetZoomInPercent(activeCameraIndex, distancePercent);
	}

	public void SetFOV(int cameraIndex, float fieldOfView)
	{
		if (IsCameraValid(cameraIndex))
		{
			GetCamera(cameraIndex).fieldOfView = fieldOfView;
		}
	}

	public void SetFOV(string cameraName, float fieldOfView)
	{
		int num;
		num = GetCameraIndex(cameraName);
		if (!(num == -1))
		{
			SetFOV(num, fieldOfView);
		}
	}

	public void SetFOVActive(float fieldOfView)
	{
		SetFOV(activeCameraIndex, fieldOfView);
	}

	/// <summary>
	/// The cursor state is shared by all cameras, so changing the pan button on any camera also
	/// switches the pan cursor and redraws the default cursor.
	/// </summary>
	public void SetPanLeftButton(int cameraIndex, bool active)
	{
		if (IsCameraValid(cameraIndex))
		{
			GetCameraControl(cameraIndex).controls.panLeftButton = active;
			cursors.panModeActive = active;
			cursors.SetCursorType(CursorType.Default);
		}
	}

	public void SetPanLeftButton(string cameraName, bool active)
	{
		int num;
		num = GetCameraIndex(cameraName);
		if (!(num == -1))
		{
			SetPanLeftButton(num, active);
		}
	}

	public void SetPanLeftButtonActive(bool active)
	{
		SetPanLeftButton(activeCameraIndex, active);
	}

	/// <summary>
	/// Acts on the active camera only; the flag then carries the effect through later camera
	/// changes.
	/// </summary>
	public void SetAnaglyph(bool active)
	{
		if (active)
		{
			AttachAnaglyph(activeCameraIndex);
			anaglyph = true;
			return;
		}
		DetachAnaglyph(activeCameraIndex);
		anaglyph = false;
	}

	/// <summary>
	/// The camera's eye and focal distances go into the static AnaglyphSettings before the
	/// component is added, so the shared settings hold this camera's values when it is created. A
	/// camera that already has the component is left unchanged.
	/// </summary>
	private void AttachAnaglyph(int cameraIndex)
	{
		Anaglyph anaglyph;
		anaglyph = (Anaglyph) GetCamera(cameraIndex).gameObject.GetComponent(typeof(Anaglyph));
		if (!anaglyph)
		{
			AnaglyphSettings.eyeDistance = GetCameraControl(cameraIndex).anaglyph.eyeDistance;
			AnaglyphSettings.focalDistance = GetCameraControl(cameraIndex).anaglyph.focalDistance;
			GetCamera(cameraIndex).gameObject.AddComponent(typeof(Anaglyph));
		}
	}

	/// <summary>
	/// Deactivate is called before Destroy because Destroy removes the component only at the end of
	/// the frame.
	/// </summary>
	private void DetachAnaglyph(int cameraIndex)
	{
		Anaglyph anaglyph;
		anaglyph = (Anaglyph) GetCamera(cameraIndex).gameObject.GetComponent(typeof(Anaglyph));
		if (anaglyph)
		{
			anaglyph.Deactivate();
			UnityEngine.Object.Destroy(anaglyph);
		}
	}

	public bool GetAnaglyph()
	{
		return anaglyph;
	}

	/// <summary>
	/// Does nothing unless anaglyph is on and the active camera actually has the component.
	/// </summary>
	public void AdjustAnaglyphSize(int width, int height)
	{
		if (anaglyph)
		{
			Anaglyph anaglyph;
			anaglyph = (Anaglyph) GetCamera(activeCameraIndex).gameObject.GetComponent(typeof(Anaglyph));
			if (anaglyph)
			{
				anaglyph.AdjustRenderTexturesSize(width, height);
			}
		}
	}

	public void SetCullingMask(int cameraIndex, int layerMask)
	{
		if (IsCameraValid(cameraIndex))
		{
			GetCameraControl(cameraIndex).SetCullingMask(layerMask);
		}
	}

	public void SetCullingMask(string cameraName, int layerMask)
	{
		int num;
		num = GetCameraIndex(cameraName);
		if (!(num == -1))
		{
			SetCullingMask(num, layerMask);
		}
	}

	public void SetCullingMaskActive(int layerMask)
	{
		SetCullingMask(activeCameraIndex, layerMask);
	}

	public void Main()
	{
	}
}
