/*
 * Renders a red–cyan anaglyph from the camera on this object. Awake adds two child eye cameras,
 * set apart on the local x axis by the shared AnaglyphSettings.eyeDistance and turned toward a
 * point focalDistance ahead, and each eye renders into its own RenderTexture. OnGUI draws both
 * textures over the full screen, the left tinted red and the right cyan. The setters keep both
 * eyes in step, and Deactivate removes what Awake made.
 */
using System;
using UnityEngine;

[Serializable]
public class AnaglyphSettings
{
	public static float eyeDistance;

	public static float focalDistance;
}

[Serializable]
public class Anaglyph : MonoBehaviour
{
	private Camera leftCamera;

	private Camera rightCamera;

	public void Awake()
	{
		leftCamera = CreateEye("Left Eye", -1.0f);
		rightCamera = CreateEye("Right Eye", 1.0f);
	}

	private Camera CreateEye(string eyeName, float side)
	{
		GameObject eye = new GameObject(eyeName);
		eye.transform.parent = transform;
		// side is -1 or 1, so an eyeDistance of 0.06 puts the eyes at x = -0.03 and 0.03.
		eye.transform.localPosition = new Vector3(side * AnaglyphSettings.eyeDistance / 2, 0.0f, 0.0f);
		eye.transform.LookAt(transform.position + transform.forward * AnaglyphSettings.focalDistance);
		Camera eyeCamera = (Camera)eye.AddComponent(typeof(Camera));
		// These values are copied once, so later changes to the host camera reach the eyes only
		// through SetCamerasFOV and SetCamerasCullingMask.
		eyeCamera.fieldOfView = camera.fieldOfView;
		eyeCamera.cullingMask = camera.cullingMask;
		eyeCamera.targetTexture = new RenderTexture(Screen.width, Screen.height, 24);
		return eyeCamera;
	}

	public void OnGUI()
	{
		Rect screenRect = new Rect(0, 0, Screen.width, Screen.height);
		GUI.color = Color.red;
		GUI.DrawTexture(screenRect, leftCamera.targetTexture);
		GUI.color = Color.cyan;
		GUI.DrawTexture(screenRect, rightCamera.targetTexture);
		// Restores white so that GUI drawn later is not tinted.
		GUI.color = Color.white;
	}

	public void SetCamerasFOV(float fieldOfView)
	{
		leftCamera.fieldOfView = fieldOfView;
		rightCamera.fieldOfView = fieldOfView;
	}

	public void SetCamerasCullingMask(int layerMask)
	{
		leftCamera.cullingMask = layerMask;
		rightCamera.cullingMask = layerMask;
	}

	public void AdjustRenderTexturesSize(int width, int height)
	{
		Destroy(leftCamera.targetTexture);
		Destroy(rightCamera.targetTexture);
		leftCamera.targetTexture = new RenderTexture(width, height, 24);
		rightCamera.targetTexture = new RenderTexture(width, height, 24);
	}

	public void Deactivate()
	{
		Destroy(leftCamera.targetTexture);
		Destroy(rightCamera.targetTexture);
		Destroy(leftCamera.gameObject);
		Destroy(rightCamera.gameObject);
	}

	public void Main()
	{
	}
}
