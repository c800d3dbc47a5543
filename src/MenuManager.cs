/*
 * Drives the main menu by keeping the open page in the static `_pageState` and switching pages by
 * reversing one set of `ButtonAnims` and playing another. Leaving main also plays `topDown` and
 * slides the flight object 10 units along z with iTween. The completion callback `FlightComplete`
 * then snaps it back to the position captured in `OnEnable`. `BackButtonClick` undoes this and
 * returns to main. `Start` fills the score and star labels, hides the daily bonus button once it
 * is claimed, and schedules the menu animations and an ad through `Invoke`.
 */
using UnityEngine;
using System;

/// <summary>
/// The pages the menu can show; `MenuManager._pageState` holds the current one.
/// </summary>
public enum States
{
    main,
    settings,
    packs,
    store
}

public class MenuManager : MonoBehaviour
{
    public GUITexture siginImage;
    public static MenuManager _instance;
	public ButtonAnims _settingsPage;
	public ButtonAnims _menuPage;
    public ButtonAnims _packs;
	public ButtonAnims _storePage;
    public ButtonAnims _dailyBonusPage;
	public static States _pageState;


    public MoveUIBase topDown;
    public MoveUIBase flight;
    Vector3 flightStartpos;

    public static bool Is_GameOpen = true;
    #region OnEnbale

    void OnEnable()
    {
        
        // Only the first enabled instance becomes `_instance`; a later one leaves the reference
        // unchanged.
        if (_instance == null)
        {
            _instance = this;
        }
        // Captured before any `MoveAdd` runs, so `FlightComplete` can restore the untouched
        // position.
        flightStartpos = flight.transform.position;
        // `Start` plays the menu sound through `SoundsManager._soundManager`, so that reference
        // has to be set by then.
        if (SoundsManager._soundManager == null)
        {
            Instantiate(_soundManager);
        }
    }

    void OnDisable()
    {
        if (_instance != null)
        {
            _instance = null;
        }
    }
    #endregion
    public GUIText scoreVal, starsVal,
                        buy0Text,
                        buy1Text,
                        buy2Text,
                        buy3Text;
    public GUIText packs0Text,
                        packs1Text,
                        packs2Text,
                        packs3Text;
    public GameObject _soundManager;
    public Texture Google_SignIn;
    public Texture Google_SignOut;
    public GUITexture noadsBtn;
    public GUITexture unlockAllLevelsBtn;
    public GUITexture unlovkallLevelsandFlightsBtn;
    public GUITexture unlockedFlightsBtn;
    public GUITexture claimButton;
    public GUITexture dialyBonusBtn;
    public GUIText noadsCost;
    public GUIText unlockAlllevlsCost;
    public GUIText unlockAllLevAndfligCost;
    public GUIText unlockAllFlightsCost;
    public GameObject exitPopup;

    public StoreBuySetters settingPrice;
    public ButtonAnims Menu_RatePopUp;
    void Start()
    {

        // The menu page animations start one second after `Start` (in `After`), and the ad starts
        // two seconds after it.
        Invoke("After", 1);
        _pageState = States.main;
        scoreVal.text = StaticVariables.totalScore.ToString();
        starsVal.text = StaticVariables.totalStars.ToString();
        SoundsManager._soundManager.PlaySound(SoundsManager._soundManager.menuSound);
        GUIClickEvent._events._currentPage = pageState.menuPage;
       
        // A missing key reads as 0, so the button stays visible until the stored value is exactly
        // 1.
        if(PlayerPrefs.GetInt(StaticVariables._dailyBonusClaimed)==1)
        {
            dialyBonusBtn.enabled = false;
        }
        exitPopup.SetActive(false);
        // Marks the first menu start once; every later launch skips this block.
        if (PlayerPrefs.GetInt("StartMenu", 0) == 0)
        {
            PlayerPrefs.SetInt("StartMenu", 1);
            Debug.Log("done tracking for StartMenu=");
        }
        Invoke("MenuAd", 2f);

    }
    void MenuAd()
    {
        Debug.Log("Menu Ad");
        GameConfigs.mee.ShowAd();
    }

    #region Google Play

    private void runActionss()
    {
        return;
    }

    void HandleauthenticationFailedEvent(string error)
    {
       
    }

