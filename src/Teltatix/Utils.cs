/*
 * Script helpers: a string length that treats null as empty, component lookup by object name, and
 * conversion between "#RRGGBB" text and 0–255 RGB values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

[Serializable]
public class Utils : MonoBehaviour
{
	public Utils()
	{
	}

	public int GetStrLength(string value)
	{
		if (value == null)
		{
			return 0;
		}
		return value.Length;
	}

	public Component[] GetObjectComponents(string objectName, Type type)
	{
		List<Component> components = new List<Component>();
		// Walking every Transform means every object with that name contributes, not just the
		// first one.
		UnityEngine.Object[] array = UnityEngine.Object.FindObjectsOfType(typeof(Transform));
		for (int i = 0; i < array.Length; i++)
		{
			Transform transform = (Transform)array[i];
			if (transform.name == objectName)
			{
				components.AddRange(transform.gameObject.GetComponents(type));
			}
		}
		return components.ToArray();
	}

	public Component GetObjectComponent(string objectName, Type type)
	{
		Component[] objectComponents = GetObjectComponents(objectName, type);
		if (objectComponents.Length == 0)
		{
			return null;
		}
		return objectComponents[0];
	}

	public RGBColor HexToRGB(string hexColor)
	{
		RGBColor rgbcolor = new RGBColor();
		int value;
		if (hexColor != null && hexColor.StartsWith("#"))
		{
			hexColor = hexColor.Substring(1);
		}
		// Anything but exactly six hex digits after an optional '#' leaves the RGBColor as
		// constructed; "#FF8000" gives r 255, g 128, b 0.
		if (GetStrLength(hexColor) == 6 && int.TryParse(hexColor, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value))
		{
			rgbcolor.r = (value >> 16) & 255;
			rgbcolor.g = (value >> 8) & 255;
			rgbcolor.b = value & 255;
		}
		return rgbcolor;
	}

	public string RGBToHex(float r, float g, float b)
	{
		return "#" + HexByte(r) + HexByte(g) + HexByte(b);
	}

	private string HexByte(float value)
	{
		// Rounds, then clamps: 127.6 gives "80" and 300 gives "FF".
		return Mathf.Clamp((int)Mathf.Round(value), 0, 255).ToString("X2");
	}

	public void Main()
	{
	}
}
