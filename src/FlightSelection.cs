/*
 * Runs the flight selection screen. It decodes the stored unlock flags, shows one of ten child
 * flight models and switches between the play and buy buttons for the chosen flight. Start must
 * run UnlockFlights and AccessFlights before SetFlight, because SetFlight indexes both the flag
 * array and the flight array. A purchase takes the cost from the shared score in StaticVariables,
 * saves the score and the re-encoded flags to PlayerPrefs, and updates the buttons directly. Other
 * scripts reach the enabled screen through the static _instance.
 */
using UnityEngine;

public class FlightSelection : MonoBehaviour
{
    /// <summary>
    /// Holds the first instance that is enabled; the OnDisable of any instance clears it.
    /// </summary>
    public static FlightSelection _instance;
    GameObject[] flights;
    public float[] distances;
    public float[] costs;
    public MenuCamera _menuCamera;
    public GUITexture flightDetails;
    public GUITexture playButton;
    public GUITexture buyButton;
    public GUIText flightCost;
    public Texture[] flightDetailsTextures;
    public GUITexture[] boardTextures;
    public Texture greenTexture;
    public Texture normalTexture;
    public GUIText totalStars;
    public GUIText totalscore;
    public GUITexture costBoard;
    /// <summary>
    /// One flag per flight, where 1 means unlocked, decoded from the underscore-separated string in
    /// StaticVariables.unlockedFlights.
    /// </summary>
    private int[] unlockedFlights;
    public ButtonAnims _storeParent;
    bool storeClicked;
    public MoveUIBase _fromSideMovingPopUp;
    public MoveUIBase _bgforSidePopUp;
    public GUITexture unlockAllFlights;
    /// <summary>
    /// Static, so the count of SetValues calls survives scene reloads.
    /// </summary>
    public static int loadedTimes =0;
    public GUIText unlocakallflightsText;
    void OnEnable()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    void OnDisable()
    {
        if (_instance != null)
        {
            _instance = null;
        }
    }

    // Use this for initialization
    void Start()
    {
        // The array must exist before UnlockFlights writes into it.
        unlockedFlights = new int[10];
        UnlockFlights();
        AccessFlights();
        // selectedFlight is zero-based and SetFlight takes a one-based number, hence the +1.
        SetFlight(StaticVariables.selectedFlight + 1);
        totalscore.text = StaticVariables.totalScore.ToString();
        totalStars.text = StaticVariables.totalStars.ToString();
        GUIClickEvent._events._currentPage = pageState.flightSelectionPage;
        SoundsManager._soundManager.PlaySound(SoundsManager._soundManager.flightSelSound);
    }

    /// <summary>
    /// Returns at once when every flag is already 1. Otherwise the counter goes 0 to 1, 1 to 2 and
    /// 2 to 3 on the first three calls. The fourth call resets it to 1 and schedules
    /// ShowUnlockNativePopUp for one second later. From then on this happens on every third call.
    /// </summary>
    public void SetValues()
    {
        if (StaticVariables.unlockedFlights == "1_1_1_1_1_1_1_1_1_1_")
        {
            return;
        }
        else
        {
            if (loadedTimes < 3)
            {
                loadedTimes++;
            }
            else
            {
                loadedTimes = 1;
                Debug.Log("Native For UnLock_Flights");
                Invoke("ShowUnlockNativePopUp", 1);
            }
        }
    }

    void ShowUnlockNativePopUp()
    {
    }

    public void CheckUnlockFlight()
    {
        // Rereads the stored flags before decoding them, so the buttons redrawn below reflect what
        // PlayerPrefs now holds.
        StaticVariables.unlockedFlights = PlayerPrefs.GetString("UnlockedFlights");
        UnlockFlights();
        if (StaticVariables.unlockedFlights == "1_1_1_1_1_1_1_1_1_1_")
        {
            _fromSideMovingPopUp.gameObject.SetActive(false);
            _bgforSidePopUp.gameObject.SetActive(false);
        }
        SetFlight(StaticVariables.selectedFlight + 1);
    }

