/*
 * Reloads the current scene, or loads another by build index or by name, through
 * Application.LoadLevel.
 */
using System;
using UnityEngine;

[Serializable]
public class Scene : MonoBehaviour
{
	public Scene()
	{
	}

	public void ResetScene()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	public void LoadScene(int index)
	{
		Application.LoadLevel(index);
	}

	public void LoadScene(string name)
	{
		Application.LoadLevel(name);
	}

	public void Main()
	{
	}
}
