/*
 * Holds an integer red, green and blue triple, defaulting to black.
 */
using System;

[Serializable]
public class RGBColor
{
	public int r;
	public int g;
	public int b;

	public RGBColor()
	{
		r = 0;
		g = 0;
		b = 0;
	}
}
