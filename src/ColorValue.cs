/*
 * Drives the red channel of this object's material color each frame from the _red settings.
 */
using UnityEngine;

public class ColorValue : MonoBehaviour
{
	public ColorValues _red;

	public ColorValues _blue;

	public ColorValues _green;

	public bool blinkBlue;

	public bool blinkRed;

	public bool blinkGreen;

	private bool swapBlue;

	private bool swapRed;

	private bool swapGreen;

	private void Start()
	{
	}

	private void Update()
	{
		if (blinkRed)
		{
			// PingPong moves colorVal from 0 up to colorMax and back; time is divided by speed, so
			// a larger speed slows the cycle.
			_red.colorVal = Mathf.PingPong(Time.time / _red.speed, _red.colorMax);
		}
		else
		{
			// With blinking off, colorVal eases toward 0 by a speed-scaled fraction each frame.
			_red.colorVal = Mathf.Lerp(_red.colorVal, 0f, Time.deltaTime * _red.speed);
		}
		GetComponent<Renderer>().material.color = new Color(_red.colorVal, 0.5f, 0.5f, 0.5f);
	}
}
