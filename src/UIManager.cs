using UnityEngine;

/// <summary>
/// The in-game screen: the play area with its buttons and throttle, the mission popup text, and
/// the pause, store, complete, fail, exit, rate and share pages.
/// </summary>
public class UIManager : MonoBehaviour
{
	public static UIManager _uiManager;

	public GameObject playArea;
	public GameObject levelPause;
	public GameObject storeParent;
	public GameObject exitPopUp;
	public GameObject introLevelComplete;
	public GameObject introLevelFail;
	public GameObject ratePopUp;
	public GameObject sharePopUp;
	public GameObject popUp;
	public ButtonAnims levelComplete;
	public ButtonAnims levelFail;
	public GUIText levelScoreVal;
	public GUIText popUpText;
	public GUITexture dropButton;
	public GUITexture fireDrop;
	public GUITexture rescueDrop;
	public GUITexture landingGearButton;
	public GUITexture brakeButton;
	public GUITexture throttle;
	public Texture gearDown, gearUp, brakeOn, brakeOff;
	// Drag of the aircraft while the brake is on.
	public float brakeDrag = 2f;
	float dragBeforeBrake;

	void OnEnable()
	{
		if (_uiManager == null)
		{
			_uiManager = this;
		}
	}

	void OnDisable()
	{
		if (_uiManager != null)
		{
			_uiManager = null;
		}
	}

	void Update()
	{
		// A press on the throttle sets it from the height of the press: bottom 0, top 1.
		if (Input.GetMouseButton(0) && throttle.enabled && throttle.gameObject.activeInHierarchy)
		{
			Rect slider = throttle.GetScreenRect();
			if (slider.Contains(Input.mousePosition))
			{
				StaticVariables.sliderVal = (Input.mousePosition.y - slider.y) / slider.height;
			}
		}
	}

	/// <summary>
	/// Shows the mission text; with autoHide it hides itself three seconds later.
	/// </summary>
	public void ShowPopUp(string text, bool autoHide)
	{
		CancelInvoke("HidePopUp");
		popUpText.text = text;
		popUp.SetActive(true);
		if (autoHide)
		{
			Invoke("HidePopUp", 3);
		}
	}

	void HidePopUp()
	{
		popUp.SetActive(false);
	}

	public void ChangeLandingGearTexture()
	{
		Flight flight = GameManager._manager._currentFlight;
		flight.landingGear = !flight.landingGear;
		landingGearButton.texture = flight.landingGear ? gearDown : gearUp;
		GameManager._manager.landingGearTrigger.SetActive(flight.landingGear);
	}

	public void ChangeBrakeTexture()
	{
		Flight flight = GameManager._manager._currentFlight;
		Rigidbody body = GameManager._manager._currentFlightGameObject.GetComponent<Rigidbody>();
		flight.breaks = !flight.breaks;
		if (flight.breaks)
		{
			dragBeforeBrake = body.drag;
			body.drag = brakeDrag;
		}
		else
		{
			body.drag = dragBeforeBrake;
		}
		brakeButton.texture = flight.breaks ? brakeOn : brakeOff;
	}
}
