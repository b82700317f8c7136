using System;
using UnityEngine;

/// <summary>
/// Serializable so its fields appear nested in a component's inspector and are saved with it.
/// </summary>
[System.Serializable]
public class ThirdPersonClass
{
	/// <summary>
	/// Texture for the mouse cursor when not controlling the camera
	/// </summary>
	public Texture2D GUINavigationArrows;
	/// <summary>
	/// Should the camera follow the character?
	/// There may be cases that you want a fixed 
	/// camera view when your character is inside a castle, 
	/// so this option will also allow you to rotate the character 
	/// based on the fixedViewTransform declared.
	/// </summary>
	public bool cameraFollow;
	/// <summary>
	/// The fixed view transform.
	/// The direction the character will face when rotated with fixed camera
	/// </summary>
	public Transform fixedViewTransform;
	/// <summary>
	/// The altitude of the camera pivot
	/// </summary>
	public float altitude;
	/// <summary>
	/// The gravity
	/// </summary>
	public float gravity;
	/// <summary>
	/// The jump speed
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
	/// The rotation speed
	/// </summary>
	public float rotationSpeed;
	/// <summary>
	/// The speed of movement
	/// </summary>
	public float speed;

	/// <summary>
	/// The defaults match WalkingClass, plus follow on, a zero pivot altitude and rotation speed 2.
	/// fixedViewTransform and GUINavigationArrows get no default and stay null until assigned in
	/// the inspector.
	/// </summary>
	public ThirdPersonClass (){	cameraFollow = true ;	altitude = 0.0f;	gravity = 20 ;	jumpSpeed = 8 ;	minimumX = -360 ;	maximumX = 360 ;	minimumY = -60 ;	maximumY = 60 ;	sensitivityX = 15 ;	sensitivityY = 15 ;	rotationSpeed = 2 ;	speed = 10 ;	}
	
}