    void Update()
    {
        // Refreshed every frame so that score changes made elsewhere show up here.
        totalscore.text = StaticVariables.totalScore.ToString();
    }
    public void UnlockFlights()
    {
        // A ten-flag string with a trailing underscore splits into eleven parts, and the last,
        // empty part is never read. At least ten numeric parts are required.
        string[] _tempUnlockedFlights = StaticVariables.unlockedFlights.Split('_');
        for (int i = 0; i < 10; i++)
        {
            unlockedFlights[i] = int.Parse(_tempUnlockedFlights[i]);
        }
    }
    public void AccessFlights()
    {
        flights = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // Takes the first ten children in order, so the child order must match the order of
            // costs, distances, boardTextures and flightDetailsTextures.
            flights[i] = transform.GetChild(i).gameObject;
        }
    }
    public void OnPurchaseFlight()
    {
        // Cost is a float compared with the int score, and the cast truncates any fraction.
        // Example: a score of 500 and a cost of 300 leave 200, and the flight's flag becomes 1.
        // Below the cost, nothing happens.
        if (StaticVariables.totalScore >= costs[StaticVariables.selectedFlight])
        {
            StaticVariables.totalScore -= (int)costs[StaticVariables.selectedFlight];
            unlockedFlights[StaticVariables.selectedFlight] = 1;
            PlayerPrefs.SetInt("TotalScore", StaticVariables.totalScore);
            // Saves the flags, now including this flight, in the same string format that
            // UnlockFlights reads.
            SetText();
            buyButton.enabled = false;
            playButton.enabled = true;
            costBoard.GetComponent<GUITexture>().enabled = false;
            flightCost.text = string.Empty;
            totalscore.text = StaticVariables.totalScore.ToString();
        }
    }

    public void SetText()
    {
        string _Text = string.Empty;
        for (int i = 0; i < 10; i++)
        {
            // Every value is followed by '_', so the string matches the all-unlocked check in
            // SetValues and CheckUnlockFlight only when all ten flags are 1.
            _Text = _Text + unlockedFlights[i].ToString() + "_";
        }
        PlayerPrefs.SetString("UnlockedFlights", _Text);
    }
    /// <summary>
    /// number is one-based, so flight 1 maps to index 0. Only the matching child is active, and
    /// only its board is green.
    /// </summary>
    public void SetFlight(int number)
    {
        StaticVariables.selectedFlight = number - 1;
        for (int i = 0; i < flights.Length; i++)
        {
            if (i == number - 1)
            {
                flights[i].SetActive(true);
                boardTextures[i].texture = greenTexture;
            }
            else
            {
                flights[i].SetActive(false);
                boardTextures[i].texture = normalTexture;
            }
        }
        // A zero cost hides the cost board. A nonzero cost is printed, but the unlock check below
        // can still clear it.
        if (costs[number - 1] == 0)
        {
            costBoard.GetComponent<GUITexture>().enabled = false;
            flightCost.text = string.Empty;
        }
        else
        {
            flightCost.text = costs[number - 1].ToString();
        }
        // For unlocked flights, play is always shown and the cost is hidden, overriding the cost
        // branch above.
        if (unlockedFlights[number - 1] == 1)
        {
            playButton.GetComponent<GUITexture>().enabled = true;
            buyButton.GetComponent<GUITexture>().enabled = false;
            costBoard.GetComponent<GUITexture>().enabled = false;
            flightCost.text = string.Empty;
        }
        else
        {
            playButton.GetComponent<GUITexture>().enabled = false;
            buyButton.GetComponent<GUITexture>().enabled = true;
            costBoard.GetComponent<GUITexture>().enabled = true;
        }
        // The camera distance for this flight is applied at once through SetCameraDistance.
        _menuCamera.startCameraDis = distances[number - 1];
        _menuCamera.SetCameraDistance();
        flightDetails.texture = flightDetailsTextures[number - 1];
    }

    public void StoreClick()
    {
        _storeParent.CallAllAnims();
        storeClicked = true;
    }

    /// <summary>
    /// The first back press only closes an open store. Only a press with the store closed leaves
    /// the screen.
    /// </summary>
    public void OnBackClick()
    {
        if (storeClicked)
        {
            _storeParent.ReverseAll();
            storeClicked = false;
        }
        else
        {
            // The Loading scene reads this static name to decide which scene to load.
            Loading.levelname = "Menu";
            Application.LoadLevel("Loading");
        }
    }
}
