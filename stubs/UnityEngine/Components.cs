// Stand-in for the Unity engine: the components that the scripts drive, and the assets they use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public int cullingMask = -1;

		public RenderTexture targetTexture;
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			// Any name gives a new shader in this stub; Unity's Shader.Find returns null when no
			// shader has that name.
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		private Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Shader shader;

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public void SetColor(string propertyName, Color color)
		{
			colors[propertyName] = color;
		}

		public Color GetColor(string propertyName)
		{
			Color color;
			colors.TryGetValue(propertyName, out color);
			return color;
		}

		public void CopyPropertiesFromMaterial(Material mat)
		{
			colors = new Dictionary<string, Color>(mat.colors);
		}
	}

	public class Texture : Object
	{
		public int width;

		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class RenderTexture : Texture
	{
		/// <summary>
		/// The depth argument is ignored here; Unity uses it as the depth buffer's bit count.
		/// </summary>
		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
		}
	}

	public static class RenderSettings
	{
		public static bool fog;

		public static Color fogColor;

		public static float fogDensity;

		public static Material skybox;
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;

		public Material material;
	}

	public class LineRenderer : Renderer
	{
		private Vector3[] positions = new Vector3[0];

		public float startWidth;

		public float endWidth;

		/// <summary>
		/// Read-only in this stub; in Unity positionCount can also be set.
		/// </summary>
		public int positionCount
		{
			get { return positions.Length; }
		}

		public void SetWidth(float start, float end)
		{
			startWidth = start;
			endWidth = end;
		}

		public void SetVertexCount(int count)
		{
			Array.Resize(ref positions, count);
		}

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}

		public Vector3 GetPosition(int index)
		{
			return positions[index];
		}
	}

	public class ParticleRenderer : Renderer
	{
	}

	// Emits at its emission rate while emitting; each particle lives its energy in seconds.
	public class ParticleEmitter : Component, IAdvancing
	{
		private List<float> particles = new List<float>();

		private float due;

		public bool enabled { get; set; } = true;

		public bool emit = true;

		public float minEmission = 10f;

		public float maxEmission = 10f;

		public float minEnergy = 3f;

		public float maxEnergy = 3f;

		public int particleCount
		{
			get { return particles.Count; }
		}

		public void Simulate(float deltaTime)
		{
			for (int i = 0; i < particles.Count; i++)
			{
				particles[i] -= deltaTime;
			}
			particles.RemoveAll(energy => energy <= 0f);
			if (emit)
			{
				// Emits at the mean of minEmission and maxEmission and carries the fraction in
				// due, so 10 per second at 1/60 s emits one particle every 6 frames. Unity picks a
				// random rate between the two.
				due += deltaTime * (minEmission + maxEmission) / 2f;
				Emit((int) due);
				due -= (int) due;
			}
		}

		public void Emit(int count)
		{
			for (int i = 0; i < count; i++)
			{
				// Every particle gets the mean energy, where Unity picks a random one between
				// minEnergy and maxEnergy. Particles here have only an energy and no position.
				particles.Add((minEnergy + maxEnergy) / 2f);
			}
		}

		public void Emit()
		{
			Emit((int) Mathf.Round((minEmission + maxEmission) / 2f));
		}

		public void ClearParticles()
		{
			particles.Clear();
		}

		void IAdvancing.Advance(float deltaTime)
		{
			if (enabled)
			{
				Simulate(deltaTime);
			}
		}
	}

	public class AudioClip : Object
	{
		public float length;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			// Only the length is kept, samples over frequency: 88200 at 44100 gives 2 seconds. No
			// sample data is held, and channels and stream are ignored.
			return new AudioClip { name = name, length = (float) lengthSamples / frequency };
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	// Plays for the clip's length unless looping.
	public class AudioSource : Behaviour, IAdvancing
	{
		private bool playing;

		private float oneShotLeft;

		public AudioClip clip;

		public float volume = 1f;

		public bool loop;

		private float time;

		public bool isPlaying
		{
			get { return playing || oneShotLeft > 0f; }
		}

		public void Play()
		{
			playing = clip;
			time = 0f;
		}

		public void Pause()
		{
			playing = false;
		}

		public void Stop()
		{
			playing = false;
			oneShotLeft = 0f;
			time = 0f;
		}

		public void PlayOneShot(AudioClip clip)
		{
			// Overlapping one-shots only stretch the longest time left; Unity plays each of them
			// over the others.
			oneShotLeft = Math.Max(oneShotLeft, clip.length);
		}

		void IAdvancing.Advance(float deltaTime)
		{
			oneShotLeft -= deltaTime;
			if (playing)
			{
				time += deltaTime;
				if (time >= clip.length)
				{
					playing = loop;
					time = loop ? time % clip.length : 0f;
				}
			}
		}
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		ClampForever = 8
	}

	public class AnimationClip : Object
	{
		public float frameRate = 30f;

		public float length;

		public WrapMode wrapMode;
	}

	// A state plays while enabled; its time advances by its speed each frame.
	public class AnimationState : Object
	{
		public AnimationClip clip;

		public bool enabled;

		public float time;

		public float speed = 1f;

		public float length
		{
			get { return clip.length; }
		}
	}

	public class Animation : Behaviour, IAdvancing
	{
		private List<AnimationState> states = new List<AnimationState>();

		public AnimationClip clip;

		public AnimationState this[string name]
		{
			get { return states.Find(s => s.name == name); }
		}

		public bool isPlaying
		{
			get { return states.Exists(s => s.enabled); }
		}

		public bool IsPlaying(string name)
		{
			return this[name] && this[name].enabled;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states.Remove(this[newName]);
			states.Add(new AnimationState { name = newName, clip = clip });
		}

		// The part of the clip from firstFrame to lastFrame, as a clip of its own.
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame)
		{
			// addLoopFrame is ignored, so no closing frame is added as Unity would. Frames 0 to 30
			// at 30 fps give a clip of 1 second.
			AddClip(new AnimationClip { name = newName, frameRate = clip.frameRate, wrapMode = clip.wrapMode, length = Math.Abs(lastFrame - firstFrame) / clip.frameRate }, newName);
		}

		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (!state)
			{
				return false;
			}
			states.ForEach(s => s.enabled = s == state);
			state.enabled = true;
			return true;
		}

		public bool Play()
		{
			return clip && Play(clip.name);
		}

		public void CrossFade(string name, float fadeLength)
		{
			// Switches at once with no fade over fadeLength, unlike Unity's cross-fade of weights;
			// the overload below does the same.
			Play(name);
		}

		public void CrossFade(string name)
		{
			Play(name);
		}

		public void Stop()
		{
			states.ForEach(s =>
			{
				s.enabled = false;
				s.time = 0f;
			});
		}

		// Applies the states' current times: the stand-in has no curves to apply.
		public void Sample()
		{
		}

		void IAdvancing.Advance(float deltaTime)
		{
			foreach (AnimationState s in states.FindAll(s => s.enabled))
			{
				s.time += deltaTime * s.speed;
				if (s.clip.wrapMode != WrapMode.Loop && (s.time > s.length || s.time < 0f))
				{
					s.enabled = s.clip.wrapMode == WrapMode.ClampForever;
					s.time = s.enabled ? Mathf.Clamp(s.time, 0f, s.length) : 0f;
				}
			}
		}
	}

	public enum CollisionFlags
	{
		None = 0,
		Below = 4
	}

	// Moves its object; the only ground is the plane y = 0, which the capsule's foot (height / 2 below) stands on.
	public class CharacterController : Component
	{
		public float height = 2f;

		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			CollisionFlags flags = CollisionFlags.None;
			if (p.y <= height / 2f)
			{
				p.y = height / 2f;
				flags = CollisionFlags.Below;
			}
			transform.position = p;
			return flags;
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}
}
