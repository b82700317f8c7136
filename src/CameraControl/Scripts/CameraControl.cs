/*
 * Drives a Unity camera in one of several modes chosen by cameraMode: fixed, free look,
 * orbit/zoom/pan around a target, animation playback, first-person walking with a
 * CharacterController, and third-person following of a character. LateUpdate runs the mode only
 * while cameraActive is true. Start must run first, because it creates the helper GameObjects that
 * snapshot the starting camera and target poses, which ResetCamera and FlyToOrig later restore.
 * FlyTo and FlyToOrig set a static flying flag that makes LateUpdate interpolate toward an end
 * spot instead of running the mode. OnGUI's on-screen arrows write GUIMove and GUITurn, which the
 * walking and third-person steps read as keyboard-like input.
 */
using UnityEngine;
using System;

[Serializable]
public class CameraControl : MonoBehaviour {
 
 public bool cameraActive = false;																										/**If true, the camera control is activated. Don't modify this directly.*/
 /// <summary>
 /// Static, so the value is shared by every CameraControl in the scene; Start resets it to false,
 /// and DoFlying clears it once the camera reaches its end spot.
 /// </summary>
 public static bool isCameraFlying = false;																						/**If true, the camera is flying from one point to another. Don't modify this directly.*/
 public static int lastWindowID = -99999;																							/**The last GUI window the mouse clicked on.*/
 public bool receiveMouseEvents = true;																								/**If true, the camera receive mouse events from Input.GetAxis (must have axes setted in the Input Manager).*/
 public bool receiveKeyboardEvents = true;																						/**If true, the camera receive keyboard events from Input.GetAxis (must have axes setted in the Input Manager).*/
 public CameraModes cameraMode = CameraModes.Controllable;														/**The current camera mode.*/
 public Transform target;																															/**The target object that the camera will be directed to.*/

 public anaglyphClass anaglyph = new anaglyphClass();																	/**Contains all the anaglyph settings.*/
 public AnimatedClass animated = new AnimatedClass();																	/**Contains all the animated settings.*/
 public ControlsClass controls = new ControlsClass();																	/**Contains all the controls settings.*/
 public FreeviewClass freeview = new FreeviewClass();																	/**Contains all the freeview settings.*/
 public RotatingClass rotating = new RotatingClass();																	/**Contains all the rotating settings.*/
 public ThirdPersonClass thirdPerson = new ThirdPersonClass();													/**Contains all the third person settings.*/
 public WalkingClass walking = new WalkingClass();																			/**Contains all the walking settings.*/
 public ZoomClass zoom = new ZoomClass();																							/**Contains all the zoom settings.*/

 /// <summary>
 /// Holds yaw in degrees, with y holding pitch: Start and ResetCamera seed them from the camera's
 /// Euler angles, and the controllable and third-person steps build the rotation as
 /// Quaternion.Euler(y, x, 0).
 /// </summary>
 private float x = 0.0f;																													/**Horizontal position of the mouse.*/
 private float y = 0.0f;																													/**Vertical position of the mouse.*/
 /// <summary>
 /// currentDistance eases toward desiredDistance each frame, so zoom input changes desiredDistance
 /// and the camera glides to it; both are kept inside zoom.minDistance..zoom.maxDistance.
 /// </summary>
 private float currentDistance;																										/**The current distance that we are from the target.*/
 private float desiredDistance;																										/**The distance that we want to be from the target.*/
 private GameObject origCamera;																										/**Original camera game object.*/
 private GameObject origTarget;																										/**Original target game object.*/
 private GameObject tempTarget;																										/**Contains the temporary target, from which we move on to the original target.*/
 private float origFOV;																														/**The original field of view.*/
 private int origCullingMask;																											/**The original culling mask (which layers the camera draws).*/
 private Transform flyStartSpot;																									/**The starting spot of the camera fly path.*/
 private Transform flyEndSpot;																										/**The end spot of the camera fly path.*/
 private Transform flyStartTarget;																								/**The starting target of the camera fly path.*/
 private Transform flyEndTarget;																									/**The end target of the camera fly path.*/
 private float flyStartFOV;																												/**The starting field of view of the camera fly path.*/
 private float flyEndFOV;																													/**The end field of view of the camera fly path.*/
 private Vector3 flyCurrentTargetPos;																							/**The target position during the fly sequence.*/
 private bool flyInterpolation = false;																						/**If true, uses linear interpolation instead of spherical interpolation for camera slow approach.*/
 /// <summary>
 /// DoFlying adds deltaTime / controls.flyingTime each frame, so with flyingTime 2 at 50 fps it
 /// grows by 0.01 per frame; SmoothStep clamps it to 0..1 as the interpolation weight.
 /// </summary>
 private float smoothTime = 0.0f;																									/**The time for the camera fly path.*/

 private Vector3 moveDirection = Vector3.zero;																		/**Used for walking through 'CharacterController'.*/
 private bool grounded = false;																										/**Used for walking through 'CharacterController'.*/

 /// <summary>
 /// Accumulated yaw (rotationX) and pitch (rotationY) offsets in degrees relative to origCamera's
 /// rotation, used by freeview and walking; Start and ResetCamera zero them.
 /// </summary>
 private float rotationX = 0;																											/**Used for walking.*/
 private float rotationY = 0;																											/**Used for walking.*/

