using System;

[System.Serializable]
public class RotatingClass
{
	/// <summary>
	/// Camera is rotating?
	/// </summary>
	public bool isRotating;
	/// <summary>
	/// Rotating speed
	/// </summary>
	public int rotationSpeed;
	/// <summary>
	/// Camera rotating direction
	/// </summary>
	public RotationDirections rotationDirection;
	
	/// <summary>
	/// Rotation starts off; the speed and direction are preset for when it is enabled.
	/// </summary>
	public RotatingClass (){	isRotating = false ;	rotationSpeed = 10 ;	rotationDirection = RotationDirections.AntiClockwise ;	}
	
}
