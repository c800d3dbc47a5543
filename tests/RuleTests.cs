/*
 * Checks the daily bonus streak, the first-run unlock defaults and the GUI click rule. Each
 * scenario seeds PlayerPrefs, adds the component under test to a new GameObject, then reads
 * PlayerPrefs and StaticVariables back. DailyBonus clears every saved preference after Game.Start,
 * so each scenario depends only on the values it writes.
 */
using System;
using UnityEngine;
using Xunit;

public class RuleTests
{
    // Runs DailyBonusScript after a last play daysAgo days back (none: a first run).
    static void DailyBonus(int? daysAgo, int days, int claimed)
    {
        Game.Start();
        // Clearing after Game.Start leaves the first-run case with no saved date at all.
        PlayerPrefs.DeleteAll();
        if (daysAgo.HasValue)
        {
            PlayerPrefs.SetString(StaticVariables._dailyBonusStrin, DateTime.Today.AddDays(-daysAgo.Value).ToString());
            PlayerPrefs.SetInt(StaticVariables._dailyBonusDaysCount, days);
            PlayerPrefs.SetInt(StaticVariables._dailyBonusClaimed, claimed);
        }
        new GameObject("DailyBonus").AddComponent<DailyBonusScript>();
    }

    static void AssertBonus(int days, int claimed, bool available)
    {
        Assert.Equal(days, PlayerPrefs.GetInt(StaticVariables._dailyBonusDaysCount));
        Assert.Equal(claimed, PlayerPrefs.GetInt(StaticVariables._dailyBonusClaimed));
        Assert.Equal(available, StaticVariables.isDailyBonusAvaliable);
        // Every scenario, claimed or not, expects the saved date to move to today.
        Assert.Equal(DateTime.Today, DateTime.Parse(PlayerPrefs.GetString(StaticVariables._dailyBonusStrin)));
    }

    [Fact]
    public void DailyBonusStreak()
    {
        // A first run starts the streak at 1. A last play yesterday extends it from 3 to 4 and
        // clears the claim. A same-day restart keeps both values and is available only while
        // unclaimed. A four-day gap restarts the streak at 1.
        DailyBonus(null, 0, 0);
        AssertBonus(1, 0, true);
        DailyBonus(1, 3, 1);
        AssertBonus(4, 0, true);
        DailyBonus(0, 3, 1);
        AssertBonus(3, 1, false);
        DailyBonus(0, 3, 0);
        AssertBonus(3, 0, true);
        DailyBonus(4, 5, 1);
        AssertBonus(1, 0, true);
    }

    [Fact]
    public void UnlockSetterSeedsTheFirstRunThenReloadsSavedValues()
    {
        Game.Start();
        // The first-run defaults expected here are one unlocked slot out of ten, an unseen
        // tutorial and a score of zero.
        Assert.Equal("1_0_0_0_0_0_0_0_0_0_", StaticVariables.unlockedFlights);
        Assert.Equal("false", PlayerPrefs.GetString("TutorialShown"));
        Assert.Equal(0, StaticVariables.totalScore);
        PlayerPrefs.SetInt("TotalScore", 700);
        PlayerPrefs.SetInt("UnlockedLevels", 3);
        PlayerPrefs.SetString("TutorialShown", "true");
        new GameObject("UnlockSetter").AddComponent<UnlockSetter>();
        Assert.Equal(700, StaticVariables.totalScore);
        Assert.Equal(3, StaticVariables.unlockedLevels);
        Assert.Equal("true", StaticVariables.tutoShown);
    }

    static void Press(Vector3 at, Vector3 release)
    {
        Input.mousePosition = at;
        Input.SetMouse(true);
        Engine.Frame();
        Input.mousePosition = release;
        Input.SetMouse(false);
        Engine.Frame();
    }

    [Fact]
    public void OnlyAPressAndReleaseOnTheSameEnabledButtonClicksIt()
    {
        Game.ToMenu();
        GUITexture setting = Game.Find("setting").GetComponent<GUITexture>();
        Rect r = setting.GetScreenRect();
        Vector3 centre = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
        Vector3 other = Game.Find("packages").transform.position;
        // The packages transform position is scaled by the screen width and height to get a pixel
        // point away from the setting button.
        other = new Vector3(other.x * Screen.width, other.y * Screen.height, 0);
        setting.enabled = false;
        // While the button is disabled, neither press may react. Once it is enabled, a release
        // away from it keeps the menu page, and only a press and release on its centre opens
        // settings.
        Press(centre, centre);
        Press(centre, other);
        setting.enabled = true;
        Press(centre, other);
        Assert.Equal(pageState.menuPage, GUIClickEvent._events._currentPage);
        Press(centre, centre);
        Assert.Equal(pageState.settingsPage, GUIClickEvent._events._currentPage);
    }
}
