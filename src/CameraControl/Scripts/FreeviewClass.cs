using System;

[System.Serializable]
public class FreeviewClass
{
	/// <summary>
	/// The minimum x rotation
	/// </summary>
	public float minimumX;
	/// <summary>
	/// The maximum x rotation
	/// </summary>
	public float maximumX;
	/// <summary>
	/// The minimum y rotation
	/// </summary>
	public float minimumY;
	/// <summary>
	/// The maximum y rotation
	/// </summary>
	public float maximumY;
	/// <summary>
	/// The sensitivity x rotation
	/// </summary>
	public float sensitivityX;
	/// <summary>
	/// The sensitivity y rotation
	/// </summary>
	public float sensitivityY;

	/// <summary>
	/// Horizontal limits allow a full turn either way, while vertical is held to 60 on each side.
	/// Sensitivity 5 is lower than the 15 used for walking.
	/// </summary>
	public FreeviewClass (){	minimumX = -360 ;	maximumX = 360 ;	minimumY = -60 ;	maximumY = 60 ;	sensitivityX = 5 ;	sensitivityY = 5 ;	}
	
}
