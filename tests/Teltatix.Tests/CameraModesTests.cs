/*
 * Drives each camera mode with simulated input. A test loads a scene, holds buttons, axes or the
 * mouse, advances frames with Step, and then checks the camera's transform, its animations or what
 * was sent to the page. The fixed-camera test shows 'Camera 1' loading at (0, 5, -15) with yaw 0.
 */
using UnityEngine;
using Xunit;

public class CameraModesTests : PlayerTest
{
	private static Transform Camera1
	{
		get { return Get<Transform>("Camera 1"); }
	}

	/// <summary>
	/// Releasing the button and resetting the axes once the frames are done means a following Step
	/// or Drag starts with no motion left over from this one.
	/// </summary>
	private void Drag(string button, string axis, float value, int frames)
	{
		Input.MoveMouse(400f, 300f);
		Input.SetButton(button, true);
		Input.SetAxis(axis, value);
		Step(frames);
		Input.SetButton(button, false);
		Input.ResetInputAxes();
	}

	[Fact]
	public void ControllableOrbitsZoomsAndPans()
	{
		Load();
		Drag("Fire1", "Mouse X", 1f, 4);
		Assert.Equal(20f, Camera1.eulerAngles.y, 2);
		Drag("Fire2", "Mouse Y", 20f, 60);
		Assert.Equal(30f, Vector3.Distance(Camera1.position, Vector3.zero), 0);
		Assert.True(Sent("OnCameraZoom('Camera 1', 100)"));
		Get<CameraControl>("Camera 1").controls.panSpeed = 1f;
		Drag("Fire3", "Mouse X", -1f, 40);
		Assert.InRange(Get<Transform>("Camera 1 Target").position.magnitude, 23.9f, 25f);
	}

	[Fact]
	public void OrbitStaysWithinTheLimits()
	{
		Load();
		Drag("Fire1", "Mouse Y", 10f, 10);
		// Mathf.LerpAngle(0, a, 1) turns an euler angle into a signed one, so a pitch of 358.43
		// reads as 358.43 - 360 = -1.57, where this drag is expected to stop.
		Assert.Equal(-1.57f, Mathf.LerpAngle(0f, Camera1.eulerAngles.x, 1f), 1);
		Drag("Fire1", "Mouse X", 100f, 10);
		Assert.Equal(0f, Mathf.LerpAngle(0f, Camera1.eulerAngles.y, 1f), 1);
	}

	[Fact]
	public void FixedCameraStays()
	{
		Load();
		Dispatch("cameras.GetActiveCameraControl().cameraMode = CameraModes.Fixed");
		Drag("Fire1", "Mouse X", 1f, 10);
		Assert.Equal(new Vector3(0f, 5f, -15f), Camera1.position);
		Assert.Equal(0f, Camera1.eulerAngles.y, 3);
	}

	[Fact]
	public void FreeviewLooksAroundWithinLimits()
	{
		Load();
		// With maximumX at 30, the second drag, which would add another 20, is expected to stop at
		// 30. The camera only turns and never moves.
		Dispatch("cameras.GetActiveCameraControl().cameraMode = CameraModes.Freeview; cameras.GetActiveCameraControl().freeview.maximumX = 30");
		Drag("Fire1", "Mouse X", 1f, 4);
		Assert.Equal(20f, Camera1.eulerAngles.y, 2);
		Drag("Fire1", "Mouse X", 1f, 4);
		Assert.Equal(30f, Camera1.eulerAngles.y, 2);
		Assert.Equal(new Vector3(0f, 5f, -15f), Camera1.position);
	}

