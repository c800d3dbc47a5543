/*
 * Drives the player's aircraft each frame. It reads keyboard axes or device tilt and mirrors them
 * into the wing poses and the GameManager's speed and height readouts. It then rotates the body
 * and pushes it forward with a thrust that eases toward a throttle target. That target comes from
 * StaticVariables.sliderVal and a decaying boost multiplier. The ground or air state is rechecked
 * every frame from a downward raycast and the speed. Start picks the first state from the spawn
 * height, and After copies the chosen flight's tuning shortly afterwards.
 */
using UnityEngine;

public class FlightControllWithPhysics : MonoBehaviour {

	public float speed ;
	public float turnSpeed = 10.0f;
	public float maxTurnLean = 50.0f;
	public float maxTilt = 50.0f;
	public float sensitivity = 10.0f;
	public float forwardForce = 1.0f;
	Vector3 euler = Vector3.zero;
	bool accelometer ;
	public float flightSpeed;
	private Vector3 accelerator;
	public float velocityToAdd ;
	public float distance ;
	/// <summary>
	/// Holds the SmoothDampAngle velocities for roll and pitch between frames.
	/// </summary>
	float tempVel , tempVel1 ;
	public float engineVal ;
	AudioSource _audioSource ;

	// Use this for initialization
	void Start () {

		// Half of engineVal is the cruise thrust in the air. Off mobile it is halved again to 40,
		// so cruise becomes 20.
		engineVal = 80f ;

		RaycastHit hit ;

		// If the ray hits nothing, distance keeps its serialized value.
		if(Physics.Raycast(transform.position , Vector3.down , out hit ))
		{
			distance = hit.distance ;
		}
		// Spawning more than 60 units above the ground counts as starting in the air.
		if (distance > 60) {
			GameManager._manager.startInAir = true ;
			GameManager._flightState = FlightState.flying ;
		}
		else {
			GameManager._flightState = FlightState.onGround ;
			GameManager._manager.startInAir = false ;
		}

		euler = transform.eulerAngles;

		StaticVariables.extraForce = 1 ;
		// Until After runs, the serialized defaults are used, and accelometer stays false, so
		// input comes from the keyboard.
		Invoke ("After",0.1f);

		if(!StaticVariables.forMobile)
		{
			engineVal/=2;
		}

		_audioSource = GetComponent<AudioSource> ();
		_audioSource.clip = SoundsManager._soundManager.flightStartEngineSound ;
		_audioSource.Play ();
		// After 4 s, the start-up clip is swapped for the looping engine sound.
		Invoke ("ForSound" , 4) ;
	}

	void ForSound()
	{
		_audioSource.clip = SoundsManager._soundManager.flightEngineLoopSound ;
		_audioSource.Play ();
		_audioSource.loop = true  ;
	}
	void After()
	{
		turnSpeed = GameManager._manager._currentFlight.turnSpeed  ;
		maxTurnLean = GameManager._manager._currentFlight.maxTurnLean  ;
		maxTilt = GameManager._manager._currentFlight.maxTilt  ;
		sensitivity = GameManager._manager._currentFlight.sensitivity  ;
		forwardForce = GameManager._manager._currentFlight.forwardForce  ;
		accelometer =  StaticVariables.forMobile ;
	}
	
