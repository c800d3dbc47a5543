using UnityEngine;

/// <summary>
/// A screen part with a shown and a hidden place. It starts where the scene puts it; CallStart
/// moves it to the shown place and Reverse back to the hidden one.
/// </summary>
public class MoveUIBase : MonoBehaviour
{
	public Vector3 shownPosition;
	public Vector3 hiddenPosition;
	public float time = 0.5f;

	public void CallStart()
	{
		MoveTo(shownPosition);
	}

	public void Reverse()
	{
		MoveTo(hiddenPosition);
	}

	void MoveTo(Vector3 place)
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", place, "time", time, "islocal", true, "easetype", iTween.EaseType.linear));
	}
}
