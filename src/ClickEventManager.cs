/*
 * Routes a UI element's name string to the matching screen or gameplay action. Start caches a
 * SoundTextureChanger from the scene object named AudioEffect in a static field, which the sound
 * button uses later. CheckGUIClick ignores null and FeedBack, runs a first switch for purchase
 * logs and closing side popups, then treats any name containing Level as a level pick and stops.
 * All other names go through a second switch that calls into the singleton managers or loads
 * scenes. Most branches use static instances such as MenuManager._instance directly, so they
 * expect the scene that sets that instance to be active.
 */
using UnityEngine;

public class ClickEventManager : MonoBehaviour
{
	/// <summary>
	/// Static so the static CheckGUIClick can reach it; it stays null until some instance's Start
	/// has run.
	/// </summary>
	private static SoundTextureChanger _sounds;

	private void Start()
	{
		// Find matches the active object named exactly AudioEffect, so the sound button depends on
		// that object being in the scene when Start runs.
		_sounds = GameObject.Find("AudioEffect").GetComponent<SoundTextureChanger>();
	}

	public static void CheckGUIClick(string clickedGUI)
	{
		Debug.Log(clickedGUI);
		// Null names stop here, so the Contains call further down never runs on null.
		if (clickedGUI == null)
		{
			return;
		}
		Debug.Log(clickedGUI);
		// FeedBack returns before either switch, so it triggers no action in this method.
		if (clickedGUI == "FeedBack")
		{
			return;
		}
		// A match in this first switch does not return, so execution continues to the Level check
		// and the second switch below.
		switch (clickedGUI)
		{
		case "BuyAllLvls":
			Debug.Log("all levls here");
			break;
		case "BuyAllFlights":
			Debug.Log("all flights here");
			break;
		// Each side popup is closed only when its screen's singleton exists: Reverse runs on the
		// popup and its background, and the matching showing flag is cleared.
		case "CloseSidePopUp":
			if (LevelSelctions._instance != null)
			{
				LevelSelctions._instance._sidePopupUnlockAllLevels.Reverse();
				LevelSelctions._instance._bgforSidePopUp.Reverse();
				StaticVariables.sidePopUpunlockLevelsShowing = false;
			}
			if (FlightSelection._instance != null)
			{
				FlightSelection._instance._fromSideMovingPopUp.Reverse();
				FlightSelection._instance._bgforSidePopUp.Reverse();
				StaticVariables.sidePopUpunlockFlightsShowing = false;
			}
			break;
		case "Restore":
			Debug.Log("Restore action");
			break;
		}
		// Any name containing Level is a level pick: for Level12, Substring(5, 2) yields "12" and
		// OnLevelSelect(12) is called, so such names need at least seven characters.
		if (clickedGUI.Contains("Level"))
		{
			LevelSelctions._instance.OnLevelSelect(int.Parse(clickedGUI.Substring(5, 2)));
			return;
		}
		// Handles every remaining name; a name with no case here has no effect.
		switch (clickedGUI)
		{
		case "RETRY":
			StaticVariables.retryused = true;
			// Time.timeScale is global and survives a scene load, so it is reset to 1 before
			// reloading.
			Time.timeScale = 1f;
			Application.LoadLevel(Application.loadedLevelName);
			break;
		case "brake":
			UIManager._uiManager.ChangeBrakeTexture();
			break;
		case "landing gear":
			UIManager._uiManager.ChangeLandingGearTexture();
			break;
		case "pause":
			GameManager._manager.OnLevelPause();
			break;
		case "setting":
			// The current page is recorded on GUIClickEvent before the menu handler runs.
			GUIClickEvent._events._currentPage = pageState.settingsPage;
			MenuManager._instance.OnSettingsClick();
			break;
		case "MenuBack":
			GUIClickEvent._events._currentPage = pageState.menuPage;
			MenuManager._instance.BackButtonClick();
			break;
		case "sound":
			_sounds.ChangeTexture();
			break;
		case "packages":
			MenuManager._instance.OnPacksClick();
			break;
		case "menu start":
			// Scene changes go through the Loading scene: the target name is stored in
			// Loading.levelname first, then the scene named Loading is loaded.
			Loading.levelname = "FlightSelection";
			Application.LoadLevel("Loading");
			break;
		// Board1 to Board10 each select the flight with the same number.
		case "Board1":
			FlightSelection._instance.SetFlight(1);
			break;
		case "Board2":
			FlightSelection._instance.SetFlight(2);
			break;
		case "Board3":
			FlightSelection._instance.SetFlight(3);
			break;
		case "Board4":
			FlightSelection._instance.SetFlight(4);
			break;
		case "Board5":
			FlightSelection._instance.SetFlight(5);
			break;
		case "Board6":
			FlightSelection._instance.SetFlight(6);
			break;
		case "Board7":
			FlightSelection._instance.SetFlight(7);
			break;
		case "Board8":
			FlightSelection._instance.SetFlight(8);
			break;
		case "Board9":
			FlightSelection._instance.SetFlight(9);
			break;
		case "Board10":
			FlightSelection._instance.SetFlight(10);
			break;
		case "FlightSelectionBack":
			FlightSelection._instance.OnBackClick();
			break;
		case "Play":
			// The selected flight is saved under LastSelectedFlight before moving on to level
			// selection.
			PlayerPrefs.SetInt("LastSelectedFlight", StaticVariables.selectedFlight);
			Loading.levelname = "LevelSelction";
			Application.LoadLevel("Loading");
			break;
		case "nextLev":
			LevelSelctions._instance.OnNextLevels();
			break;
		case "prevLev":
			LevelSelctions._instance.OnPrevLevels();
			break;
		case "menustoreButton":
			GUIClickEvent._events._currentPage = pageState.menuStorePage;
			MenuManager._instance.OnStoreClick();
			break;
		case "LevStoreButton":
			GUIClickEvent._events._currentPage = pageState.levelSelectionStorePage;
			// In these four level-selection cases, AfterClick runs on the shared GUIClickEvent
			// before the LevelSelctions handler.
			GUIClickEvent._events.AfterClick();
			LevelSelctions._instance.OnStoreClick();
			break;
		case "LevSelBack":
			GUIClickEvent._events.AfterClick();
			LevelSelctions._instance.OnBackClicked();
			break;
		case "InfoClose":
			GUIClickEvent._events.AfterClick();
			LevelSelctions._instance.OnLevelInfoClose();
			break;
		case "Accept":
			GUIClickEvent._events.AfterClick();
			LevelSelctions._instance.SetLevelValues();
			break;
		case "storeBackPlayArea":
			GUIClickEvent._events._currentPage = pageState.gamePage;
			GameManager._manager.OnStoreBack();
			break;
		case "PauseClose":
			GameManager._manager.OnLevelFailClose();
			break;
		case "PlayAreaStoreButton":
			GUIClickEvent._events._currentPage = pageState.gamePageStorePage;
			GameManager._manager.OnStoreClick();
			break;
		// Lower-case retry reloads like RETRY but leaves retryused unchanged.
		case "retry":
			Time.timeScale = 1f;
			Application.LoadLevel(Application.loadedLevelName);
			break;
		case "home":
			Loading.levelname = "FlightSelection";
			Application.LoadLevel("Loading");
			break;
		case "buyFlight":
			FlightSelection._instance.OnPurchaseFlight();
			break;
		case "FlightSelstoreButton":
			GUIClickEvent._events._currentPage = pageState.flightSelctionStorePage;
			FlightSelection._instance.StoreClick();
			break;
		case "drop":
			// These call into the objects held in GameManager's _level3 and _level5 fields.
			GameManager._manager._level3.ReachedTrigger();
			break;
		case "fireDrop":
			GameManager._manager._level5.FireDropClicked();
			break;
		case "rescueDrop":
			GameManager._manager._level5.RescueDropClicked();
			break;
		case "next":
			Loading.levelname = "FlightSelection";
			Application.LoadLevel("Loading");
			break;
		case "promo":
			MenuManager._instance.OnPromoCodeSuccess();
			break;
		case "getit0":
			Debug.Log("buy here");
			break;
		case "getit1":
			Debug.Log("buy here");
			break;
		case "getit2":
			Debug.Log("buy here");
			break;
		case "getit3":
			Debug.Log("buy here");
			break;
		case "TutoOk":
			GameManager._manager._tutoManager.NextTuto();
			break;
		case "InfoOk":
			// Hides the level info panel and sets time scale back to 1 so play proceeds.
			GameManager._manager.levelInfoOnStart.SetActive(false);
			Time.timeScale = 1f;
			break;
		case "Rate":
			Debug.Log("rate here");
			// Rate persists its flag through PlayerPrefs, while Later below only sets
			// cannotShowRatepopup in memory.
			PlayerPrefs.SetString("RatePopUpShown", "true");
			break;
		case "Later":
			StaticVariables.cannotShowRatepopup = true;
			UIManager._uiManager.ratePopUp.gameObject.SetActive(false);
			break;
		case "CancelRate":
			UIManager._uiManager.ratePopUp.gameObject.SetActive(false);
			break;
		case "more games":
			GameConfigs.mee.ShowMoreGames();
			Debug.Log("More Games");
			break;
		case "achiement":
			Debug.Log("ach here");
			break;
		case "LB":
			Debug.Log("lb here");
			break;
		case "sign in":
			print("Sign in Button pressed");
			break;
		case "buy0":
			// The four buy cases start a Google Play in-app purchase through Prime31's GoogleIAB
			// with a fixed product ID; the purchase result is not handled in this method.
			Prime31.GoogleIAB.purchaseProduct("com.aeroplane.driving.stunts.noads");
			Debug.Log("noads here");
			break;
		case "buy1":
			Prime31.GoogleIAB.purchaseProduct("com.aeroplane.driving.stunts.unlocklevels");
			Debug.Log("unlock levels here");
			break;
		case "buy2":
			Prime31.GoogleIAB.purchaseProduct("com.aeroplane.driving.stunts.unlockall");
			Debug.Log("unlock all here");
			break;
		case "buy3":
			Prime31.GoogleIAB.purchaseProduct("com.aeroplane.driving.stunts.unlockplanes");
			Debug.Log("unlock all planes here");
			break;
		case "ShareMenu":
			break;
		case "ShareNow":
			Time.timeScale = 1f;
			Debug.Log("share here");
			break;
		case "FBLIKE":
			break;
		case "CancelShare":
			UIManager._uiManager.sharePopUp.gameObject.SetActive(false);
			break;
		case "ExitYes":
			// ExitYes depends on context: with a GameManager present it resumes time, hides the
			// exit popup and fails the level; with a MenuManager present it quits the application.
			if (GameManager._manager != null)
			{
				Time.timeScale = 1f;
				UIManager._uiManager.exitPopUp.gameObject.SetActive(false);
				GameManager._manager.OnLevelFail();
			}
			if (MenuManager._instance != null)
			{
				Application.Quit();
			}
			break;
		case "ExitCancel":
			// Each manager is null-checked, so ExitCancel works from either menu or gameplay, and
			// it always resets time scale.
			if (UIManager._uiManager != null)
			{
				UIManager._uiManager.exitPopUp.SetActive(false);
			}
			if (MenuManager._instance != null)
			{
				MenuManager._instance.exitPopup.SetActive(false);
			}
			Time.timeScale = 1f;
			break;
		case "Btn_Rate":
			Debug.Log("rate here");
			break;
		case "Btn_RateClose":
			MenuManager._instance.Menu_RatePopUp.ReverseAll();
			break;
		case "CloseSidePopUp":
			if (LevelSelctions._instance != null)
			{
				LevelSelctions._instance._sidePopupUnlockAllLevels.Reverse();
				LevelSelctions._instance._bgforSidePopUp.Reverse();
				StaticVariables.sidePopUpunlockLevelsShowing = false;
			}
			if (FlightSelection._instance != null)
			{
				FlightSelection._instance._fromSideMovingPopUp.Reverse();
				FlightSelection._instance._bgforSidePopUp.Reverse();
				StaticVariables.sidePopUpunlockFlightsShowing = false;
			}
			break;
		case "Menu":
			Loading.levelname = "Menu";
			Application.LoadLevel("Loading");
			break;
		case "ClaimDialyBonus":
		{
			// The stored day count picks the reward: day 1 reads dialyBonusVal[0] and day 3 reads
			// dialyBonusVal[2], so the count must be at least 1.
			int day = PlayerPrefs.GetInt(StaticVariables._dailyBonusDaysCount);
			StaticVariables.totalScore += StaticVariables.dialyBonusVal[day - 1];
			// The new total is persisted under TotalScore and the claimed flag is stored as 1
			// before both bonus buttons are disabled.
			PlayerPrefs.SetInt("TotalScore", StaticVariables.totalScore);
			StaticVariables.isDailyBonusAvaliable = false;
			PlayerPrefs.SetInt(StaticVariables._dailyBonusClaimed, 1);
			MenuManager._instance.claimButton.enabled = false;
			MenuManager._instance.dialyBonusBtn.enabled = false;
			break;
		}
		case "DialyBonus":
			// Opening runs CallAllAnims on the bonus page, and closing runs ReverseAll on the same
			// object.
			MenuManager._instance._dailyBonusPage.CallAllAnims();
			break;
		case "CloseDialyBonus":
			MenuManager._instance._dailyBonusPage.ReverseAll();
			break;
		}
	}
}
