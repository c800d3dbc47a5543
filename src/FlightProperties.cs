/*
 * When the flight object is enabled, registers it with the GameManager as the current flight,
 * passing along its air effect and trail objects. It also sets the main camera's follow distance
 * and height from the flight's settings.
 */
using UnityEngine;

public class FlightProperties : MonoBehaviour {

	public Flight _flightProperties ;
	CameraFollow _cameraFollow ;
	public GameObject trailRenderes ;
	public GameObject particleEffect ;

	// Use this for initialization
	void OnEnable () {
		_flightProperties.airEffect = particleEffect ;
		GameManager._manager._currentFlight = _flightProperties ;
		GameManager._manager._currentFlightGameObject = this.gameObject ;
		GameManager._manager.trailRendereObjs = trailRenderes ;
		_cameraFollow = Camera.main.GetComponent<CameraFollow>() ;
		_cameraFollow.distance = _flightProperties.cameraDistance ;
		_cameraFollow.yOffset = _flightProperties.Yoffset ;
	}
	

}
