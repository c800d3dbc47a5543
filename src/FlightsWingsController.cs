/*
 * Each frame, poses the control surfaces from the static input values the flight controller
 * writes. Pitch input tilts every side wing by up to 40 degrees. Horizontal input turns the back
 * wing by up to 20 degrees and the two rear side surfaces by 40 degrees in opposite directions.
 */
using UnityEngine;

public class FlightsWingsController : MonoBehaviour {

	public GameObject[] sideWings ;
	public GameObject backWings ;
	public GameObject backSideLeft ;
	public GameObject backSideRight ;
	/// <summary>
	/// These are static, so one input pair drives every instance.
	/// </summary>
	public static float horizontal ;
	public static float vertical ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		for(int i =0 ; i < sideWings.Length ; i++)
		{
			sideWings[i].transform.localEulerAngles = new Vector3(vertical * 40 , 0 , 0) ;
		}
		backWings.transform.localEulerAngles = new Vector3(0 , horizontal * 20 , 0) ;
		backSideLeft.transform.localEulerAngles = new Vector3(horizontal * 40 , 0 , 0) ;
		backSideRight.transform.localEulerAngles = new Vector3(horizontal * -40 , 0 , 0) ;
	}

}
