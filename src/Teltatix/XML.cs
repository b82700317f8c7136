/*
 * A script component with no fields whose Main method does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class XML : MonoBehaviour
{
	public void Main()
	{
	}
}