 /// <summary>
 /// True when both limits on that axis are zero in controls, meaning the controllable camera's yaw
 /// or pitch is not clamped.
 /// </summary>
 private bool freeXCamera = false;																									/**Used for the controllable camera.*/
 private bool freeYCamera = false;																									/**Used for the controllable camera.*/

 private GameObject audioListenerObject;																					/**The game object who have the audio listener component used for the camera.*/
 private bool GUIMouseDown = false;																								/**If true, the GUI mouse button have been clicked.*/
 /// <summary>
 /// Set by OnGUI while the pointer is held over an arrow area and cleared on release; DoWalking and
 /// DoThirdPerson prefer these over the Horizontal/Vertical axes.
 /// </summary>
 private int GUIMove = 0;																													/**1 to move forward, -1 to move backward.*/
 private int GUITurn = 0;																													/**The turn left or right.*/

 /// <summary>
 /// The character heading that DoThirdPerson eases toward the camera's yaw and then writes to
 /// target.rotation, kept separately so its yaw can be resynced without touching the target.
 /// </summary>
 private Quaternion targetRotation;																								/**Used to keep track of the targets rotation.*/
 
 public void  Start (){
  // Optional parent for the helper objects created below; when no object of that name exists they
  // stay at the scene root.
  GameObject mainTemp = GameObject.Find("Main Temporary");
  isCameraFlying = false;
  smoothTime = 0;
  audioListenerObject = GameObject.Find("Main Audio Listener");
  
  // Without a target, a dummy is placed zoom.distance units straight ahead, so the orbit, fly and
  // reset code always have a transform to aim at.
  if(!target){
		GameObject targetObject = new GameObject("Dummy Target");
		targetObject.transform.position = transform.position + transform.forward * zoom.distance;
		if(mainTemp) targetObject.transform.parent = mainTemp.transform;
		target = targetObject.transform;
  }
  
  // Fix the camera for third person
  if(cameraMode == CameraModes.ThirdPerson){
		// Raises the camera once by thirdPerson.altitude, matching the offset DoThirdPerson adds
		// to every position it computes.
		Vector3 thirdPersonPosition = transform.position;
		thirdPersonPosition.y = transform.position.y + thirdPerson.altitude;
		transform.position = thirdPersonPosition;
  }
  
  // Snapshots of the target pose (origTarget) and of the camera pose and lens (origCamera,
  // origFOV, origCullingMask) are taken here; ResetCamera restores them and FlyToOrig flies back
  // to them.
  origTarget = new GameObject("Original Target");
  if(mainTemp) origTarget.transform.parent = mainTemp.transform;
  origTarget.transform.position = target.position;
  origTarget.transform.rotation = target.rotation;
  targetRotation = target.rotation;
  
  // Scratch object reused by panning in DoControllable to test a candidate target position before
  // accepting it.
  tempTarget = new GameObject("Temporary Target");
  if(mainTemp) tempTarget.transform.parent = mainTemp.transform;
  transform.LookAt(target.position);
  
  origCamera = new GameObject("Original Camera");
  if(mainTemp) origCamera.transform.parent = mainTemp.transform;
  origCamera.transform.position = transform.position;
  origCamera.transform.rotation = transform.rotation;
  origFOV = camera.fieldOfView;
  origCullingMask = camera.cullingMask;
  
  // Distance is measured again because an assigned target need not lie zoom.distance away; a
  // camera at (0,0,-10) aimed at the origin gets 10.
  zoom.distance = Vector3.Distance(transform.position, target.position);
  Vector3 angles = transform.eulerAngles;
  x = angles.y;
  y = angles.x;

  currentDistance = zoom.distance;
  desiredDistance = zoom.distance;
  
  // Limits are given relative to the starting angle and converted once to absolute angles.
  // Example: start yaw 90 with xMinLimit -45 and xMaxLimit 45 gives a clamp range of 45..135.
  // ResetCamera does not repeat this conversion.
  if(controls.xMinLimit == 0.0f && controls.xMaxLimit == 0.0f){
		freeXCamera = true;
  } else {
		controls.xMinLimit = x + controls.xMinLimit;
		controls.xMaxLimit = x + controls.xMaxLimit;
		freeXCamera = false;
  }
  
  if(controls.yMinLimit == 0.0f && controls.yMaxLimit == 0.0f){
		freeYCamera = true;
  } else {
		controls.yMinLimit = y + controls.yMinLimit;
		controls.yMaxLimit = y + controls.yMaxLimit;
		freeYCamera = false;
  }
  
  rotationX = 0.0f;
  rotationY = 0.0f;

  // Freezing rotation keeps physics from turning the camera body, whose rotation the mode code
  // sets directly.
  if(rigidbody) rigidbody.freezeRotation = true;
  
  // ClampForever makes both clips hold their last frame when they end; PlayCameraAnimation later
  // sets the wrap mode from animated.playLoop.
  if(cameraMode == CameraModes.Animated){
		WrapMode wrapMode = WrapMode.ClampForever;
		if(animation && animation.clip) animation.clip.wrapMode = wrapMode;
		if(target.animation && target.animation.clip) target.animation.clip.wrapMode = wrapMode;
  }
}

