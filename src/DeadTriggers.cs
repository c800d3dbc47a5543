/*
 * Ends the flight when this trigger touches an untagged collider outside the start state. It
 * disables its own collider so it fires only once. It then plays a water or crash effect, chosen
 * by the other object's name, marks the flight dead and reports a failure to the GameManager.
 */
using UnityEngine;

public class DeadTriggers : MonoBehaviour {

	GameObject blast ;

	// Use this for initialization
	void Start () {
		blast = GameManager._manager.blastParticle ;
	}

	void OnTriggerEnter(Collider _obj)
	{
		if (_obj.tag == "Untagged")
		{
			if(GameManager._gameState != GameState.gameStart)
			{
				GetComponent<Collider>().enabled = false ;
				if(GameManager._flightState != FlightState.dead)
				{
					if(_obj.name == "Water") 
					{
						AudioSource.PlayClipAtPoint(SoundsManager._soundManager.waterCrash, Vector3.zero) ;
						Instantiate(GameManager._manager.waterEffect, transform.position, Quaternion.identity) ;
						GameManager._flightState = FlightState.dead ; 
					}
					else
					{
						AudioSource.PlayClipAtPoint(SoundsManager._soundManager.crash, Vector3.zero) ;
						GameObject bl = Instantiate(blast , transform.position , Quaternion.identity ) as GameObject ;
						// The blast is parented to this object so it moves with the wreck.
						bl.transform.parent = transform ;
						GameManager._flightState = FlightState.dead ; 
					}
					// Hiding the time-up text keeps the fail screen from showing the time-out
					// message after a crash.
					GameManager._manager._levelFail.timeUp.enabled = false ;

					GameManager._manager.OnLevelFail() ;

				}
			}
		}
	}

}
