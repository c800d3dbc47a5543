/*
 * Spins the object around its own forward axis and restores its local position each frame, so the
 * spin cannot move it.
 */
using UnityEngine;

public class RotateFan : MonoBehaviour {

    public float speed;
    Vector3 pos;
    public bool menuFan;

	// Use this for initialization
	void Start () 
    {
        pos = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (menuFan)
        {
            // The menu fan turns at a fixed 800 degrees per second.
            transform.RotateAround(transform.position, transform.forward, 800 * Time.deltaTime);
            transform.localPosition = pos;
        }
        else if (GameManager._flightState != FlightState.dead)
        {
            // Speed follows the slider, for example 850 degrees per second at `sliderVal` 0.5. The
            // fan stops once the flight state is `dead`.
            speed = 600f + StaticVariables.sliderVal * 500f;
            transform.RotateAround(transform.position, transform.forward,speed*Time.deltaTime);
            transform.localPosition = pos;
        }
	}
}
