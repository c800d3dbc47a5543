/*
 * Writes default save values on first run, then copies the saved values into `StaticVariables`
 * every time the object is enabled. Only the presence of the `HasValuesGotSet` key is checked, so
 * once it exists the defaults are never written over existing progress.
 */
using UnityEngine;

public class UnlockSetter : MonoBehaviour
{
    void OnEnable()
    {
        
        if (!PlayerPrefs.HasKey("HasValuesGotSet"))
        {
            // Lists are stored as `_`-terminated entries: ten flights with only the first
            // unlocked, and 25 star counts, matching the 25 levels the promo code unlocks.
            PlayerPrefs.SetString("UnlockedFlights", "1_0_0_0_0_0_0_0_0_0_");
            PlayerPrefs.SetString("AchivedStars", "0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_");
            PlayerPrefs.SetInt("TotalScore", 0);
            PlayerPrefs.SetInt("TotalStars", 0);
            PlayerPrefs.SetInt("UnlockedLevels", 0);
            // Flags are stored as the strings `"true"` and `"false"`, and readers such as
            // `SwipeScript` compare the text.
            PlayerPrefs.SetString("TutorialShown", "false");
            PlayerPrefs.SetString("RatePopUpShown", "false");
            PlayerPrefs.SetInt("LastSelectedFlight", 0);
            PlayerPrefs.SetInt("TotalstarsCollectedInGame", 0);
            PlayerPrefs.SetString("ShareAlreadyDone", "false");
            PlayerPrefs.SetString("HasValuesGotSet", "true");
        }
        
        StaticVariables.unlockedFlights = PlayerPrefs.GetString("UnlockedFlights");
        StaticVariables.totalScore = PlayerPrefs.GetInt("TotalScore");
        StaticVariables.totalStars = PlayerPrefs.GetInt("TotalStars");
        StaticVariables.achivedStars = PlayerPrefs.GetString("AchivedStars");
        StaticVariables.unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        StaticVariables.tutoShown = PlayerPrefs.GetString("TutorialShown");
        StaticVariables.ratePopUpAlreadyShown = PlayerPrefs.GetString("RatePopUpShown");
        StaticVariables.selectedFlight = PlayerPrefs.GetInt("LastSelectedFlight");
        StaticVariables.totalcollectedStarsIngame = PlayerPrefs.GetInt("TotalstarsCollectedInGame");
        StaticVariables.shareAlreadyDone = PlayerPrefs.GetString("ShareAlreadyDone");
        // `MenuManager` uses the same guard, so whichever runs first allocates the 10 slots and
        // the other keeps them.
        if (StaticVariables.buyCosts == null)
        {
            StaticVariables.buyCosts = new string[10];
        }
        for (int i = 0; i < 7; i++)
        {
            Debug.Log("buy here");
        }
	}
}