	// Update is called once per frame
	void Update () {

		// Paused frames are skipped, so no input or thrust is applied while time is stopped.
		if (Time.timeScale == 0) {
			return ;
		}

		if(GameManager._gameState == GameState.gameFailed || GameManager._gameState == GameState.gameStart)
		{
			return ;
		}

		// Keeps the throttle between 0.01 and 1, so the slider-based thrust targets in Movments
		// stay in range.
		StaticVariables.sliderVal = Mathf.Clamp(StaticVariables.sliderVal , 0.01f , 1f) ;

		// When dead, gravity is turned on and drag is near zero. The constraints check releases
		// the constraints and adds the explosion push only on the first dead frame.
		if (GameManager._flightState == FlightState.dead) {
			_audioSource.Stop() ;
			if (!gameObject.GetComponent<Rigidbody> ().useGravity) {
				gameObject.GetComponent<Rigidbody> ().useGravity = true;
			}

			GetComponent <Rigidbody>().drag = 0.01f;
			if(GetComponent <Rigidbody>().constraints != RigidbodyConstraints.None)
			{
				GetComponent <Rigidbody>().constraints = RigidbodyConstraints.None;
				GetComponent <Rigidbody>().AddExplosionForce(100f , transform.position ,100f) ;
			}
			return ;
		}

		RaycastHit hit ;

		if(Physics.Raycast(transform.position , Vector3.down , out hit ))
		{
			distance = hit.distance ;
		}

		GameManager._manager.distancefromEarth = distance ;

		if(!accelometer)
		{
			accelerator .x = Input.GetAxis("Horizontal");
			accelerator .y = Input.GetAxis("Vertical");
		}
		else
		{
			accelerator = Input.acceleration ;
			// Adding 0.5 shifts the neutral pitch: a raw y of -0.5 gives 0, and -0.2 gives 0.3.
			accelerator .y += 0.5f ;
		}

		FlightsWingsController.horizontal = accelerator .x;                         
		FlightsWingsController.vertical = accelerator .y;
		flightSpeed = GetComponent<Rigidbody> ().velocity.magnitude ;

		// The displayed speed is twice the rigidbody speed, so the air effect appears above a real
		// speed of 75.
		GameManager._manager.flightSpeed = flightSpeed * 2f ;

		if(GameManager._manager.flightSpeed > 150f)
		{
			GameManager._manager._currentFlight.airEffect.SetActive(true) ;
		}
		else
		{
			GameManager._manager._currentFlight.airEffect.SetActive(false) ;
		}

		Movments();

		if (GameManager._flightState == FlightState.flying) {

				TurnInAir ();
		
		}
		else {
			// On the ground, steering works only above speed 20, and only yaw changes, because
			// pitch and roll are copied from the current rotation. Quaternion.Lerp clamps t, so a
			// sensitivity of 1 or more snaps straight to the target.
			if(flightSpeed > 20f)
			{
				euler.y += accelerator .x * turnSpeed;
				euler.x = transform.rotation.eulerAngles.x  ;
				euler.z = transform.rotation.eulerAngles.z  ;
				
				
				Quaternion targetRotation = Quaternion.Euler (euler);
				transform.rotation = Quaternion.Lerp (transform.rotation, targetRotation, sensitivity);
			}

		} 

		// Movments has just set velocityToAdd, and it is applied as a force along local z.
		GetComponent<Rigidbody>().AddRelativeForce(0,0,velocityToAdd)  ;

		// The boost multiplier falls by 0.05 per second until it reaches 1. It is then reset to
		// exactly 1 and the trail objects are hidden. For example, a boost of 1.5 lasts 10 s.
		if(StaticVariables.extraForce > 1)
		{
			StaticVariables.extraForce -= Time.deltaTime * 0.05f ;
		}
		else
		{
			StaticVariables.extraForce = 1 ;
			if(GameManager._manager.trailRendereObjs != null)
			{
				if(GameManager._manager.trailRendereObjs.activeInHierarchy)
				{
					GameManager._manager.trailRendereObjs.SetActive(false) ;
				}
			}
		}

		// Higher than 10 units or faster than 20 counts as flying; anything else counts as on the
		// ground.
		if (distance > 10 || flightSpeed > 20f) {
			if (GameManager._flightState != FlightState.flying) {
				GameManager._flightState = FlightState.flying;
			}
		} else {
			if (GameManager._flightState != FlightState.onGround) {
				GameManager._flightState = FlightState.onGround ;
			}
		}

	}

	/// <summary>
	/// Yaw accumulates with horizontal input every frame, while roll and pitch ease toward
	/// input-scaled targets over about 0.4 s. For example, full right input aims for a roll of
	/// -maxTurnLean.
	/// </summary>
	void TurnInAir()
	{
		euler.y += accelerator .x * turnSpeed;
		euler.z = Mathf.SmoothDampAngle (euler.z, -accelerator .x * maxTurnLean, ref tempVel, 0.4f);
		euler.x = Mathf.SmoothDampAngle (euler.x, accelerator .y * maxTilt, ref tempVel1 , 0.4f); 
		Quaternion targetRotation = Quaternion.Euler (euler);
		transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, sensitivity);
	}

	/// <summary>
	/// Sets this frame's thrust. Below 10 units, a throttle under 0.05 bleeds the thrust by 4 per
	/// second down to 0 and frees all constraints; any other throttle eases it toward sliderVal *
	/// engineVal. In the air, a higher throttle eases it toward engineVal/2 plus the throttle's
	/// share of the other half, scaled by the boost. For example, engineVal 80, sliderVal 0.5 and
	/// boost 1 target 40 + 20 = 60.
	/// </summary>
	void Movments()
	{
		if(distance < 10)
		{
			if(StaticVariables.sliderVal < 0.05f)
			{
				if(velocityToAdd > 0)
				{
					velocityToAdd -= Time.deltaTime * 4;
				}
				else
				{
					velocityToAdd = 0 ;
				}
				GetComponent <Rigidbody>().constraints = RigidbodyConstraints.None;
			}
			else
			{
				velocityToAdd = Mathf.Lerp(velocityToAdd ,StaticVariables.sliderVal * engineVal ,Time.deltaTime * 5f ) ;
			}
		}
		else
		{
			if(StaticVariables.sliderVal < 0.05f)
			{
				// With engineVal 80 the band is 40 to 42. Thrust above 42 falls, thrust below 40
				// rises, and anything in between is set to 41.
				if(velocityToAdd > (engineVal/2) + 2)
				{
					velocityToAdd -= Time.deltaTime * 4;
				}
				else if(velocityToAdd < (engineVal/2) )
				{
					velocityToAdd += Time.deltaTime * 4;
				}
				else
				{
					velocityToAdd = (engineVal/2) + 1 ;
				}
			}
			else
			{
				velocityToAdd = Mathf.Lerp(velocityToAdd , (engineVal/2) + (StaticVariables.sliderVal  * (engineVal/2) * StaticVariables.extraForce ) ,Time.deltaTime * 5f ) ;
			}
		}
	}

}
