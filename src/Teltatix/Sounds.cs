/*
 * Controls AudioSource components found by object name through the sibling Utils component: play
 * with a loop flag, pause, stop and per-source volume, plus a scene-wide stop and a global mute.
 * Setters act on every source returned for the name. IsPlaying and GetVolume read only the first
 * source and return false or 0 when the name is empty or nothing is found. Awake must run before
 * any name-based call.
 */
using System;
using UnityEngine;

[Serializable]
public class Sounds : MonoBehaviour
{
	private Utils utils;

	public Sounds()
	{
	}

	public void Awake()
	{
		utils = (Utils)gameObject.GetComponent(typeof(Utils));
	}

	public void PlaySound(string objectName, bool loop)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(AudioSource));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				AudioSource audioSource = (AudioSource)objectComponents[i];
				// loop is set before Play so that it governs this playback.
				audioSource.loop = loop;
				audioSource.Play();
			}
		}
	}

	public bool IsPlaying(string objectName)
	{
		bool isPlaying = false;
		if (utils.GetStrLength(objectName) == 0) {
			return isPlaying;
		}
		AudioSource audioSource = (AudioSource)utils.GetObjectComponent(objectName, typeof(AudioSource));
		if (audioSource) {
			isPlaying = audioSource.isPlaying;
		}
		return isPlaying;
	}

	public void StopSound(string objectName)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(AudioSource));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				AudioSource audioSource = (AudioSource)objectComponents[i];
				audioSource.Stop();
			}
		}
	}

	public void PauseSound(string objectName)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(AudioSource));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				AudioSource audioSource = (AudioSource)objectComponents[i];
				audioSource.Pause();
			}
		}
	}

	public void StopAllSound()
	{
		// Stops the first AudioSource on each GameObject reached through its Transform.
		// FindObjectsOfType returns only active objects, so sources on inactive ones keep their
		// state.
		UnityEngine.Object[] array = UnityEngine.Object.FindObjectsOfType(typeof(Transform));
		for (int i = 0; i < array.Length; i++)
		{
			Transform transform = (Transform)array[i];
			AudioSource audioSource = (AudioSource)transform.GetComponent(typeof(AudioSource));
			if (audioSource)
				audioSource.Stop();
		}
	}

	public void Mute()
	{
		// The listener object serves only as a gate; AudioListener.volume is static, so setting it
		// to 0 silences all audio. If no active object is named Main Audio Listener, Find returns
		// null and the GetComponent call throws.
		AudioListener listener = (AudioListener)GameObject.Find("Main Audio Listener").GetComponent(typeof(AudioListener));
		if (listener)
			AudioListener.volume = 0;
	}

	public void Unmute()
	{
		AudioListener listener = (AudioListener)GameObject.Find("Main Audio Listener").GetComponent(typeof(AudioListener));
		if (listener)
			AudioListener.volume = 1;
	}

	public void SetVolume(string objectName, float volume)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(AudioSource));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				AudioSource audioSource = (AudioSource)objectComponents[i];
				audioSource.volume = volume;
			}
		}
	}

	public float GetVolume(string objectName)
	{
		float volume = 0;
		if (utils.GetStrLength(objectName) == 0) {
			return volume;
		}
		AudioSource audioSource = (AudioSource)utils.GetObjectComponent(objectName, typeof(AudioSource));
		if (audioSource) {
			volume = audioSource.volume;
		}
		return volume;
	}

	public void Main()
	{
	}
}
