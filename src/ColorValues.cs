/*
 * Holds serializable per-channel settings: current value, ceiling and speed.
 */
using System;

public enum colorName
{
	red,
	green,
	blue
}

[Serializable]
public class ColorValues
{
	public float colorVal;

	public colorName _color;

	public float colorMax = 1f;

	public float speed = 3f;
}
