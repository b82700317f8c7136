/*
 * Measures frame rate in Update, giving the rate over each updateInterval (0.5 seconds by default)
 * and the average over the whole run, each as text with one decimal.
 */
using System;
using System.Globalization;
using UnityEngine;

[Serializable]
public class FPSTweak : MonoBehaviour
{
	public float updateInterval;

	private float fps;

	private float intervalTime;

	private int intervalFrames;

	private float totalTime;

	private int totalFrames;

	public FPSTweak()
	{
		updateInterval = 0.5f;
	}

	public void Update()
	{
		intervalTime += Time.deltaTime;
		intervalFrames++;
		totalTime += Time.deltaTime;
		totalFrames++;
		if (intervalTime >= updateInterval)
		{
			fps = intervalFrames / intervalTime;
			intervalTime = 0.0f;
			intervalFrames = 0;
		}
	}

	public bool HasFPS()
	{
		// False until the first interval has completed.
		return fps > 0.0f;
	}

	public string GetFPSText()
	{
		return fps.ToString("F1", CultureInfo.InvariantCulture);
	}

	public string GetAverageFPSText()
	{
		return (totalFrames / totalTime).ToString("F1", CultureInfo.InvariantCulture);
	}

	public void Main()
	{
	}
}
