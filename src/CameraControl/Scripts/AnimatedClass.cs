using System;

/// <summary>
/// Serializable so Unity shows and saves it inside a component's inspector.
/// </summary>
[System.Serializable]
public class AnimatedClass
{
	/// <summary>
	/// Should the animation play once or in a loop?
	/// </summary>
	public bool playLoop;

	public AnimatedClass ()
	{
		playLoop = false;
	}
	
}
