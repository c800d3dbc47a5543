using UnityEngine;

/// <summary>
/// Keeps the main camera behind and above the current aircraft, looking at it. FlightProperties
/// sets the distance and height for each aircraft.
/// </summary>
public class CameraFollow : MonoBehaviour
{
	public float distance;
	public float yOffset;

	void LateUpdate()
	{
		if (GameManager._manager == null || GameManager._manager._currentFlightGameObject == null)
		{
			return;
		}
		Transform target = GameManager._manager._currentFlightGameObject.transform;
		Vector3 back = target.forward;
		back.y = 0;
		transform.position = target.position - back.normalized * distance + Vector3.up * yOffset;
		transform.LookAt(target);
	}
}
