/*
 * Runs the level selection screen: five pages of five levels, a page-dot indicator, a level info
 * panel and a store panel. unlockedLevels decides which page opens first and whether the current
 * page shows the lock overlay. The stored star string fills achivedStars. While tutoShown is
 * "false", page changes and the store are blocked, only level 1 can be chosen and the hand symbol
 * stays shown. Choosing a level records it and fills the info panel, and SetLevelValues loads the
 * game through the Loading scene.
 */
using UnityEngine;

public class LevelSelctions : MonoBehaviour
{
    public static LevelSelctions _instance;
    public GameObject[] levelsParent;
    public GUITexture[] dots;
    public GUIText[] levelsScoreVal;
    public Texture[] levelImages;
    public int[] levelsScores;
    public Texture dot;
    public Texture roundDot;
    public ButtonAnims _storePage;
    public ButtonAnims _levelSelPage;
    public ButtonAnims levelInfo;
    public MoveUIBase _topBar;
    public MoveUIBase lockLevelsBg;
    public MoveUIBase lockLevelsTitle;

    public GameObject dotRound;
    /// <summary>
    /// Zero-based page index, kept from 0 to 4.
    /// </summary>
    public int currentLevelsPgae = 0;
    public bool storeClicked;
    private GameObject levelsParentObject;
    public SwipeScript _swipe;

    public GUIText totalScore;
    public GUIText totalStars;

    public GUIText missionScore;
    public GUIText dontRetryScore;
    public GUIText StarScore;

    public GUIText missionScoreText;
    public GUIText dontRetryText;
    public GUIText starsScoreText;

    public int[] achivedStars;
    public GUITexture levelImage;

