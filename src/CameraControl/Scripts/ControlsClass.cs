using System;

[System.Serializable]
public class ControlsClass
	{
		/// <summary>
		/// Flying time
		/// How many seconds should pass before changing point of interest
		/// </summary>
		public float flyingTime;
		/// <summary>
		/// Keep pan left button pressed to pan around?
		/// </summary>
		public bool panLeftButton;
		/// <summary>
		/// Pan Radius
		/// When panning around, how wide or tighten the circle will be?
		/// The higher the variable, greater the radius, the wider the 
		/// circle will be.
		/// </summary>
		public float panRadius;
		/// <summary>
		/// Pan speed
		/// Rotating around the point of interest while zooming
		/// </summary>
		public float panSpeed;
		/// <summary>
		/// X speed rotation
		/// </summary>
		public float xSpeed;
		/// <summary>
		/// Y speed rotation
		/// </summary>
		public float ySpeed;
		/// <summary>
		/// X minimum limit on horizontal rotation
		/// </summary>
		public float xMinLimit;
		/// <summary>
		/// X maximum limit on horizontal rotation
		/// </summary>
		public float xMaxLimit;
		/// <summary>
		/// Y minimum limit on vertical rotation
		/// </summary>
		public float yMinLimit;
		/// <summary>
		/// Y maximum limit on vertical rotation
		/// </summary>
		public float yMaxLimit;

		/// <summary>
		/// These are only defaults; values saved in the inspector replace them when Unity loads the
		/// component.
		/// </summary>
		public ControlsClass ()
		{
			flyingTime = 15f;
			panLeftButton = false;
			panRadius = 25f;
			panSpeed = 0.0f;
			xSpeed = 250.0f;
			ySpeed = 120.0f;
			// The negated literal gives -360, so horizontal rotation may span a full turn either
			// way.
			xMinLimit = 360f * -1;	
			xMaxLimit = 360f;
			// The vertical limits are uneven: -20 at the bottom up to 80 at the top.
			yMinLimit = 20f * -1;	
			yMaxLimit = 80f;
		}
		
	}
