/*
 * On start, rotates the offset (random x, 0, -distance) by the target's yaw plus 180 degrees,
 * which puts the camera distance units along the target's forward direction. The integer
 * Random.Range gives x from -15 to 14. The camera then detaches and looks back at the target.
 */
using UnityEngine;

public class FinishCamera : MonoBehaviour {

	public GameObject target ;
	public float distance;

	float finishXVal;

	// Use this for initialization
	void Start () 
	{
		finishXVal = Random.Range (-15, 15);
		float angle = target.transform.eulerAngles.y + 180;
		Vector3 pos = target.transform.position;
		pos += Quaternion.Euler (0, angle, 0) * new Vector3 (finishXVal, 0, -distance);
		transform.position = pos;
		transform.parent = null ;
		transform.LookAt(target.transform.position);
	
	}

}