 public void  Update (){		
  // While active, the separate audio listener object copies the camera's pose, so sound is heard
  // from the camera's viewpoint.
  if(cameraActive && audioListenerObject){
		audioListenerObject.transform.position = transform.position;
		audioListenerObject.transform.rotation = transform.rotation;
  }
}

 /// <summary>
 /// Runs after every Update, so the camera follows targets that other scripts moved this frame. A
 /// flight takes priority over the mode, and Fixed mode leaves the transform untouched.
 /// </summary>
 public void  LateUpdate (){		
  if(!target) return;
  
  // While inactive, a third-person character is told each frame to play no animation, and an
  // animated camera's clips are stopped.
  if(!cameraActive){
		if(cameraMode == CameraModes.ThirdPerson && target) target.SendMessage("OnCharacterAnimation", new CharacterAnimations[] {CharacterAnimations.None}, SendMessageOptions.DontRequireReceiver);
		else if(cameraMode == CameraModes.Animated) StopCameraAnimation();
  } else {
		if(isCameraFlying){
			DoFlying();
		}	else {
				if(cameraMode == CameraModes.Fixed){
					return;
				} else if(cameraMode == CameraModes.Freeview){
					DoFreeview();
				} else if(cameraMode == CameraModes.Controllable){
					DoControllable();
				} else if(cameraMode == CameraModes.Animated){
					DoAnimated();
				} else if(cameraMode == CameraModes.Walking){
					DoWalking();
				} else if(cameraMode == CameraModes.ThirdPerson){
					DoThirdPerson();
				}
		}
  }
}

/// <summary>
/// flyStartSpot is the camera's own transform, so each Lerp or Slerp starts from where the camera
/// is now and every frame covers a growing share of the remaining distance. Once smoothTime reaches
/// 1, the SmoothStep weight is 1 and the camera lands exactly on flyEndSpot.
/// </summary>
private void  DoFlying (){
		smoothTime += Time.deltaTime / controls.flyingTime;
		
		if(flyInterpolation){
			 transform.position = Vector3.Lerp(flyStartSpot.position, flyEndSpot.position, Mathf.SmoothStep(0.0f, 1.0f, smoothTime));
		} else {
			 // Vector3.Slerp treats both positions as vectors from the world origin and
			 // interpolates their direction and length, so the path curves around the origin
			 // instead of running straight.
			 transform.position = Vector3.Slerp(flyStartSpot.position, flyEndSpot.position, Mathf.SmoothStep(0.0f, 1.0f, smoothTime));
		}
		
		// The look-at point also closes a share of the remaining gap each frame, starting from the
		// target position captured in FlyTo or FlyToOrig.
		flyCurrentTargetPos = Vector3.Lerp(flyCurrentTargetPos, flyEndTarget.position, Mathf.SmoothStep(0.0f, 1.0f, smoothTime));
		target.position = flyCurrentTargetPos;
		
		target.rotation = Quaternion.Slerp(flyStartTarget.rotation, flyEndTarget.rotation, Mathf.SmoothStep(0.0f, 1.0f, smoothTime));  
		transform.LookAt(flyCurrentTargetPos);
		
		// FOV is animated only when the start and end values differ; an Anaglyph component, if
		// present, gets the new FOV each frame so its cameras match.
		if(flyStartFOV != flyEndFOV){
			camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, flyEndFOV, Mathf.SmoothStep(0.0f, 1.0f, smoothTime));
			Anaglyph anaglyphScript = gameObject.GetComponent(typeof(Anaglyph)) as Anaglyph;
			if(anaglyphScript) anaglyphScript.SetCamerasFOV(camera.fieldOfView);
		}
		
		// The flight ends within 0.001 units of the end spot, and smoothTime is reset so the next
		// flight starts from zero.
		if(Vector3.Distance(transform.position, flyEndSpot.position) < 0.001f){
		  smoothTime = 0;
		  isCameraFlying = false;
		}
}

