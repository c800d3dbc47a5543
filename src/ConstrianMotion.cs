/*
 * Each physics step, cancels the rigidbody's velocity along every local axis whose flag is false,
 * so only the flagged axes keep moving. It does nothing once the flight state is dead.
 */
using UnityEngine;

public class ConstrianMotion : MonoBehaviour {

	public bool xMotion ;
	public bool yMotion ;
	public bool zMotion ;

	void FixedUpdate () {
		if (GameManager._flightState == FlightState.dead) 
		{
			return ;
		}

		Vector3 localDir = transform.InverseTransformDirection (this.GetComponent<Rigidbody>().velocity);

		if (xMotion) 
		{
			localDir.x = 0;
		}
		if (yMotion) 
		{
			localDir.y = 0;
		}
		if (zMotion) 
		{
			localDir.z = 0;
		}

		// The velocity is measured and cancelled in local space, so it stays correct when the body
		// is rotated. With only zMotion set, a local velocity of (3, 2, 12) gets a change of (-3,
		// -2, 0).
		this.GetComponent<Rigidbody>().AddRelativeForce(-localDir, ForceMode.VelocityChange);

	}

	/// <summary>
	/// With all flags cleared, the next step cancels the whole local velocity.
	/// </summary>
	void OffAllMotions()
	{
		xMotion = false;
		yMotion = false;
		zMotion = false;
	}

}
