using UnityEngine;

/// <summary>
/// A page: moves all the MoveUIBase parts under it in or out together.
/// </summary>
public class ButtonAnims : MonoBehaviour
{
	public void CallAllAnims()
	{
		foreach (MoveUIBase part in GetComponentsInChildren<MoveUIBase>(true))
		{
			part.CallStart();
		}
	}

	public void ReverseAll()
	{
		foreach (MoveUIBase part in GetComponentsInChildren<MoveUIBase>(true))
		{
			part.Reverse();
		}
	}
}