private void  DoFreeview (){
		// Holding Fire1 with the pointer inside the window turns the camera relative to
		// origCamera's angles, within freeview's limits; the pitch offset is negated, so moving
		// the mouse up tilts the view up.
		if(receiveMouseEvents && Input.GetButton("Fire1") && IsMouseOnScreen()){
		  rotationX += Input.GetAxis("Mouse X") * freeview.sensitivityX;
		  rotationY += Input.GetAxis("Mouse Y") * freeview.sensitivityY;
		  rotationX = ClampAngle (rotationX, freeview.minimumX, freeview.maximumX);
		  rotationY = ClampAngle (rotationY, freeview.minimumY, freeview.maximumY);
		  transform.eulerAngles = origCamera.transform.eulerAngles + new Vector3(rotationY * -1, rotationX, 0);
		}
}

 /// <summary>
 /// Input order decides the action: panning (middle button, both buttons, or Fire1 when
 /// panLeftButton is set), then orbiting with Fire1, then drag zoom with Fire2, then scroll zoom.
 /// Only one of these applies per frame.
 /// </summary>
 private void  DoControllable (){		
  bool translationCamera = false;
  
  if(receiveMouseEvents && IsMouseOnScreen()){
		if(Input.GetButton("Fire3") || (Input.GetButton("Fire1") && Input.GetButton("Fire2")) || (controls.panLeftButton && Input.GetButton("Fire1"))){
		  // The candidate is the target moved along the camera's right and up axes, opposite to
		  // the mouse motion. It is accepted only within panRadius of the original target;
		  // otherwise this frame's pan is dropped.
		  tempTarget.transform.position = target.position;
		  tempTarget.transform.rotation = transform.rotation;
		  
		  tempTarget.transform.Translate(Vector3.right * (Input.GetAxis("Mouse X") * -1 ) * controls.panSpeed);
		  tempTarget.transform.Translate(transform.up * (Input.GetAxis("Mouse Y") * -1) * controls.panSpeed, Space.World);
		  
		  if(Vector3.Distance(tempTarget.transform.position, origTarget.transform.position) <= controls.panRadius){		
				target.position = tempTarget.transform.position;
				target.rotation = tempTarget.transform.rotation;
		  }
		} else if(!controls.panLeftButton && Input.GetButton("Fire1")){
				// Mouse axes are scaled by speed and a fixed 0.02; xSpeed 250 with a Mouse X of 1
				// adds 5 degrees of yaw.
				x += Input.GetAxis("Mouse X") * controls.xSpeed * 0.02f;
				y -= Input.GetAxis("Mouse Y") * controls.ySpeed * 0.02f;
		} else if(Input.GetButton("Fire2")){
				// Zoom steps scale with |desiredDistance|, so the same drag moves farther when far
				// away. Example: zoomRate 40, deltaTime 0.02, Mouse Y 1 and desiredDistance 10 add
				// 0.02*40*0.125*10 = 1. The wheel branch uses zoomRate / 0.125, which is 64 times
				// the drag factor.
				desiredDistance -= Input.GetAxis("Mouse Y") * -1 * Time.deltaTime * zoom.zoomRate * 0.125f * Mathf.Abs(desiredDistance);
				translationCamera = true;
		} else if(Input.GetAxis("Mouse ScrollWheel") != 0){				
				desiredDistance -= Input.GetAxis("Mouse ScrollWheel") * -1 * Time.deltaTime * (zoom.zoomRate / 0.125f) * Mathf.Abs(desiredDistance);
				translationCamera = true;
		}
		
		desiredDistance = Mathf.Clamp(desiredDistance, zoom.minDistance, zoom.maxDistance);
	}
  
  // Auto-rotation adds rotationSpeed degrees of yaw per second, and the yaw limits are skipped
  // while it runs so the orbit can go full circle.
  if(rotating.isRotating){
		if(rotating.rotationDirection == RotationDirections.AntiClockwise){
				x += rotating.rotationSpeed * Time.deltaTime;
		} else {
				x -= rotating.rotationSpeed * Time.deltaTime;
		}
  }
  
  if(!rotating.isRotating && !freeXCamera) x = Mathf.Clamp (x, controls.xMinLimit, controls.xMaxLimit);
  if(!freeYCamera) y = Mathf.Clamp (y, controls.yMinLimit, controls.yMaxLimit);
  
  // The camera sits currentDistance behind the target along its own view direction, so it always
  // faces the target; yaw 0, pitch 0 and distance 10 put it at target minus (0,0,10).
  Quaternion rotation = Quaternion.Euler (y, x, 0);
  // Time.deltaTime * zoomDampening is the share of the gap closed per frame; dampening 5 at 50 fps
  // closes 10 percent.
  currentDistance = Mathf.Lerp(currentDistance, desiredDistance, Time.deltaTime * zoom.zoomDampening);
  currentDistance = Mathf.Clamp(currentDistance, zoom.minDistance, zoom.maxDistance);
  Vector3 position = target.position - (rotation * Vector3.forward * currentDistance);
  
  transform.rotation = rotation;
  transform.position = position;
  
  if(translationCamera){
		// For OnCameraZoom message
		int percentageValue = System.Convert.ToInt32(Mathf.Round(100 / (zoom.maxDistance - zoom.minDistance) * (currentDistance - zoom.minDistance)));
		percentageValue = Mathf.Clamp(percentageValue, 1, 100);
		if(Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer) Application.ExternalEval("if (typeof OnCameraZoom == 'function') OnCameraZoom('" + name + "', " + percentageValue + ");");
  }
}

private void  DoAnimated (){
		// Aims at the target every frame and starts the clips again whenever the camera's
		// animation is not playing.
		transform.LookAt(target);
		if(animation && !animation.isPlaying) PlayCameraAnimation();
}

/// <summary>
/// Enables the clip states on both the camera and the target, sets Loop or ClampForever from
/// animated.playLoop, and plays them; outside Animated mode it does nothing.
/// </summary>
public void  PlayCameraAnimation (){
  if(cameraMode == CameraModes.Animated){
		WrapMode wrapMode = WrapMode.Default;
		
		if(animated.playLoop) wrapMode = WrapMode.Loop;
		else wrapMode = WrapMode.ClampForever;
		
		if(animation && animation.clip){
					animation[animation.clip.name].enabled = true;
					animation.clip.wrapMode = wrapMode;
					animation.Play();
		}
		
		if(target.animation && target.animation.clip){
					target.animation[target.animation.clip.name].enabled = true;
					target.animation.clip.wrapMode = wrapMode;
					target.animation.Play();
		}
  }
}

