using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Cameras : MonoBehaviour
{
	public int activeCameraIndex;

	public bool anaglyph;

	public Camera[] ac;

	private Cursors cursors;

	private Dispatcher dispatcher;

	private int _newCameraIndex;

	private int _flyingMode;

	public Cameras()
	{
		activeCameraIndex = 0;
		anaglyph = false;
		ac = new Camera[0];
		_newCameraIndex = 0;
		_flyingMode = 0;
	}

	public void Awake()
	{
		cursors = (Cursors) gameObject.GetComponent(typeof(Cursors));
		dispatcher = (Dispatcher) gameObject.GetComponent(typeof(Dispatcher));
	}

	public void Start()
	{
		Cameras cameras;
		cameras = this;
		if (cameras.IsCameraValid(activeCameraIndex))
		{
			cameras.EnableCamera(activeCameraIndex);
		}
		if (anaglyph)
		{
			cameras.AttachAnaglyph(activeCameraIndex);
		}
	}

	private void EnableCamera(int cameraIndex)
	{
		Cameras cameras;
		cameras = this;
		if (cameras.IsCameraValid(cameraIndex))
		{
			cameras.DisableAllCamera();
			cameras.GetCamera(cameraIndex).enabled = true;
			cameras.GetCameraControl(cameraIndex).cameraActive = true;
			cameras.GetCameraControl(cameraIndex).ResetCamera();
		}
	}

	private void DisableCamera(int cameraIndex)
	{
		Cameras cameras;
		cameras = this;
		if (cameras.IsCameraValid(cameraIndex))
		{
			cameras.GetCamera(cameraIndex).enabled = false;
			cameras.GetCameraControl(cameraIndex).cameraActive = false;
		}
	}

	private void DisableAllCamera()
	{
		Cameras cameras;
		cameras = this;
		for (int i = 0; i < Extensions.get_length(ac); i = checked(i + 1))
		{
			cameras.DisableCamera(i);
		}
	}

	public Camera GetCamera(int cameraIndex)
	{
		Camera[] array;
		array = ac;
		return array[RuntimeServices.NormalizeArrayIndex(array, cameraIndex)].camera;
	}

	public Camera GetActiveCamera()
	{
		Cameras cameras;
		cameras = this;
		return cameras.GetCamera(activeCameraIndex);
	}

	public CameraControl GetCameraControl(int cameraIndex)
	{
		Camera[] array;
		array = ac;
		return (CameraControl) array[RuntimeServices.NormalizeArrayIndex(array, cameraIndex)].gameObject.GetComponent(typeof(CameraControl));
	}

	public CameraControl GetActiveCameraControl()
	{
		Cameras cameras;
		cameras = this;
		return cameras.GetCameraControl(activeCameraIndex);
	}

	public string GetCameraName(int cameraIndex)
	{
		Cameras cameras;
		cameras = this;
		if (Extensions.get_length(ac) == 0)
		{
			return string.Empty;
		}
		if (cameraIndex < 0 || cameraIndex > checked(Extensions.get_length(ac) - 1))
		{
			return string.Empty;
		}
		return cameras.GetCameraControl(cameraIndex).gameObject.name;
	}

	public string GetActiveCameraName()
	{
		Cameras cameras;
		cameras = this;
		return cameras.GetCameraName(activeCameraIndex);
	}

	public int GetCameraIndex(string cameraName)
	{
		Cameras cameras;
		cameras = this;
		int num = -1;
		cameraName = cameraName.Trim();
		cameraName = cameraName.ToLower();
		for (int i = 0; i < Extensions.get_length(ac); i = checked(i + 1))
		{
			string text;
			text = cameras.GetCameraName(i);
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

	private bool IsCameraValid(int cameraIndex)
	{
		Cameras cameras;
		bool flag;
		cameras = this;
		flag = Extensions.get_length(ac) > 0;
		if (flag)
		{
			flag = cameraIndex >= 0;
		}
		if (flag)
		{
			flag = cameraIndex < Extensions.get_length(ac);
		}
		if (flag)
		{
			Camera[] array;
			array = ac;
			flag = array[RuntimeServices.NormalizeArrayIndex(array, cameraIndex)] != null;
		}
		if (flag)
		{
			flag = cameras.GetCamera(cameraIndex) != null;
		}
		if (flag)
		{
			flag = cameras.GetCameraControl(cameraIndex) != null;
		}
		return flag;
	}

	public void Update()
	{
		Cameras cameras;
		cameras = this;
		if (_flyingMode > 0 && !CameraControl.isCameraFlying)
		{
			switch (_flyingMode)
			{
				case 1:
				{
					cameras.EnableCamera(activeCameraIndex);
					dispatcher.DispatchCameraChange(cameras.GetActiveCameraName(), cameras.GetActiveCameraName());
					break;
				}
				case 2:
				{
					dispatcher.DispatchCameraChange(cameras.GetActiveCameraName(), cameras.GetCameraName(_newCameraIndex));
					if (anaglyph)
					{
						cameras.DetachAnaglyph(activeCameraIndex);
						cameras.AttachAnaglyph(_newCameraIndex);
					}
					activeCameraIndex = _newCameraIndex;
					cameras.EnableCamera(activeCameraIndex);
					cameras.GetActiveCameraControl().ResetCamera();
					break;
				}
			}
			_flyingMode = 0;
			_newCameraIndex = 0;
		}
	}

	public void Match(int newCameraIndex, float flyingTime, bool interpolation)
	{
		Cameras cameras;
		cameras = this;
		if (!cameras.IsCameraValid(activeCameraIndex) || !cameras.IsCameraValid(newCameraIndex))
		{
			return;
		}
		Camera activeCamera;
		CameraControl activeCameraControl;
		Camera camera;
		CameraControl cameraControl;
		activeCamera = cameras.GetActiveCamera();
		activeCameraControl = cameras.GetActiveCameraControl();
		camera = cameras.GetCamera(newCameraIndex);
		cameraControl = cameras.GetCameraControl(newCameraIndex);
		if ((int) activeCameraControl.cameraMode == 2 || (int) cameraControl.cameraMode == 2 || (int) activeCameraControl.cameraMode == 3 || (int) cameraControl.cameraMode == 3 || (int) activeCameraControl.cameraMode == 4 || (int) cameraControl.cameraMode == 4 || (int) activeCameraControl.cameraMode == 5 || (int) cameraControl.cameraMode == 5)
		{
			cameras.Switch(newCameraIndex);
			return;
		}
		dispatcher.DispatchBeforeCameraChange(cameras.GetActiveCameraName(), cameras.GetCameraName(newCameraIndex));
		if (flyingTime > 0f)
		{
			activeCameraControl.controls.flyingTime = flyingTime;
		}
		if (activeCameraIndex == newCameraIndex)
		{
			activeCameraControl.FlyToOrig(interpolation);
			_flyingMode = 1;
		}
		else
		{
			cameraControl.ResetCamera();
			activeCameraControl.FlyTo(camera.transform, cameraControl.target, camera.fieldOfView, camera.cullingMask, interpolation);
			_newCameraIndex = newCameraIndex;
			_flyingMode = 2;
		}
	}

	public void Match(int newCameraIndex, float flyingTime)
	{
		Cameras cameras;
		cameras = this;
		cameras.Match(newCameraIndex, flyingTime, false);
	}

	public void Match(int newCameraIndex, bool interpolation)
	{
		Cameras cameras;
		cameras = this;
		cameras.Match(newCameraIndex, 0f, interpolation);
	}

	public void Match(int newCameraIndex)
	{
		Cameras cameras;
		cameras = this;
		cameras.Match(newCameraIndex, 0f, false);
	}

	public void Match(string newCameraName, float flyingTime, bool interpolation)
	{
		Cameras cameras;
		int num;
		cameras = this;
		num = cameras.GetCameraIndex(newCameraName);
		if (!(num == -1))
		{
			cameras.Match(num, flyingTime, interpolation);
		}
	}

	public void Match(string newCameraName, float flyingTime)
	{
		Cameras cameras;
		cameras = this;
		cameras.Match(newCameraName, flyingTime, false);
	}

	public void Match(string newCameraName, bool interpolation)
	{
		Cameras cameras;
		cameras = this;
		cameras.Match(newCameraName, 0f, interpolation);
	}

	public void Match(string newCameraName)
	{
		Cameras cameras;
		cameras = this;
		cameras.Match(newCameraName, 0f, false);
	}

	public void Switch(int newCameraIndex)
	{
		Cameras cameras;
		cameras = this;
		if (!cameras.IsCameraValid(activeCameraIndex) || !cameras.IsCameraValid(newCameraIndex))
		{
			return;
		}
		dispatcher.DispatchBeforeCameraChange(cameras.GetActiveCameraName(), cameras.GetCameraName(newCameraIndex));
		CameraControl activeCameraControl;
		activeCameraControl = cameras.GetActiveCameraControl();
		if (CameraControl.isCameraFlying)
		{
			_flyingMode = 0;
			_newCameraIndex = 0;
			CameraControl.isCameraFlying = false;
		}
		dispatcher.DispatchCameraChange(cameras.GetActiveCameraName(), cameras.GetCameraName(newCameraIndex));
		if (anaglyph && activeCameraIndex != newCameraIndex)
		{
			cameras.DetachAnaglyph(activeCameraIndex);
			cameras.AttachAnaglyph(newCameraIndex);
		}
		activeCameraIndex = newCameraIndex;
		cameras.EnableCamera(activeCameraIndex);
		activeCameraControl.ResetCamera();
	}

	public void Switch(string newCameraName)
	{
		Cameras cameras;
		int num;
		cameras = this;
		num = cameras.GetCameraIndex(newCameraName);
		if (!(num == -1))
		{
			cameras.Switch(num);
		}
	}

	public void ResetCamera()
	{
		Cameras cameras;
		cameras = this;
		if (!cameras.IsCameraValid(activeCameraIndex))
		{
			return;
		}
		CameraControl activeCameraControl;
		activeCameraControl = cameras.GetActiveCameraControl();
		if (CameraControl.isCameraFlying)
		{
			CameraControl.isCameraFlying = false;
			if (_flyingMode == 2)
			{
				if (anaglyph)
				{
					cameras.DetachAnaglyph(activeCameraIndex);
					cameras.AttachAnaglyph(_newCameraIndex);
				}
				activeCameraIndex = _newCameraIndex;
				cameras.EnableCamera(activeCameraIndex);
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
		Cameras cameras;
		cameras = this;
		if (cameras.IsCameraValid(cameraIndex))
		{
			cameras.GetCameraControl(cameraIndex).rotating.isRotating = rotating;
		}
	}

	public void SetRotating(string cameraName, bool rotating)
	{
		Cameras cameras;
		int num;
		cameras = this;
		num = cameras.GetCameraIndex(cameraName);
		if (!(num == -1))
		{
			cameras.SetRotating(num, rotating);
		}
	}

	public void SetRotatingActive(bool rotating)
	{
		Cameras cameras;
		cameras = this;
		cameras.SetRotating(activeCameraIndex, rotating);
	}

	public void SetZoom(int cameraIndex, float distance)
	{
		Cameras cameras;
		cameras = this;
		if (cameras.IsCameraValid(cameraIndex))
		{
			cameras.GetCameraControl(cameraIndex).SetZoomDistance(distance);
		}
	}

	public void SetZoom(string cameraName, float distance)
	{
		Cameras cameras;
		int num;
		cameras = this;
		num = cameras.GetCameraIndex(cameraName);
		if (!(num == -1))
		{
			cameras.SetZoom(num, distance);
		}
	}

	public void SetZoomActive(float distance)
	{
		Cameras cameras;
		cameras = this;
		cameras.SetZoom(activeCameraIndex, distance);
	}

	public void SetZoomInPercent(int cameraIndex, int distancePercent)
	{
		Cameras cameras;
		cameras = this;
		if (cameras.IsCameraValid(cameraIndex))
		{
			distancePercent = Mathf.Clamp(distancePercent, 1, 100);
			CameraControl cameraControl;
			cameraControl = cameras.GetCameraControl(cameraIndex);
			float num;
			num = cameraControl.zoom.minDistance + (float) distancePercent / 100f * (cameraControl.zoom.maxDistance - cameraControl.zoom.minDistance);
			cameraControl.SetZoomDistance(num);
		}
	}

	public void SetZoomInPercent(string cameraName, int distancePercent)
	{
		Cameras cameras;
		int num;
		cameras = this;
		num = cameras.GetCameraIndex(cameraName);
		if (!(num == -1))
		{
			cameras.SetZoomInPercent(num, distancePercent);
		}
	}

	public void SetZoomInPercentActive(int distancePercent)
	{
		Cameras cameras;
		cameras = this;
		cameras.SetZoomInPercent(activeCameraIndex, distancePercent);
	}

	public void SetFOV(int cameraIndex, float fieldOfView)
	{
		Cameras cameras;
		cameras = this;
		if (cameras.IsCameraValid(cameraIndex))
		{
			cameras.GetCamera(cameraIndex).fieldOfView = fieldOfView;
		}
	}

	public void SetFOV(string cameraName, float fieldOfView)
	{
		Cameras cameras;
		int num;
		cameras = this;
		num = cameras.GetCameraIndex(cameraName);
		if (!(num == -1))
		{
			cameras.SetFOV(num, fieldOfView);
		}
	}

	public void SetFOVActive(float fieldOfView)
	{
		Cameras cameras;
		cameras = this;
		cameras.SetFOV(activeCameraIndex, fieldOfView);
	}

	public void SetPanLeftButton(int cameraIndex, bool active)
	{
		Cameras cameras;
		cameras = this;
		if (cameras.IsCameraValid(cameraIndex))
		{
			cameras.GetCameraControl(cameraIndex).controls.panLeftButton = active;
			cursors.panModeActive = active;
			cursors.SetCursorType(CursorType.Default);
		}
	}

	public void SetPanLeftButton(string cameraName, bool active)
	{
		Cameras cameras;
		int num;
		cameras = this;
		num = cameras.GetCameraIndex(cameraName);
		if (!(num == -1))
		{
			cameras.SetPanLeftButton(num, active);
		}
	}

	public void SetPanLeftButtonActive(bool active)
	{
		Cameras cameras;
		cameras = this;
		cameras.SetPanLeftButton(activeCameraIndex, active);
	}

	public void SetAnaglyph(bool active)
	{
		Cameras cameras;
		cameras = this;
		if (active)
		{
			cameras.AttachAnaglyph(activeCameraIndex);
			anaglyph = true;
			return;
		}
		cameras.DetachAnaglyph(activeCameraIndex);
		anaglyph = false;
	}

	private void AttachAnaglyph(int cameraIndex)
	{
		Cameras cameras;
		Anaglyph anaglyph;
		cameras = this;
		anaglyph = (Anaglyph) cameras.GetCamera(cameraIndex).gameObject.GetComponent(typeof(Anaglyph));
		if (!anaglyph)
		{
			AnaglyphSettings.eyeDistance = cameras.GetCameraControl(cameraIndex).anaglyph.eyeDistance;
			AnaglyphSettings.focalDistance = cameras.GetCameraControl(cameraIndex).anaglyph.focalDistance;
			cameras.GetCamera(cameraIndex).gameObject.AddComponent(typeof(Anaglyph));
		}
	}

	private void DetachAnaglyph(int cameraIndex)
	{
		Cameras cameras;
		Anaglyph anaglyph;
		cameras = this;
		anaglyph = (Anaglyph) cameras.GetCamera(cameraIndex).gameObject.GetComponent(typeof(Anaglyph));
		if ((bool) anaglyph)
		{
			anaglyph.Deactivate();
			UnityEngine.Object.Destroy(anaglyph);
		}
	}

	public bool GetAnaglyph()
	{
		return this.anaglyph;
	}

	public void AdjustAnaglyphSize(int width, int height)
	{
		Cameras cameras;
		cameras = this;
		if (anaglyph)
		{
			Anaglyph anaglyph;
			anaglyph = (Anaglyph) cameras.GetCamera(activeCameraIndex).gameObject.GetComponent(typeof(Anaglyph));
			if ((bool) anaglyph)
			{
				anaglyph.AdjustRenderTexturesSize(width, height);
			}
		}
	}

	public void SetCullingMask(int cameraIndex, int layerMask)
	{
		Cameras cameras;
		cameras = this;
		if (cameras.IsCameraValid(cameraIndex))
		{
			cameras.GetCameraControl(cameraIndex).SetCullingMask(layerMask);
		}
	}

	public void SetCullingMask(string cameraName, int layerMask)
	{
		Cameras cameras;
		int num;
		cameras = this;
		num = cameras.GetCameraIndex(cameraName);
		if (!(num == -1))
		{
			cameras.SetCullingMask(num, layerMask);
		}
	}

	public void SetCullingMaskActive(int layerMask)
	{
		Cameras cameras;
		cameras = this;
		cameras.SetCullingMask(activeCameraIndex, layerMask);
	}

	public void Main()
	{
	}
}
