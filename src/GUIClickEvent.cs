using UnityEngine;

public enum pageState
{
	menuPage,
	settingsPage,
	menuStorePage,
	flightSelectionPage,
	flightSelctionStorePage,
	levelSelectionPage,
	levelSelectionStorePage,
	gamePage,
	gamePageStorePage
}

/// <summary>
/// Turns a press and release on the same enabled GUITexture into ClickEventManager.CheckGUIClick
/// with its name, and handles the device's back key for the current page.
/// </summary>
public class GUIClickEvent : MonoBehaviour
{
	public static GUIClickEvent _events;
	public pageState _currentPage;
	GUIElement pressed;

	void OnEnable()
	{
		if (_events == null)
		{
			_events = this;
		}
	}

	void OnDisable()
	{
		if (_events != null)
		{
			_events = null;
		}
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackKey();
		}
		GUILayer layer = Camera.main.GetComponent<GUILayer>();
		if (Input.GetMouseButtonDown(0))
		{
			pressed = layer.HitTest(Input.mousePosition);
		}
		if (Input.GetMouseButtonUp(0))
		{
			GUIElement released = layer.HitTest(Input.mousePosition);
			GUIElement clicked = pressed;
			pressed = null;
			if (clicked != null && released == clicked)
			{
				ClickEventManager.CheckGUIClick(clicked.name);
			}
		}
	}

	/// <summary>
	/// Forgets the current press, so its release clicks nothing.
	/// </summary>
	public void AfterClick()
	{
		pressed = null;
	}

	void OnBackKey()
	{
		switch (_currentPage)
		{
		case pageState.menuPage:
			MenuManager._instance.exitPopup.SetActive(true);
			break;
		case pageState.gamePage:
			UIManager._uiManager.exitPopUp.SetActive(true);
			Time.timeScale = 0;
			break;
		case pageState.settingsPage:
		case pageState.menuStorePage:
			ClickEventManager.CheckGUIClick("MenuBack");
			_currentPage = pageState.menuPage;
			break;
		case pageState.flightSelectionPage:
		case pageState.flightSelctionStorePage:
			ClickEventManager.CheckGUIClick("FlightSelectionBack");
			break;
		case pageState.levelSelectionPage:
		case pageState.levelSelectionStorePage:
			ClickEventManager.CheckGUIClick("LevSelBack");
			break;
		case pageState.gamePageStorePage:
			ClickEventManager.CheckGUIClick("storeBackPlayArea");
			_currentPage = pageState.gamePage;
			break;
		}
	}
}