public void  StopCameraAnimation (){
  if(cameraMode == CameraModes.Animated){
		if(animation && animation.clip) animation.Stop();
		if(target.animation && target.animation.clip) target.animation.Stop();
  }
}

/// <summary>
/// Moves the camera as a first-person walker through a CharacterController on the same object; a
/// missing controller or an active flight skips the frame.
/// </summary>
private void  DoWalking (){		
  CharacterController characterController = GetComponent(typeof(CharacterController)) as CharacterController;
  if(isCameraFlying || !characterController) return;
  
  // Input is read only while grounded, so in the air the previous horizontal velocity carries over
  // and only gravity changes. grounded starts false, so the walker just falls until the controller
  // first reports ground below.
  if(grounded && receiveKeyboardEvents){
				if(GUIMove != 0) moveDirection = new Vector3(0, 0, GUIMove);
					else moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
				
				// Input is turned into world space by the camera's heading, and y is zeroed so
				// looking up or down does not make the walker climb or sink.
				moveDirection = transform.TransformDirection(moveDirection);
				moveDirection.y = 0;		
				
				if(Input.GetButton("Accelerate")) moveDirection *= walking.speed * 2;
					else moveDirection *= walking.speed;

				if(Input.GetButton("Jump")) moveDirection.y = walking.jumpSpeed;
  }
  
  // Gravity accumulates into the vertical speed every frame, so a jump starts at jumpSpeed and
  // slows into a fall; Move takes a per-frame displacement, hence the deltaTime factor.
  moveDirection.y -= walking.gravity * Time.deltaTime;
  CollisionFlags collisionFlags = characterController.Move(moveDirection * Time.deltaTime);
  
  grounded = (collisionFlags & CollisionFlags.Below) != 0;
  
  // Camera rotation
  bool doCameraRotation = false;  
  // The GUI arrows take priority, then Fire1 mouse look, then the Turn axis. Keyboard and GUI
  // turning use sensitivityX * deltaTime * 6; sensitivity 15 at 50 fps gives 1.8 degrees per
  // frame.
  if(receiveKeyboardEvents && GUITurn != 0){
				rotationX += GUITurn * walking.sensitivityX * Time.deltaTime * 6;
				doCameraRotation = true;
  } else if(receiveMouseEvents && Input.GetButton("Fire1") && IsMouseOnScreen()){
				rotationX += Input.GetAxis("Mouse X") * walking.sensitivityX;
				rotationY += Input.GetAxis("Mouse Y") * walking.sensitivityY;
				doCameraRotation = true;
  } else if(receiveKeyboardEvents && Input.GetButton("Turn")){
				rotationX += Input.GetAxis("Turn") * walking.sensitivityX * Time.deltaTime * 6;
				doCameraRotation = true;
  }
  
  if(doCameraRotation){
		rotationX = ClampAngle (rotationX, walking.minimumX, walking.maximumX);
		rotationY = ClampAngle (rotationY, walking.minimumY, walking.maximumY);
		Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
		Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, Vector3.left);
		// Yaw about world up and pitch about Vector3.left are applied on top of origCamera's local
		// rotation, so the walking limits are offsets from the starting view.
		transform.localRotation = origCamera.transform.localRotation * xQuaternion * yQuaternion;
  }
}

 private void  DoThirdPerson (){
					
  // Moves a target that carries the CharacterController, drives the follow camera, and collects
  // animation states that are sent to the target each frame.
  CharacterController characterController = target.GetComponent(typeof(CharacterController)) as CharacterController;
  if(isCameraFlying || !characterController) return;
  
  float targetY = target.transform.eulerAngles.y;
  float currentY = transform.eulerAngles.y;  
  
  // Animations
  Quaternion rotation;
  Vector3 position;
  bool translationCamera = false;  
  // The list starts with None and gets an entry appended for each active motion; jumping or being
  // airborne replaces it with Jump alone.
  CharacterAnimations[] targetAnimations = new CharacterAnimations[] {CharacterAnimations.None};
  if(grounded && receiveKeyboardEvents){					
				if(Input.GetButton("Turn")){
							float dirTurn = Input.GetAxis("Turn");
							// LerpAngle aims 10 degrees past the current heading, so each frame
							// turns by deltaTime * rotationSpeed of those 10 degrees;
							// rotationSpeed 5 at 50 fps turns 1 degree.
							float targetAngleY = Mathf.LerpAngle(target.transform.eulerAngles.y, target.transform.eulerAngles.y + (dirTurn * 10), Time.deltaTime * thirdPerson.rotationSpeed);
							Vector3 targetAngles = target.transform.eulerAngles;
							targetAngles.y = targetAngleY;
							target.transform.eulerAngles = targetAngles;
							if(dirTurn > 0) targetAnimations = (CharacterAnimations[])Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(CharacterAnimations), targetAnimations, new CharacterAnimations[] {CharacterAnimations.TurnRight});
								else if(dirTurn < 0) targetAnimations = (CharacterAnimations[])Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(CharacterAnimations), targetAnimations, new CharacterAnimations[] {CharacterAnimations.TurnLeft});
				} else if(GUITurn != 0){
							float targetAngleY = Mathf.LerpAngle(target.transform.eulerAngles.y, target.transform.eulerAngles.y + (GUITurn * 10), Time.deltaTime * thirdPerson.rotationSpeed);
							Vector3 targetAngles = target.transform.eulerAngles;
							targetAngles.y = targetAngleY;
							target.transform.eulerAngles = targetAngles;
							if(GUITurn > 0) targetAnimations = (CharacterAnimations[])Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(CharacterAnimations), targetAnimations, new CharacterAnimations[] {CharacterAnimations.TurnRight});
								else if(GUITurn < 0) targetAnimations = (CharacterAnimations[])Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(CharacterAnimations), targetAnimations, new CharacterAnimations[] {CharacterAnimations.TurnLeft});
				}
						
				if(GUIMove != 0) moveDirection = new Vector3(0, 0, GUIMove);
					else moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
				
				// z and x are tested before the transform into the target's space, so they reflect
				// the raw input: forward/back and strafe right/left. Stand is added only when
				// there is no horizontal input.
				if(moveDirection.z > 0) targetAnimations = (CharacterAnimations[])Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(CharacterAnimations), targetAnimations, new CharacterAnimations[] {CharacterAnimations.Forward});
					else if(moveDirection.z < 0) targetAnimations = (CharacterAnimations[])Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(CharacterAnimations), targetAnimations, new CharacterAnimations[] {CharacterAnimations.Back});
				if(moveDirection.x > 0) targetAnimations = (CharacterAnimations[])Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(CharacterAnimations), targetAnimations, new CharacterAnimations[] {CharacterAnimations.Right});
					else if(moveDirection.x < 0) targetAnimations = (CharacterAnimations[])Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(CharacterAnimations), targetAnimations, new CharacterAnimations[] {CharacterAnimations.Left});
				
				moveDirection = target.transform.TransformDirection(moveDirection);
				if(moveDirection.x == 0 && moveDirection.z == 0) targetAnimations = (CharacterAnimations[])Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(CharacterAnimations), targetAnimations, new CharacterAnimations[] {CharacterAnimations.Stand});
				if(Input.GetButton("Accelerate")){
							moveDirection *= thirdPerson.speed * 2;
							targetAnimations = (CharacterAnimations[])Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(CharacterAnimations), targetAnimations, new CharacterAnimations[] {CharacterAnimations.Run});
				} else {
							moveDirection *= thirdPerson.speed;
				}
				
				if(Input.GetButton("Jump")){
							moveDirection.y = thirdPerson.jumpSpeed;
							targetAnimations = new CharacterAnimations[] {CharacterAnimations.Jump};
				}
  } else {
				targetAnimations = new CharacterAnimations[] {CharacterAnimations.Jump};
  }
  
  // As in walking, gravity accumulates and airborne frames keep the last horizontal velocity.
  moveDirection.y -= thirdPerson.gravity * Time.deltaTime;
  CollisionFlags collisionFlags = characterController.Move(moveDirection * Time.deltaTime);
  
  grounded = (collisionFlags & CollisionFlags.Below) != 0;
  
  // Camera follow
  if(thirdPerson.cameraFollow){
		if(receiveMouseEvents && IsMouseOnScreen()){
					if(Input.GetButton("Fire1")){
								float dirX = Input.GetAxis("Mouse X");
								x += dirX * thirdPerson.sensitivityX;
								x = ClampAngle(x, thirdPerson.minimumX, thirdPerson.maximumX);
								if(dirX > 0) targetAnimations = (CharacterAnimations[])Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(CharacterAnimations), targetAnimations, new CharacterAnimations[] {CharacterAnimations.TurnRight});
									else if(dirX < 0) targetAnimations = (CharacterAnimations[])Boo.Lang.Runtime.RuntimeServices.AddArrays(typeof(CharacterAnimations), targetAnimations, new CharacterAnimations[] {CharacterAnimations.TurnLeft});
	
								y -= Input.GetAxis("Mouse Y") * thirdPerson.sensitivityY;
								y = ClampAngle(y, thirdPerson.minimumY, thirdPerson.maximumY);
					} else if(Input.GetButton("Fire2")){
								desiredDistance -= Input.GetAxis("Mouse Y") * -1 * Time.deltaTime * zoom.zoomRate * 0.125f * Mathf.Abs(desiredDistance);
								translationCamera = true;
					} else if(Input.GetAxis("Mouse ScrollWheel") != 0){				
								desiredDistance -= Input.GetAxis("Mouse ScrollWheel") * -1 * Time.deltaTime * (zoom.zoomRate / 0.125f) * Mathf.Abs(desiredDistance);
								translationCamera = true;
					}
		}
					
		desiredDistance = Mathf.Clamp(desiredDistance, zoom.minDistance, zoom.maxDistance);
		currentDistance = Mathf.Lerp(currentDistance, desiredDistance, Time.deltaTime * zoom.zoomDampening);
		currentDistance = Mathf.Clamp(currentDistance, zoom.minDistance, zoom.maxDistance);
					
		// While turning or using the GUI arrows, the camera swings behind the character's heading,
		// and x and targetRotation's yaw are synced to it. Otherwise the camera eases to the
		// mouse-chosen yaw, and the character is turned to face the same way.
		if(receiveKeyboardEvents && (Input.GetButton("Turn") || GUIMove != 0 || GUITurn != 0)){
					// A factor of deltaTime*10 closes 20 percent of the angle per frame at 50 fps.
					rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler (y, targetY, 0), Time.deltaTime * 10);
					position = target.position - (rotation * Vector3.forward * currentDistance);
					x = targetY;
					Vector3 targetRotationAngles = targetRotation.eulerAngles;
					targetRotationAngles.y = targetY;
					targetRotation.eulerAngles = targetRotationAngles;
		} else {
					rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler (y, x, 0), Time.deltaTime * 10);
					// Keeping only the y and w components gives a rotation purely about the
					// vertical axis, so the character follows the camera's heading without
					// tilting; Quaternion.Lerp returns a normalized result.
					targetRotation = Quaternion.Lerp(targetRotation, new Quaternion(0, rotation.y, 0, rotation.w), Time.deltaTime * 10);
					target.rotation = targetRotation;
					position = target.position - (rotation * Vector3.forward * currentDistance);
		}
					
		position.y += thirdPerson.altitude;
					
		transform.rotation = rotation;
		transform.position = position;
					
		if(translationCamera){
					// For OnCameraZoom message
					int percentageValue = System.Convert.ToInt32(Mathf.Round(100 / (zoom.maxDistance - zoom.minDistance) * (currentDistance - zoom.minDistance)));
					percentageValue = Mathf.Clamp(percentageValue, 1, 100);
					if(Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer) Application.ExternalEval("if (typeof OnCameraZoom == 'function') OnCameraZoom('" + name + "', " + percentageValue + ");");
		}
			
  } else if(thirdPerson.fixedViewTransform){
		transform.rotation = thirdPerson.fixedViewTransform.rotation;
		transform.position = thirdPerson.fixedViewTransform.position;
		x = targetY;
		Vector3 targetRotationAngles = targetRotation.eulerAngles;
		targetRotationAngles.y = targetY;
		targetRotation.eulerAngles = targetRotationAngles;
  }
		
  // DontRequireReceiver lets targets without an OnCharacterAnimation handler ignore the message.
  if(target) target.SendMessage("OnCharacterAnimation", targetAnimations, SendMessageOptions.DontRequireReceiver);  
  
}

 /// <summary>
 /// Restores the startup camera pose, FOV, culling mask and target pose immediately, stopping any
 /// flight or animation. ResetInputAxes clears held input so it does not move the camera again this
 /// frame. Angles and distances are then re-derived as Start does.
 /// </summary>
 public void  ResetCamera (){							
  isCameraFlying = false;
  smoothTime = 0;
  Input.ResetInputAxes();
  StopCameraAnimation();
  transform.position = origCamera.transform.position;
  transform.rotation = origCamera.transform.rotation;
  camera.fieldOfView = origFOV;
  camera.cullingMask = origCullingMask;
  Anaglyph anaglyphScript = gameObject.GetComponent(typeof(Anaglyph)) as Anaglyph;
  if(anaglyphScript) anaglyphScript.SetCamerasFOV(camera.fieldOfView);
  target.position = origTarget.transform.position;
  target.rotation = origTarget.transform.rotation;
  targetRotation = target.rotation;
  transform.LookAt(target.position);
  
  zoom.distance = Vector3.Distance(transform.position, target.position);
  Vector3 angles = transform.eulerAngles;
  x = angles.y;
  y = angles.x;
  currentDistance = zoom.distance;
  desiredDistance = zoom.distance;
  
  rotationX = 0.0f;
  rotationY = 0.0f;
}

 /// <summary>
 /// Starts a flight in which the culling mask switches at once while DoFlying interpolates
 /// position, target and FOV. Passing true for interpolation selects a straight Lerp path and false
 /// a Slerp path; flyStartFOV serves only to decide whether the FOV is animated.
 /// </summary>
 public void  FlyTo (Transform toTransform, Transform toTarget, float toFOV, int newCullingMask, bool interpolation){		
  smoothTime = 0;
  flyStartSpot = transform;
  flyEndSpot = toTransform;
  flyStartFOV = camera.fieldOfView;
  flyEndFOV = toFOV;
  flyStartTarget = target;
  flyEndTarget = toTarget;
  flyCurrentTargetPos = target.transform.position;
  flyInterpolation = interpolation;
  
  camera.cullingMask = newCullingMask;
  Anaglyph anaglyphScript = gameObject.GetComponent(typeof(Anaglyph)) as Anaglyph;
  if(anaglyphScript) anaglyphScript.SetCamerasCullingMask(newCullingMask);
  
  isCameraFlying = true;
}

 /// <summary>
 /// Works like FlyTo, with the snapshots taken in Start as the destination.
 /// </summary>
 public void  FlyToOrig (bool interpolation){	
  smoothTime = 0;
  flyStartSpot = transform;
  flyEndSpot = origCamera.transform;
  flyStartFOV = camera.fieldOfView;
  flyEndFOV = origFOV;
  flyStartTarget = target;
  flyEndTarget = origTarget.transform;
  flyCurrentTargetPos = target.transform.position;
  flyInterpolation = interpolation;
  
  camera.cullingMask = origCullingMask;
  Anaglyph anaglyphScript = gameObject.GetComponent(typeof(Anaglyph)) as Anaglyph;
  if(anaglyphScript) anaglyphScript.SetCamerasCullingMask(origCullingMask);
  
  isCameraFlying = true;
}

 /// <summary>
 /// Setting all three distances skips the eased zoom; the zoom steps clamp the value into the zoom
 /// range on later frames.
 /// </summary>
 public void  SetZoomDistance (float distance){
  zoom.distance = distance;
  currentDistance = zoom.distance;
  desiredDistance = zoom.distance;
}

 /// <summary>
 /// Also replaces origCullingMask, so ResetCamera and FlyToOrig keep this mask.
 /// </summary>
 public void  SetCullingMask (int layerMask){
		camera.cullingMask = layerMask;
		origCullingMask = layerMask;
		Anaglyph anaglyphScript = gameObject.GetComponent(typeof(Anaglyph)) as Anaglyph;
		if(anaglyphScript) anaglyphScript.SetCamerasCullingMask(layerMask);
}

