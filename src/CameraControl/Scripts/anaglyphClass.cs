using System;

[System.Serializable]
public class anaglyphClass
{
	/// <summary>
	/// Eye distance
	/// </summary>
	public float eyeDistance;
	/// <summary>
	/// Distance of convergence
	/// </summary>
	public float focalDistance;

	/// <summary>
	/// By default the eye separation is about 1/186 of the convergence distance.
	/// </summary>
	public anaglyphClass (){	eyeDistance = 0.035f ;	focalDistance = 6.5f ;	}
	
}
