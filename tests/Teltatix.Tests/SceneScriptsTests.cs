/*
 * Exercises the scene scripts in levels built by Load, then advances the player at 1/60 s a frame
 * and checks positions, animation states, line points, particles and sound. Each test creates its
 * objects inside the builder lambda, so they exist before the level's first frame runs. Listener
 * sits on the walker and records waypoint and blocked messages in arrival order.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneScriptsTests : PlayerTest
{
	private static Transform Place(string objectName, Vector3 position, Transform parent = null)
	{
		// The position is set before the parent, so the vector stays the world position under the
		// parent; P2 below ends at (1, 2, 0), not offset by Group.
		Transform placed = new GameObject(objectName).transform;
		placed.position = position;
		placed.parent = parent;
		return placed;
	}

	private static SeekSteer AddWalker(params Transform[] waypoints)
	{
		SeekSteer walker = Place("Walker", Vector3.zero).gameObject.AddComponent<SeekSteer>();
		walker.waypoints = waypoints;
		walker.loop = false;
		walker.gameObject.AddComponent<Listener>();
		Animation animation = walker.gameObject.AddComponent<Animation>();
		walker.animationStand = new AnimationClip { name = "Stand", length = 1f };
		walker.animationMove = new AnimationClip { name = "Move", length = 1f };
		animation.AddClip(walker.animationStand, "Stand");
		animation.AddClip(walker.animationMove, "Move");
		return walker;
	}

	[Fact]
	public void SeekSteerWaitsThenFollowsItsWaypoints()
	{
		// Load runs one 1/60 s frame, so after 20 more about 0.35 s has passed, still under the
		// 0.5 s start delay, and the walker must not have moved.
		Load(() => AddWalker(Place("A", new Vector3(0f, 0f, 5f)), Place("B", new Vector3(5f, 0f, 5f))).delayAtStart = 0.5f);
		Step(20);
		Assert.Equal(Vector3.zero, Get<Transform>("Walker").position);
		Step(60);
		Assert.Equal(new[] { "A", "B" }, Get<Listener>("Walker").messages);
		Assert.InRange(Vector3.Distance(Get<Transform>("Walker").position, new Vector3(5f, 0f, 5f)), 0f, 1f);
		Assert.True(Get<Animation>("Walker").IsPlaying("Move"));
		// A yaw of 0 faces +z toward A; a yaw between 5 and 90 degrees shows it has turned toward
		// B along +x.
		Assert.InRange(Get<Transform>("Walker").eulerAngles.y, 5f, 90f);
	}

	[Fact]
	public void SeekSteerHaltsNearABlockObject()
	{
		// The wall sits 9 units up, yet the walker is expected to stop at z 7, 3 short of the
		// wall's z 10, so the test expects height to be ignored.
		Load(() => AddWalker(Place("A", new Vector3(0f, 0f, 50f))).blockObjects = new[] { new BlockObject { @object = Place("Wall", new Vector3(0f, 9f, 10f)), distance = 3f } });
		Step(60);
		Assert.Equal(7f, Get<Transform>("Walker").position.z, 0);
		Assert.Equal(new[] { "Blocked by Wall" }, Get<Listener>("Walker").messages);
		Assert.True(Get<Animation>("Walker").IsPlaying("Stand"));
	}

	[Fact]
	public void ParticleWarmUpSimulatesAheadAtStart()
	{
		Load(() => new GameObject("Smoke").AddComponent<ParticleWarmUp>().gameObject.AddComponent<ParticleEmitter>());
		Assert.InRange(Get<ParticleEmitter>("Smoke").particleCount, 29, 31);
	}

	[Fact]
	public void JeloloDrawsItsLineThroughItsChildren()
	{
		Load(() =>
		{
			Transform marker = Place("Marker", Vector3.zero);
			marker.gameObject.AddComponent<Jelolo>();
			Place("P1", new Vector3(1f, 0f, 0f), marker);
			Place("P2", new Vector3(1f, 2f, 0f), Place("Group", new Vector3(0f, 0f, 3f), marker));
		});
		LineRenderer line = Get<LineRenderer>("Marker");
		Assert.Equal(0.005f, line.startWidth);
		// Points are expected in hierarchy order, with Group before its own child P2, all in world
		// space.
		Assert.Equal(new[] { new Vector3(1f, 0f, 0f), new Vector3(0f, 0f, 3f), new Vector3(1f, 2f, 0f) }, new[] { line.GetPosition(0), line.GetPosition(1), line.GetPosition(2) });
		Assert.Equal(3, line.positionCount);
	}

	[Fact]
	public void TriggerEmitsAndPlaysTheShot()
	{
		Load(() =>
		{
			GameObject gun = new GameObject("Gun");
			gun.AddComponent<ParticleEmitter>().emit = false;
			gun.AddComponent<AudioSource>();
			gun.AddComponent<trigger_playsound>().shoot = AudioClip.Create("Shot", 22050, 1, 44100, false);
		});
		GameObject.Find("Gun").SendMessage("oneshot_onoff", 0f);
		Assert.False(Get<AudioSource>("Gun").isPlaying);
		GameObject.Find("Gun").SendMessage("oneshot_onoff", 1f);
		Assert.Equal(10, Get<ParticleEmitter>("Gun").particleCount);
		Assert.True(Get<AudioSource>("Gun").isPlaying);
		// The clip is 22050 samples at 44100 Hz, half a second, and 31 frames is about 0.52 s, so
		// playback has ended.
		Step(31);
		Assert.False(Get<AudioSource>("Gun").isPlaying);
	}

	public class Listener : MonoBehaviour
	{
		public List<string> messages = new List<string>();

		public void OnWaypointReached(Transform waypoint)
		{
			messages.Add(waypoint.name);
		}

		public void OnBlocked(Transform blocker)
		{
			messages.Add("Blocked by " + blocker.name);
		}
	}
}