/// <summary>
/// Wraps at most once by 360 before clamping: 370 becomes 10 and -400 becomes -40, then min and max
/// apply.
/// </summary>
private float ClampAngle (float angle, float min, float max)	{   
  if(angle < -360) angle += 360;
  if(angle > 360) angle -= 360;
  return Mathf.Clamp (angle, min, max);
}

/// <summary>
/// The bounds are inclusive, so a pointer exactly on the right or top edge counts as on screen;
/// negative or larger coordinates mean it is outside the window.
/// </summary>
private bool IsMouseOnScreen (){
  return !(Input.mousePosition.x < 0 || Input.mousePosition.y < 0 || Input.mousePosition.x > Screen.width || Input.mousePosition.y > Screen.height);
}

 /// <summary>
 /// Draws the navigation arrows only in walking and third-person modes while active; a GUI.depth of
 /// 1000 places them behind GUI drawn at lower depth.
 /// </summary>
 public void  OnGUI (){		
  if(!cameraActive) return;
  if(cameraMode == CameraModes.Walking || cameraMode == CameraModes.ThirdPerson){
	GUI.depth = 1000;
	Texture2D arrows = null;
	if(cameraMode == CameraModes.Walking) arrows = walking.GUINavigationArrows;
		else if(cameraMode == CameraModes.ThirdPerson) arrows = thirdPerson.GUINavigationArrows;
	
	if(arrows){
		// The image is centered horizontally and flush with the bottom, since GUI coordinates grow
		// downward.
		float arrowPosX = Mathf.Round(Screen.width/2 - arrows.width/2);
		int arrowPosY = Screen.height - arrows.height;
  
		GUI.Label(new Rect(arrowPosX, arrowPosY, arrows.width, arrows.height), arrows);
	
		// A left-button press sets the held flag; releasing it clears the flag and stops GUI
		// movement and turning.
		if(Event.current.button == 0){ 
					if(Event.current.type == EventType.MouseDown){  GUIMouseDown = true;
					} else if(Event.current.type == EventType.MouseUp){   GUIMouseDown = false;
								GUIMove = 0;
								GUITurn = 0;
					}
		}
	
		// While held, the hit areas are fixed pixel offsets inside the image. The first area under
		// the pointer sets GUIMove or GUITurn, clears the input axes so keys do not add to it, and
		// consumes the event. Outside all of them, both values are zeroed.
		if(GUIMouseDown){
					Rect buttonUp = new Rect(arrowPosX + 45, arrowPosY + 10, 60, 60);
					Rect buttonDown = new Rect(arrowPosX + 53, arrowPosY + 70, 44, 31);
					Rect buttonLeft = new Rect(arrowPosX + 11, arrowPosY + 35, 33, 27);
					Rect buttonRight = new Rect(arrowPosX + 106, arrowPosY + 35, 33, 27);
		
					if(buttonUp.Contains(Event.current.mousePosition)){
								Input.ResetInputAxes();
								GUIMove = 1;
								GUITurn = 0;
								Event.current.Use();
					} else if(buttonDown.Contains(Event.current.mousePosition)){
								Input.ResetInputAxes();
								GUIMove = -1;
								GUITurn = 0;
								Event.current.Use();
					} else if(buttonLeft.Contains(Event.current.mousePosition)){
								Input.ResetInputAxes();
								GUIMove = 0;
								GUITurn = -1;
								Event.current.Use();
					} else if(buttonRight.Contains(Event.current.mousePosition)){
								Input.ResetInputAxes();
								GUIMove = 0;
								GUITurn = 1;
								Event.current.Use();
					} else {
								GUIMove = 0;
								GUITurn = 0;
					}
		}
	}
  }
}
}
