using UnityEngine;

/// <summary>
/// The game's shared state, read and written by the screens. Saved values are loaded into it by
/// UnlockSetter and written back to PlayerPrefs where they change.
/// </summary>
public static class StaticVariables
{
	// PlayerPrefs key names of the daily bonus.
	public static string _dailyBonusStrin = "DailyBonusDate";
	public static string _dailyBonusDaysCount = "DailyBonusDaysCount";
	public static string _dailyBonusClaimed = "DailyBonusClaimed";
	// The bonus for day 1 to 6 of a streak.
	public static int[] dialyBonusVal = { 100, 200, 300, 400, 500, 1000 };
	public static bool isDailyBonusAvaliable;

	public static int totalScore;
	public static int totalStars;
	public static int unlockedLevels;
	public static int selectedFlight;
	public static int selectedLevel;
	public static int currentLevelScore;
	public static int totalcollectedStarsIngame;
	public static string unlockedFlights;
	public static string achivedStars;
	public static string tutoShown;
	public static string ratePopUpAlreadyShown;
	public static string shareAlreadyDone;
	public static string[] buyCosts;

	public static bool retryused;
	public static bool cannotShowRatepopup;
	public static bool forMobile;
	public static bool sidePopUpunlockLevelsShowing;
	public static bool sidePopUpunlockFlightsShowing;

	// Throttle from 0 to 1, set by the slider on the play area.
	public static float sliderVal;
	// Engine power multiplier; a booster raises it above 1 for a while.
	public static float extraForce = 1;
}
