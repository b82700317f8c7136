/*
 * Shows one background object at a time, chosen by index or by name, by switching every Renderer
 * in it and its children on or off.
 */
using System;
using UnityEngine;

[Serializable]
public class Backgrounds : MonoBehaviour
{
	public GameObject[] backgrounds;

	public Backgrounds()
	{
		backgrounds = new GameObject[0];
	}

	public void _SetBackground(int backgroundIndex)
	{
		// An index outside the array leaves visibility as it was.
		if (backgroundIndex < 0 || backgroundIndex >= backgrounds.Length)
		{
			return;
		}
		for (int i = 0; i < backgrounds.Length; i++)
		{
			ShowBackground(backgrounds[i], i == backgroundIndex);
		}
	}

	public void _SetBackground(string backgroundName)
	{
		// With duplicate names the first match wins, and an unknown name changes nothing.
		for (int i = 0; i < backgrounds.Length; i++)
		{
			if (backgrounds[i].name == backgroundName)
			{
				_SetBackground(i);
				return;
			}
		}
	}

	public void _RemoveBackground(int backgroundIndex)
	{
		for (int i = 0; i < backgrounds.Length; i++)
		{
			ShowBackground(backgrounds[i], false);
		}
	}

	private void ShowBackground(GameObject background, bool visible)
	{
		Renderer[] renderers = background.transform.GetComponentsInChildren<Renderer>();
		for (int i = 0; i < renderers.Length; i++)
		{
			renderers[i].enabled = visible;
		}
	}

	public void Main()
	{
	}
}