	[Fact]
	public void AnimatedPlaysUntilTheCameraIsLeft()
	{
		// The animated camera and its target each get a one-second 'Path' clip. Switching to index
		// 1, the camera added second, is expected to stop both.
		Load(() =>
		{
			Camera animated = Demo.AddCamera("Animated", new Vector3(0f, 2f, -10f), CameraModes.Animated);
			Camera other = Demo.AddCamera("Other", new Vector3(0f, 2f, 10f), CameraModes.Fixed);
			foreach (Component part in new Component[] { animated, animated.GetComponent<CameraControl>().target })
			{
				Animation animation = part.gameObject.AddComponent<Animation>();
				animation.clip = new AnimationClip { name = "Path", length = 1f };
				animation.AddClip(animation.clip, "Path");
			}
			AddMainControl(animated, other);
		});
		Step();
		Assert.True(Get<Animation>("Animated").IsPlaying("Path") && Get<Animation>("Animated Target").IsPlaying("Path"));
		Assert.Equal(WrapMode.ClampForever, Get<Animation>("Animated").clip.wrapMode);
		Dispatch("cameras.Switch(1)");
		Step();
		Assert.False(Get<Animation>("Animated").isPlaying || Get<Animation>("Animated Target").isPlaying);
	}

	[Fact]
	public void WalkingMovesTurnsAndJumps()
	{
		// Index 2 is 'Walking Camera'. Holding Accelerate for 30 frames adds 10 more to the z of
		// -20 that the forward axis reaches.
		Load();
		Dispatch("cameras.Switch(2)");
		Transform walker = Get<Transform>("Walking Camera");
		Input.SetAxis("Vertical", 1f);
		Step(31);
		Assert.Equal(-20f, walker.position.z, 0);
		Input.SetButton("Accelerate", true);
		Step(30);
		Assert.Equal(-10f, walker.position.z, 0);
		Input.SetButton("Jump", true);
		Step(10);
		Assert.True(walker.position.y > 2f);
		Input.ResetInputAxes();
		Input.SetButton("Turn", true);
		Input.SetAxis("Turn", 1f);
		Step(10);
		Assert.Equal(15f, walker.eulerAngles.y, 0);
	}

	[Fact]
	public void ThirdPersonMovesTheCharacterAndTheCameraFollows()
	{
		// Forward input is expected to take the hero to z 5 and the camera from -10 to -5, keeping
		// it 10 behind.
		Load(() =>
		{
			Camera follower = Demo.AddCamera("Follower", new Vector3(0f, 3f, -10f), CameraModes.ThirdPerson);
			GameObject hero = new GameObject("Hero");
			hero.transform.position = new Vector3(0f, 1f, 0f);
			hero.AddComponent<CharacterController>();
			hero.AddComponent<AnimationListener>();
			follower.GetComponent<CameraControl>().target = hero.transform;
			AddMainControl(follower);
		});
		Input.SetAxis("Vertical", 1f);
		Step(31);
		Assert.Equal(5f, Get<Transform>("Hero").position.z, 0);
		Assert.Contains(CharacterAnimations.Forward, Get<AnimationListener>("Hero").animations);
		Assert.Equal(-5f, Get<Transform>("Follower").position.z, 0);
		Input.SetButton("Jump", true);
		Step();
		Assert.Equal(new[] { CharacterAnimations.Jump }, Get<AnimationListener>("Hero").animations);
	}

	[Fact]
	public void NavigationArrowsMoveAndTurn()
	{
		// Fire1 held at (400, 70) is expected to give the same z of -20 as the forward axis. Held
		// at (460, 53), it turns the camera to yaw 15 without moving it.
		Load();
		Dispatch("cameras.Switch(2)");
		Transform walker = Get<Transform>("Walking Camera");
		Input.MoveMouse(400f, 70f);
		Input.SetButton("Fire1", true);
		Step(31);
		Assert.Equal(-20f, walker.position.z, 0);
		Input.SetButton("Fire1", false);
		Input.MoveMouse(460f, 53f);
		Input.SetButton("Fire1", true);
		Step(11);
		Assert.Equal(15f, walker.eulerAngles.y, 0);
		Assert.Equal(-20f, walker.position.z, 0);
	}

	/// <summary>
	/// Keeps only the latest array, so after the Jump frame the test sees that frame's animations
	/// alone.
	/// </summary>
	public class AnimationListener : MonoBehaviour
	{
		public CharacterAnimations[] animations;

		public void OnCharacterAnimation(CharacterAnimations[] animations)
		{
			this.animations = animations;
		}
	}
}