    public GUITexture unlockAllLevelsPopUp;
    public MoveUIBase _sidePopupUnlockAllLevels;
    public MoveUIBase _bgforSidePopUp;
    /// <summary>
    /// Static, so the count of SetValues calls survives scene reloads.
    /// </summary>
    static int loadedNumber = 0;
    public GUITexture handSymbol;
    public GUIText unlockAllLevelsCost;
    // Use this for initialization
    void OnEnable()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        missionScore.text = string.Empty;
        StarScore.text = string.Empty;
        dontRetryScore.text = string.Empty;

    }

    void OnDisable()
    {
        if (_instance != null)
        {
            _instance = null;
        }
    }

    void Start()
    {
        levelsParentObject = transform.GetChild(0).gameObject;
        for (int i = 0; i < 5; i++)
        {
            // Pages sit one unit apart on x, so shifting the swipe target by 1 moves exactly one
            // page.
            levelsParent[i].transform.localPosition = new Vector3(i, 0, 0);
        }
        totalScore.text = StaticVariables.totalScore.ToString();
        totalStars.text = StaticVariables.totalStars.ToString();
        SetLevelScores();
        achivedStars = new int[25];
        SetAchivedStars();
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(0.5f, 1);
        // Entering selection clears the current level score and the retry flag for the next run.
        StaticVariables.currentLevelScore = 0;
        StaticVariables.retryused = false;
        SetLocks();
        CheckUnlockLevels();
        // The hand symbol stays only while tutoShown is exactly "false".
        if(StaticVariables.tutoShown !="false")
        {
            handSymbol.enabled = false;
        }
        if(StaticVariables.tutoShown == "true")
        {
            // Example: 7 unlocked gives 7/5 + 1 = 2, which opens page index 1. With 25 unlocked,
            // +1 would give 6, past the five pages, so 25/5 = 5 opens the last page.
            if (StaticVariables.unlockedLevels != 25)
            {
                SetLevelsOnStart(((StaticVariables.unlockedLevels / 5) + 1));
            }
            else
            {
                SetLevelsOnStart(((StaticVariables.unlockedLevels / 5) + 0));
            }
        }
        GUIClickEvent._events._currentPage = pageState.levelSelectionPage;
    }
    void SetAchivedStars()
    {
        StaticVariables.achivedStars = PlayerPrefs.GetString("AchivedStars");
        Debug.Log("AchivedStars = " + StaticVariables.achivedStars);

        // At least 25 numeric parts are required.
        string[] _achivedStars = StaticVariables.achivedStars.Split('_');
        for (int i = 0; i < 25; i++)
        {
            achivedStars[i] = int.Parse(_achivedStars[i]);
        }
    }

    /// <summary>
    /// Returns at once when all 25 levels are unlocked. Otherwise the counter goes 0 to 3 over the
    /// first three calls, the fourth call resets it to 1 and schedules ShowUnlockNativePopUp for
    /// one second later, and this repeats on every third call after that.
    /// </summary>
    public void SetValues()
    {
        if (StaticVariables.unlockedLevels == 25)
        {
            return;
        }
        else
        {
            if (loadedNumber < 3)
            {
                loadedNumber++;
            }
            else
            {
                loadedNumber = 1;
                Debug.Log("Native For UnLock_Levls");
                Invoke("ShowUnlockNativePopUp",1);
            }
        }
    }

    void ShowUnlockNativePopUp()
    {
    }

    public void CheckUnlockLevels()
    {
        // Read from PlayerPrefs here, so the page calculations that run after this in Start use
        // the stored value.
        StaticVariables.unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        if (StaticVariables.unlockedLevels == 25)
        {
            _sidePopupUnlockAllLevels.gameObject.SetActive(false);
            _bgforSidePopUp.gameObject.SetActive(false);
        }
    }
    public void SetLocks()
    {
        // Example: 7 unlocked gives 1, so pages 0 and 1 hide the lock overlay with Reverse, and
        // pages 2 to 4 show it with CallStart.
        int tempLocks = StaticVariables.unlockedLevels / 5;
        if (currentLevelsPgae > tempLocks)
        {
            lockLevelsBg.CallStart();
            lockLevelsTitle.CallStart();
        }
        else
        {
            lockLevelsBg.Reverse();
            lockLevelsTitle.Reverse();
        }
    }
    void SetLevelScores()
    {
        // levelsScoreVal and levelsScores each need at least 25 entries.
        for (int i = 0; i < 25; i++)
        {
            levelsScoreVal[i].text = "+ " + levelsScores[i].ToString();
        }
    }
    void Update()
    {
        totalScore.text = StaticVariables.totalScore.ToString();
    }
    public void OnNextLevels()
    {
        // The page index stays within 0 to 4, and the dot indicator moves 0.05 per page. During the
        // tutorial the pages stay on the first, as the swipe does.
        if (currentLevelsPgae < 4 && StaticVariables.tutoShown != "false")
        {   
            _swipe._targetVal.x = _swipe._targetVal.x - 1;
            iTween.MoveAdd(dotRound.gameObject, iTween.Hash("x", 0.05f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            currentLevelsPgae++;
            SetLocks();
        }
    }


    void SetLevelsOnStart(int number)
    {
        // number is a one-based page. Page 3 shifts the target by -2 and the dot by 0.10, then
        // snaps the swipe position to the target instead of animating it.
        _swipe._targetVal.x = _swipe._targetVal.x - 1 * (number - 1);
        Vector3 tempPos = dotRound.transform.position;
        tempPos.x = tempPos.x + 0.05f * (number - 1);
        dotRound.transform.position = tempPos;
        _swipe.transform.position = _swipe._targetVal;
        currentLevelsPgae = number - 1;
    }
    public void OnPrevLevels()
    {
        // Mirrors OnNextLevels, stopping at page 0. Unlike that method, it has no tutorial check.
        if (currentLevelsPgae > 0)
        {
            _swipe._targetVal.x = _swipe._targetVal.x + 1;
            iTween.MoveAdd(dotRound.gameObject, iTween.Hash("x", -0.05f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            currentLevelsPgae--;
            SetLocks();
        }
    }

    public void OnStoreClick()
    {
        // The store opens only outside the tutorial, and it swaps out the level page.
        if (StaticVariables.tutoShown != "false")
        {
            storeClicked = true;
            _storePage.CallAllAnims();
            _levelSelPage.ReverseAll();
        }
    }


    public void OnBackClicked()
    {
        // With the store open, back returns to the level page. Otherwise back goes to flight
        // selection.
        if (storeClicked)
        {
            storeClicked = false;
            _storePage.ReverseAll();
            _levelSelPage.CallAllAnims();
        }
        else
        {
            Loading.levelname = "FlightSelection";
            Application.LoadLevel("Loading");
        }
    }


    public void OnLevelSelect(int number)
    {
        // In the tutorial, any level other than 1 is ignored, and choosing level 1 hides the hand
        // symbol.
        if(StaticVariables.tutoShown == "false")
        {
            if(number != 1)
            {
                return;
            }
            else
            {
                handSymbol.enabled = false;
            }
        }
        StaticVariables.selectedLevel = number;
        _topBar.Reverse();
        _levelSelPage.ReverseAll();
        levelInfo.CallAllAnims();
        SetLevelInfos();
    }

    void SetLevelInfos()
    {
        
        // The stored score for the chosen level goes to StaticVariables for the game to use. The
        // no-retry bonus is half of it by integer division, so 125 shows 62.
        StaticVariables.currentLevelScore = levelsScores[StaticVariables.selectedLevel - 1];
        
        missionScore.text = levelsScores[StaticVariables.selectedLevel - 1].ToString();
        StarScore.text = "200";
        dontRetryScore.text = (levelsScores[StaticVariables.selectedLevel - 1]/2).ToString();
        levelImage.texture = levelImages[StaticVariables.selectedLevel - 1];
    }

    public void OnLevelInfoClose()
    {
        // Closing the panel during the tutorial brings the hand symbol back to guide the player
        // again.
        if (StaticVariables.tutoShown == "false")
        {
            handSymbol.enabled = true;
        }
        _levelSelPage.CallAllAnims();
        _topBar.CallStart();
        levelInfo.ReverseAll();
    }

    public void SetLevelValues()
    {
        // The game scene is always named FinalScene, and the chosen level travels through
        // StaticVariables.selectedLevel.
        Loading.levelname = "FinalScene";
        Application.LoadLevel("Loading");
    }
}