    void HandleauthenticationSucceededEvent(string obj)
    {
    }
    #endregion
    void Update()
    {
        // The score label is refreshed every frame, while the stars label is only set in `Start`.
        scoreVal.text = StaticVariables.totalScore.ToString();
    }
    void After()
    {
		_menuPage.CallAllAnims ();
    }
	public void OnSettingsClick()
	{
        // Only acts from the main page; clicks from any other page do nothing.
        if (_pageState == States.main)
        {
            _menuPage.ReverseAll();
            _settingsPage.CallAllAnims();
            topDown.CallStart();
            _pageState = States.settings;

            // Moves the flight 10 units along z over one second at linear speed. iTween then calls
            // `FlightComplete` on this object to put it back.
            iTween.MoveAdd(flight.gameObject, iTween.Hash("z", 10, "time", 1.0f,"easeType",iTween.EaseType.linear,"oncomplete","FlightComplete","oncompletetarget",gameObject));
        }
	}
    public void OnPacksClick()
    {
        if (_pageState == States.main)
        {
            // `buyCosts` gets 10 slots on first use; the loop after it only logs.
            if (StaticVariables.buyCosts == null)
            {
                StaticVariables.buyCosts = new string[10];
            }
            for (int i = 0; i < 7; i++)
            {
                Debug.Log("buy here" + i);
            }
            _menuPage.ReverseAll();
            _packs.CallAllAnims();           
            topDown.CallStart();
            _pageState = States.packs;
            iTween.MoveAdd(flight.gameObject, iTween.Hash("z", 10, "time", 1.0f, "easeType", iTween.EaseType.linear, "oncomplete", "FlightComplete", "oncompletetarget", gameObject));
        }
    }

    void SetStoreValues()
    {
        // Fills the four buy labels with fixed text; `SetAllToIntialText` below blanks these
        // labels and the four pack labels.
        buy0Text.text = "$100";
        buy1Text.text = "$100";
        buy2Text.text = "$100";
        buy3Text.text = "$100";
    }
    void SetPacksValue()
    {
    }

    void SetAllToIntialText()
    {
        buy0Text.text = string.Empty;
        buy1Text.text = string.Empty;
        buy2Text.text = string.Empty;
        buy3Text.text = string.Empty;

        packs0Text.text = string.Empty;
        packs1Text.text = string.Empty;
        packs2Text.text = string.Empty;
        packs3Text.text = string.Empty;
    }
	public void BackButtonClick()
	{
		// From a sub-page, this replays the menu, reverses that page and `topDown`, restarts the
		// flight animation with `CallStart`, and returns to main. On the main page nothing
		// happens.
		switch (_pageState) {

		case States.packs:

			_menuPage.CallAllAnims ();
			_packs.ReverseAll ();
			topDown.Reverse ();
			flight.CallStart ();
			_pageState = States.main;
			break;

		case States.settings:
			_menuPage.CallAllAnims();
			_settingsPage.ReverseAll();
            topDown.Reverse();
            flight.CallStart();
			_pageState = States.main;
			break;

		case States.store:
			_menuPage.CallAllAnims();
			_storePage.ReverseAll();
            topDown.Reverse();
            flight.CallStart();
			_pageState = States.main;
			break;

		}
	}
	public void OnStoreClick()
	{
        // Prices are refreshed on every click, before the page check.
        settingPrice.SetValues();
        if (StaticVariables.buyCosts == null)
        {
            StaticVariables.buyCosts = new string[10];
        }
        for (int i = 0; i <7; i++)
        {
            Debug.Log("buy here");
        } 
        // These are separate `if`s, not `else if`s. After the main branch sets store, the later
        // checks see store and skip. Only the path from main runs `topDown` and moves the flight,
        // because from settings or packs those are already applied.
        if (_pageState == States.main)
        {
            _menuPage.ReverseAll();
            _storePage.CallAllAnims();
           
            topDown.CallStart();
            _pageState = States.store;
            iTween.MoveAdd(flight.gameObject, iTween.Hash("z", 10, "time", 1.0f, "easeType", iTween.EaseType.linear, "oncomplete", "FlightComplete", "oncompletetarget", gameObject));
        }
        if (_pageState == States.settings)
        {
            _settingsPage.ReverseAll();
            _storePage.CallAllAnims();
            
            _pageState = States.store;
        }
        if (_pageState == States.packs)
        {
            _packs.ReverseAll();
            _storePage.CallAllAnims();
            
            _pageState = States.store;
        }

	}

    void FlightComplete()
    {
        flight.transform.position = flightStartpos;
    }

    public void OnPromoCodeSuccess()
    {
        // Unlocks ten flights and 25 levels in `PlayerPrefs`, then reloads the static copies from
        // the same keys so both stay in step.
        PlayerPrefs.SetString("UnlockedFlights", "1_1_1_1_1_1_1_1_1_1_");
        PlayerPrefs.SetInt("UnlockedLevels", 25);
        StaticVariables.unlockedFlights=PlayerPrefs.GetString("UnlockedFlights");
        StaticVariables.unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
    }
}
