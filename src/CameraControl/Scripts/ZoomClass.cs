using System;

[System.Serializable]
public class ZoomClass
{
	/// <summary>
	/// Camera distance
	/// </summary>
	public float distance;
	/// <summary>
	/// Camera maximum far away distance
	/// </summary>
	public float maxDistance;
	/// <summary>
	/// Camera minimum closest distance
	/// </summary>
	public float minDistance;
	/// <summary>
	/// Camera Zoom rate
	/// </summary>
	public float zoomRate;
	/// <summary>
	/// Camera zoom will make camera move to its exact position
	/// How fast will camera move? 0 = slowest, this variable have to be over 0!
	/// </summary>
	public float zoomDampening;

	/// <summary>
	/// The start distance of 10 sits inside minDistance 1 to maxDistance 30; keep it within that
	/// range when changing defaults.
	/// </summary>
	public ZoomClass (){	distance = 10.0f;	maxDistance = 30 ;	minDistance = 1 ;	zoomRate = 40 ;	zoomDampening = 5.0f;	}
	
}
