using System;
using UnityEngine;

[System.Serializable]
public class WalkingClass
{
	/// <summary>
	/// Texture for the mouse cursor when not controlling the camera
	/// </summary>
	public Texture2D GUINavigationArrows;
	/// <summary>
	/// The gravity
	/// </summary>
	public float gravity;
	/// <summary>
	/// Jump speed
	/// </summary>
	public float jumpSpeed;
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
	/// The speed of movement
	/// </summary>
	public float speed;

	/// <summary>
	/// These match the ThirdPersonClass look and movement defaults, without follow, altitude or
	/// rotation speed. GUINavigationArrows stays null until it is assigned.
	/// </summary>
	public WalkingClass (){	gravity = 20 ;	jumpSpeed = 8 ;	minimumX = -360 ;	maximumX = 360 ;	minimumY = -60 ;	maximumY = 60 ;	sensitivityX = 15 ;	sensitivityY = 15 ;	speed = 10 ;	}
	
}
