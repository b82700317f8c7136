/*
 * Changes scene-wide rendering through RenderSettings: fog color and density, skybox on or off,
 * screenshots, and background changes passed on by SendMessage. Awake caches the sibling Utils
 * component and a copy of the starting skybox, which SetSkyboxVisible puts back when showing it.
 */
using System;
using UnityEngine;

[Serializable]
public class Render : MonoBehaviour
{
	private Utils utils;

	private Material origSkybox;

	public Render()
	{
	}

	public void Awake()
	{
		utils = (Utils)gameObject.GetComponent(typeof(Utils));
		if (RenderSettings.skybox) {
			// The copy is a separate Material, so later edits to the live skybox leave it intact.
			// With no skybox at startup, SetSkyboxVisible does nothing.
			origSkybox = new Material(RenderSettings.skybox.shader);
			origSkybox.CopyPropertiesFromMaterial(RenderSettings.skybox);
		}
	}

	public void SetFog(string hexColor, float density)
	{
		RGBColor rgbcolor = utils.HexToRGB(hexColor);
		RenderSettings.fogColor = new Color(rgbcolor.r / 255f, rgbcolor.g / 255f, rgbcolor.b / 255f, 1.0f);
		RenderSettings.fogDensity = density;
		RenderSettings.fog = true;
	}

	public void SetFog(int r, int g, int b, float density)
	{
		RenderSettings.fogColor = new Color(r / 255f, g / 255f, b / 255f);
		RenderSettings.fogDensity = density;
		RenderSettings.fog = true;

	}

	public void RemoveFog()
	{
		RenderSettings.fog = false;
	}

	/// <summary>
	/// Re-enables fog with whatever color and density were last set.
	/// </summary>
	public void RestoreFog()
	{
		RenderSettings.fog = true;
	}

	public void SetSkyboxVisible(bool visible)
	{
		if (origSkybox) {
			if (visible) {
				RenderSettings.skybox = origSkybox;
			} else {
				RenderSettings.skybox = null;
			}
		}
	}

	public void CaptureScreenshot(string filePath)
	{
		Application.CaptureScreenshot(filePath);
	}
	
	public void SetBackground(int backgroundIndex)
	{
		SendMessage("_SetBackground", backgroundIndex);
	}
	
	public void SetBackground(string backgroundName)
	{
		SendMessage("_SetBackground", backgroundName);
	}
	
	public void RemoveBackground()
	{
		SendMessage("_RemoveBackground", 0);
	}

	public void Main()
	{
	}
}
