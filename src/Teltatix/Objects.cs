/*
 * Controls scene objects by name: animation playback and frame seeking, diffuse and emissive
 * colors, Events occlusion flags, world and local transforms, visibility, enabled flags set
 * through reflection, and particles. Setters apply to every component utils.GetObjectComponents
 * returns for the name. Getters read the one component from utils.GetObjectComponent and fall back
 * to zero, false, an empty string or a zero vector, which cannot be told apart from real values.
 * Awake must run first, since every name-based method goes through utils.
 */
using System;
using UnityEngine;

[Serializable]
public class Objects : MonoBehaviour
{
	/// <summary>
	/// Sibling Utils component cached in Awake. It stays null if the GameObject has none, and the
	/// name-based methods then throw a NullReferenceException on their first utils call.
	/// </summary>
	private Utils utils;

	public Objects()
	{
	}

	public void Awake()
	{
		utils = (Utils)gameObject.GetComponent(typeof(Utils));
	}

	/// <summary>
	/// Makes clipName the default clip at time zero, without blending. Only Animation components
	/// that already have a default clip and hold a state named clipName are changed; the rest are
	/// skipped.
	/// </summary>
	public void SetAnimationClip(string objectName, string clipName)
	{
		if (utils.GetStrLength(objectName) != 0 && utils.GetStrLength(clipName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(Animation));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				Animation obj = (Animation)objectComponents[i];
				// obj[clipName] yields null, which tests false, when the component holds no clip
				// by that name.
				if (obj.clip && obj[clipName])
				{
					// Sample applies the current pose before the switch. The new clip is then
					// rewound and set as obj.clip, so StartAnimation, SetFrame, GetFrame and
					// PlayAnimation act on it afterwards.
					obj.Sample();
					obj[clipName].time = 0.0f;
					obj.clip = obj[clipName].clip;
				}
			}
		}
	}

	/// <summary>
	/// Same switch as the two-argument overload, but the rewound target is cross-faded in over
	/// fadeLength seconds.
	/// </summary>
	public void SetAnimationClip(string objectName, string clipName, float fadeLength)
	{
		if (utils.GetStrLength(objectName) != 0 && utils.GetStrLength(clipName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(Animation));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				Animation obj = (Animation)objectComponents[i];
				if (obj.clip && obj[clipName])
				{
					// When nothing is playing, the current default clip is started first, so the
					// cross-fade begins from a running state.
					if (!obj.isPlaying)
					{
						obj.Play();
					}
					obj.Sample();
					obj[clipName].time = 0.0f;
					obj.CrossFade(clipName, fadeLength);
					obj.clip = obj[clipName].clip;
				}
			}
		}
	}

	/// <summary>
	/// Plays a frame range of the default clip on each Animation component. Nothing happens when
	/// startFrame equals endFrame, and a startFrame above endFrame plays the same range backward.
	/// </summary>
	public void PlayAnimation(string objectName, int startFrame, int endFrame, bool loop, float frameRate)
	{
		if (utils.GetStrLength(objectName) != 0 && startFrame != endFrame)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(Animation));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				Animation obj = (Animation)objectComponents[i];
				if (obj.clip)
				{
					if (loop)
					{
						// The wrap mode is set on the default clip before the range is cut from
						// it. Loop repeats the range, and ClampForever holds its last frame.
						obj.clip.wrapMode = WrapMode.Loop;
					}
					else
					{
						obj.clip.wrapMode = WrapMode.ClampForever;
					}
					// Re-adds the default clip, cut to frames min..max, under its own name, so
					// obj[obj.clip.name] now spans only that range. For 50 and 10, the cut covers
					// frames 10 to 50.
					obj.AddClip(obj.clip, obj.clip.name, Mathf.Min(startFrame, endFrame), Mathf.Max(startFrame, endFrame), false);
					if (frameRate != 0.0f)
					{
						// Speed is the requested rate over the clip's authored rate: a clip
						// authored at 30 fps with frameRate 60 gets speed 2. A frameRate of 0
						// keeps the existing speed.
						obj[obj.clip.name].speed = ((1.0f / obj.clip.frameRate) * frameRate);
					}
					if (startFrame > endFrame)
					{
						// For a reversed range, negative speed plus a start time at the state's
						// length runs the cut from its last frame back to its first.
						obj[obj.clip.name].speed = (obj[obj.clip.name].speed * -1);
						obj[obj.clip.name].time = obj[obj.clip.name].length;
					}
					obj.Play(obj.clip.name);
				}
			}
		}
	}

	public void PlayAnimation(string objectName, int startFrame, int endFrame, bool loop)
	{
		PlayAnimation(objectName, startFrame, endFrame, loop, 0.0f);
	}

	public void PlayAnimation(string objectName, int startFrame, int endFrame)
	{
		PlayAnimation(objectName, startFrame, endFrame, false, 0.0f);
	}

	/// <summary>
	/// Starts the default clip if it isn't playing, then re-enables its state, which resumes an
	/// animation paused by StopAnimation from the time it stopped at.
	/// </summary>
	public void StartAnimation(string objectName)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(Animation));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				Animation obj = (Animation)objectComponents[i];
				if (obj.clip)
				{
					obj.Sample();
					if (!obj.IsPlaying(obj.clip.name))
					{
						obj.Play(obj.clip.name);
					}
					obj[obj.clip.name].enabled = true;
				}
			}
		}
	}

	/// <summary>
	/// Disables the default clip's state rather than stopping it, so the pose and time are kept for
	/// StartAnimation to resume from.
	/// </summary>
	public void StopAnimation(string objectName)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(Animation));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				Animation obj = (Animation)objectComponents[i];
				if (obj.clip)
				{
					obj.Sample();
					obj[obj.clip.name].enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Rewinds the default clip to zero and applies that pose. The state is enabled only long
	/// enough for Sample, then disabled again if it was disabled before, so a paused animation
	/// stays paused at frame zero.
	/// </summary>
	public void ResetAnimation(string objectName)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(Animation));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				Animation obj = (Animation)objectComponents[i];
				if (obj.clip)
				{
					bool wasEnabled = obj[obj.clip.name].enabled;
					obj[obj.clip.name].enabled = true;
					obj[obj.clip.name].time = 0.0f;
					obj.Sample();
					if (!wasEnabled) {
						obj[obj.clip.name].enabled = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// Moves the default clip to a frame and applies that pose, keeping whether the state was
	/// running.
	/// </summary>
	public void SetFrame(string objectName, float frameNum)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(Animation));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				Animation obj = (Animation)objectComponents[i];
				if (obj.clip)
				{
					// A clip that isn't playing is started and immediately disabled, so its state
					// exists but holds still until the seek below.
					if (!obj.IsPlaying(obj.clip.name))
					{
						obj.Play(obj.clip.name);
						obj.Sample();
						obj[obj.clip.name].enabled = false;
					}
					bool wasEnabled = obj[obj.clip.name].enabled;
					obj[obj.clip.name].enabled = true;
					// The expression reduces to frameNum / frameRate seconds: with frameRate 30
					// and frameNum 45, time becomes 1.5.
					obj[obj.clip.name].time = (frameNum / ((obj[obj.clip.name].length) * obj.clip.frameRate)) * obj[obj.clip.name].length;
					obj.Sample();
					if (!wasEnabled)
						obj[obj.clip.name].enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Returns the rounded current frame of the first Animation component's default clip, or 0 when
	/// the name is empty or no animated clip is found.
	/// </summary>
	public int GetFrame(string objectName)
	{
		float frameNum = 0.0f;
		if (utils.GetStrLength(objectName) == 0) {
			return (int)Mathf.Round(frameNum);
		}
		Animation obj = (Animation)utils.GetObjectComponent(objectName, typeof(Animation));
		if (obj && obj.clip)
		{
			float time = obj[obj.clip.name].time;
			// A time past the clip length is wrapped into one cycle. With length 2 and time 5, i
			// is 2.5, f is 0.5 and time becomes 1.
			if (time > obj[obj.clip.name].length) {
				float i = time / obj[obj.clip.name].length;
				float f = (i - Mathf.Floor(i));
				time = obj[obj.clip.name].length * f;
			}
			// This equals time * frameRate, so the wrapped 1 s at 30 fps yields frame 30.
			frameNum = obj[obj.clip.name].length * obj.clip.frameRate * (time / obj[obj.clip.name].length);
		}
		return (int)Mathf.Round(frameNum);
	}

	/// <summary>
	/// Sets _Color on every renderer from 0–255 components with alpha 1, so 255, 128, 0 becomes (1,
	/// 0.502, 0). Renderer.material gives each renderer its own material instance.
	/// </summary>
	public void SetDiffuseColor(string objectName, int r, int g, int b)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(Renderer));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				Renderer renderer = (Renderer)objectComponents[i];
				Material material = renderer.material;
				if (material) {
					material.SetColor("_Color", new Color(r / 255f, g / 255f, b / 255f, 1));
				}
			}
		}
	}

	public void SetDiffuseColor(string objectName, string hexColor)
	{
		RGBColor rgbcolor = utils.HexToRGB(hexColor);
		SetDiffuseColor(objectName, rgbcolor.r, rgbcolor.g, rgbcolor.b);
	}

	/// <summary>
	/// Reads _Color from the first renderer and scales it back to 0–255 before hex conversion. It
	/// returns an empty string when the name, renderer or material is missing.
	/// </summary>
	public string GetDiffuseColor(string objectName)
	{
		string colorHex = String.Empty;
		if (utils.GetStrLength(objectName) == 0) {
			return colorHex;
		}
		Renderer renderer = (Renderer)utils.GetObjectComponent(objectName, typeof(Renderer));
		if (renderer)
		{
			Material material = renderer.material;
			if (material)
			{
				Color color = material.GetColor("_Color");
				colorHex = utils.RGBToHex(color.r * 255, color.g * 255, color.b * 255);
			}
		}
		return colorHex;
	}

	/// <summary>
	/// Same as SetDiffuseColor, but writes the _Emission property instead of _Color.
	/// </summary>
	public void SetEmissiveColor(string objectName, int r, int g, int b)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(Renderer));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				Renderer renderer = (Renderer)objectComponents[i];
				Material material = renderer.material;
				if (material) {
					material.SetColor("_Emission", new Color(r / 255f, g / 255f, b / 255f, 1));
				}
			}
		}
	}

	public void SetEmissiveColor(string objectName, string hexColor)
	{
		RGBColor rgbcolor = utils.HexToRGB(hexColor);
		SetEmissiveColor(objectName, rgbcolor.r, rgbcolor.g, rgbcolor.b);
	}

	public string GetEmissiveColor(string objectName)
	{
		string colorHex = String.Empty;
		if (utils.GetStrLength(objectName) == 0) {
			return colorHex;
		}
		Renderer renderer = (Renderer)utils.GetObjectComponent(objectName, typeof(Renderer));
		if (renderer)
		{
			Material material = renderer.material;
			if (material)
			{
				Color color = material.GetColor("_Emission");
				colorHex = utils.RGBToHex(color.r * 255, color.g * 255, color.b * 255);
			}
		}
		return colorHex;
	}

	public void SetOcclusion(string objectName, bool enabled)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(Events));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				Events events = (Events)objectComponents[i];
				events.occlusion = enabled;
			}
		}
	}

	public bool GetOcclusion(string objectName)
	{
		bool occlusion = false;
		if (utils.GetStrLength(objectName) == 0) {
			return occlusion;
		}
		Events events = (Events)utils.GetObjectComponent(objectName, typeof(Events));
		if (events) {
			occlusion = events.occlusion;
		}
		return occlusion;
	}

	public void SetPositionWorld(string objectName, float x, float y, float z)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(Transform));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				Transform transform = (Transform)objectComponents[i];
				transform.position = new Vector3(x, y, z);
			}
		}
	}

	public Vector3 GetPositionWorld(string objectName)
	{
		Vector3 position = new Vector3(0.0f, 0.0f, 0.0f);
		if (utils.GetStrLength(objectName) == 0) {
			return position;
		}
		Transform transform = (Transform)utils.GetObjectComponent(objectName, typeof(Transform));
		if (transform) {
			position = transform.position;
		}
		return position;
	}

	/// <summary>
	/// Each axis helper repeats the full lookup, so reading all three axes resolves the name three
	/// times.
	/// </summary>
	public float GetPositionWorldX(string objectName)
	{
		return GetPositionWorld(objectName).x;
	}

	public float GetPositionWorldY(string objectName)
	{
		return GetPositionWorld(objectName).y;
	}

	public float GetPositionWorldZ(string objectName)
	{
		return GetPositionWorld(objectName).z;
	}

	public void SetPositionLocal(string objectName, float x, float y, float z)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(Transform));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				Transform transform = (Transform)objectComponents[i];
				transform.localPosition = new Vector3(x, y, z);
			}
		}
	}

	public Vector3 GetPositionLocal(string objectName)
	{
		Vector3 localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		if (utils.GetStrLength(objectName) == 0) {
			return localPosition;
		}
		Transform transform = (Transform)utils.GetObjectComponent(objectName, typeof(Transform));
		if (transform) {
			localPosition = transform.localPosition;
		}
		return localPosition;
	}

	public float GetPositionLocalX(string objectName)
	{
		return GetPositionLocal(objectName).x;
	}

	public float GetPositionLocalY(string objectName)
	{
		return GetPositionLocal(objectName).y;
	}

	public float GetPositionLocalZ(string objectName)
	{
		return GetPositionLocal(objectName).z;
	}

	/// <summary>
	/// Sets world Euler angles, in degrees, on every Transform of the object. GetRotationWorld can
	/// read back an equivalent but different triple, such as 270 for -90, because Unity stores
	/// rotations as quaternions.
	/// </summary>
	public void SetRotationWorld(string objectName, float x, float y, float z)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(Transform));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				Transform transform = (Transform)objectComponents[i];
				transform.eulerAngles = new Vector3(x, y, z);
			}
		}
	}

	public Vector3 GetRotationWorld(string objectName)
	{
		Vector3 eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
		if (utils.GetStrLength(objectName) == 0) {
			return eulerAngles;
		}
		Transform transform = (Transform)utils.GetObjectComponent(objectName, typeof(Transform));
		if (transform) {
			eulerAngles = transform.eulerAngles;
		}
		return eulerAngles;
	}

	public float GetRotationWorldX(string objectName)
	{
		return GetRotationWorld(objectName).x;
	}

	public float GetRotationWorldY(string objectName)
	{
		return GetRotationWorld(objectName).y;
	}

	public float GetRotationWorldZ(string objectName)
	{
		return GetRotationWorld(objectName).z;
	}

	public void SetRotationLocal(string objectName, float x, float y, float z)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(Transform));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				Transform transform = (Transform)objectComponents[i];
				transform.localEulerAngles = new Vector3(x, y, z);
			}
		}
	}

	public Vector3 GetRotationLocal(string objectName)
	{
		Vector3 localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
		if (utils.GetStrLength(objectName) == 0) {
			return localEulerAngles;
		}
		Transform transform = (Transform)utils.GetObjectComponent(objectName, typeof(Transform));
		if (transform) {
			localEulerAngles = transform.localEulerAngles;
		}
		return localEulerAngles;
	}

	public float GetRotationLocalX(string objectName)
	{
		return GetRotationLocal(objectName).x;
	}

	public float GetRotationLocalY(string objectName)
	{
		return GetRotationLocal(objectName).y;
	}

	public float GetRotationLocalZ(string objectName)
	{
		return GetRotationLocal(objectName).z;
	}

	/// <summary>
	/// Toggles Renderer.enabled only; hidden objects stay active, and their scripts and colliders
	/// keep running.
	/// </summary>
	public void SetVisible(string objectName, bool visible)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(Renderer));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				Renderer renderer = (Renderer)objectComponents[i];
				renderer.enabled = visible;
			}
		}
	}

	public bool GetVisible(string objectName)
	{
		bool visible = false;
		if (utils.GetStrLength(objectName) == 0) {
			return visible;
		}
		Renderer renderer = (Renderer)utils.GetObjectComponent(objectName, typeof(Renderer));
		if (renderer) {
			visible = renderer.enabled;
		}
		return visible;
	}

	/// <summary>
	/// Sets enabled through reflection, so any component type can be toggled. The runtime type must
	/// expose a public enabled property that accepts a bool; otherwise GetProperty returns null and
	/// the call throws.
	/// </summary>
	public void SetComponentEnabled(string objectName, Type type, bool enabled)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, type);
			for (int i = 0; i < objectComponents.Length; i++)
			{
				objectComponents[i].GetType().GetProperty("enabled").SetValue(objectComponents[i], enabled, null);
			}
		}
	}

	public bool GetComponentEnabled(string objectName, Type type)
	{
		bool isEnabled = false;
		if (utils.GetStrLength(objectName) == 0) {
			return isEnabled;
		}
		Component component = (Component)utils.GetObjectComponent(objectName, type);
		// Reads enabled from the first component of the given type through reflection, with the
		// same property requirement as the setter.
		if (component) isEnabled = (bool)component.GetType().GetProperty("enabled").GetValue(component, null);
		return isEnabled;
	}

	/// <summary>
	/// Toggles emitters and particle renderers together, so emission and drawing stay in step.
	/// </summary>
	public void SetParticlesEnabled(string objectName, bool enabled)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(ParticleEmitter));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				ParticleEmitter emitter = (ParticleEmitter)objectComponents[i];
				emitter.enabled = enabled;
			}
			objectComponents = utils.GetObjectComponents(objectName, typeof(ParticleRenderer));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				ParticleRenderer renderer = (ParticleRenderer)objectComponents[i];
				renderer.enabled = enabled;
			}
		}
	}

	public bool GetParticlesEnabled(string objectName)
	{
		bool isEnabled = false;
		if (utils.GetStrLength(objectName) == 0) {
			return isEnabled;
		}
		ParticleEmitter emitter = (ParticleEmitter)utils.GetObjectComponent(objectName, typeof(ParticleEmitter));
		ParticleRenderer renderer = (ParticleRenderer)utils.GetObjectComponent(objectName, typeof(ParticleRenderer));
		// True only when both components exist and both are enabled.
		if (emitter && renderer) {
			isEnabled = emitter.enabled && renderer.enabled;
		}
		return isEnabled;
	}

	/// <summary>
	/// Clears live particles on every emitter without changing their enabled state.
	/// </summary>
	public void ResetParticles(string objectName)
	{
		if (utils.GetStrLength(objectName) != 0)
		{
			Component[] objectComponents = utils.GetObjectComponents(objectName, typeof(ParticleEmitter));
			for (int i = 0; i < objectComponents.Length; i++)
			{
				ParticleEmitter emitter = (ParticleEmitter)objectComponents[i];
				emitter.ClearParticles();
			}
		}
	}

	public void Main()
	{
	}
}
