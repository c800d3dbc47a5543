/*
 * Tests of the loading screen and main menu: each starts a fresh run with Game.Start or ToMenu,
 * drives it with click, wait, key and send commands, and checks on-screen names, GUI texts and the
 * PlayerPrefs the menu writes. Some cases relaunch with Game.Restart, which keeps saved values, to
 * see what a later launch finds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Takes the second space-separated word of the LoadingPercent text and drops a trailing %, so
    /// a second word of 42% gives 42.
    /// </summary>
    static int Percent() { return int.Parse(Game.Find("LoadingPercent").GetComponent<UnityEngine.UI.Text>().text.Split(' ')[1].TrimEnd('%')); }

    [Fact]
    public void LoadingShowsItsRisingPercentageThenOpensTheMenu()
    {
        Game.Start();
        Game.Do("wait 0.3");
        int first = Percent();
        Game.Do("wait 0.3");
        // The first reading must be at least 1 and strictly below the one taken 0.3 s later.
        Assert.InRange(first, 1, Percent() - 1);
        Game.Do("wait 1");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void MenuShowsSavedScoreAndOpensItsPages()
    {
        // Saved as strings by Game.Start; GetInt here parses them, so the menu can show 1234 and
        // 7.
        Game.ToMenu("TotalScore", "1234", "TotalStars", "7");
        Assert.Equal("1234", Game.Text("scoreVal"));
        Assert.Equal("7", Game.Text("starsVal"));
        Assert.Contains("menu start", Game.OnScreen());
        // Both pages reach the store and come back through MenuBack to the main menu.
        foreach (string page in new[] { "setting", "packages" })
        {
            Game.Do("click " + page, "wait 1");
            Assert.DoesNotContain("menu start", Game.OnScreen());
            Game.Do("click menustoreButton", "wait 1");
            Assert.Contains("buy0", Game.OnScreen());
            Game.Do("click MenuBack", "wait 1");
            Assert.Contains("menu start", Game.OnScreen());
            Assert.DoesNotContain("buy0", Game.OnScreen());
        }
        Game.Do("click packages", "wait 1");
        Assert.Contains("getit0", Game.OnScreen());
    }

    [Fact]
    public void SoundTurnsOffAndOnWithItsTexture()
    {
        Game.ToMenu();
        Game.Do("click setting", "wait 1", "click sound");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("soundOff", Game.Find("AudioEffect").GetComponent<GUITexture>().texture.name);
        Game.Do("click sound");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("soundOn", Game.Find("AudioEffect").GetComponent<GUITexture>().texture.name);
    }

    [Fact]
    public void BackKeyShowsTheExitPopup()
    {
        Game.ToMenu();
        Game.Do("click setting", "wait 1", "click MenuBack", "wait 1", "key escape");
        Assert.Contains("ExitYes", Game.OnScreen());
        Game.Do("click ExitCancel");
        Assert.DoesNotContain("ExitYes", Game.OnScreen());
        Game.Do("key escape", "click ExitYes");
        // Application.Quit sets Engine.quit instead of ending the process, so the test can read
        // it.
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PromoUnlocksAllAircraftAndLevels()
    {
        Game.ToMenu();
        Game.Do("click setting", "wait 1", "click promo");
        Assert.Equal("1_1_1_1_1_1_1_1_1_1_", PlayerPrefs.GetString("UnlockedFlights"));
        Assert.Equal(25, PlayerPrefs.GetInt("UnlockedLevels"));
    }

    [Fact]
    public void StorePurchasesAskBillingAndBuyNothing()
    {
        Game.ToMenu();
        // requested is static and keeps earlier tests' requests, so it is emptied before counting.
        Prime31.GoogleIAB.requested.Clear();
        Game.Do("click menustoreButton", "wait 1", "click buy0", "click buy1", "click buy2", "click buy3");
        Assert.Equal(4, Prime31.GoogleIAB.requested.Count);
        Assert.Equal("com.aeroplane.driving.stunts.unlockall", Prime31.GoogleIAB.requested[2]);
        // The requests change no unlocks: only the first aircraft stays open and no level is
        // unlocked.
        Assert.Equal("1_0_0_0_0_0_0_0_0_0_", PlayerPrefs.GetString("UnlockedFlights"));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevels"));
    }

    [Fact]
    public void DailyBonusIsClaimedOnceAndItsStreakGoesOnNextDay()
    {
        // Starting from 50, the first claim adds 100 to make 150, and the next day's claim adds
        // 200 to make 350.
        Game.ToMenu("TotalScore", "50");
        Game.Do("click DialyBonus", "wait 1");
        Assert.Contains("today1", Game.OnScreen());
        Game.Do("click ClaimDialyBonus");
        Assert.Equal(150, PlayerPrefs.GetInt("TotalScore"));
        Assert.DoesNotContain("ClaimDialyBonus", Game.OnScreen());
        Assert.DoesNotContain("DialyBonus", Game.OnScreen());
        // A relaunch on the same day must not offer the bonus again.
        Game.Restart();
        Game.Do("wait 3");
        Assert.DoesNotContain("DialyBonus", Game.OnScreen());
        // Saving yesterday's date as the claim date makes the next launch treat today as the
        // streak's second day.
        PlayerPrefs.SetString(StaticVariables._dailyBonusStrin, System.DateTime.Today.AddDays(-1).ToString());
        Game.Restart();
        Game.Do("wait 3", "click DialyBonus", "wait 1");
        Assert.Contains("today2", Game.OnScreen());
        Assert.Contains("tick1", Game.OnScreen());
        Game.Do("click ClaimDialyBonus");
        Assert.Equal(350, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void RatePopupClosesAndRateIsRecordedAndMoreGamesAsksForAds()
    {
        Game.ToMenu();
        // The rate popup is opened by sending CallAllAnims straight to it.
        Game.Do("send RatePopUp CallAllAnims", "wait 1", "click Rate");
        Assert.DoesNotContain("Later", Game.OnScreen());
        Assert.DoesNotContain("CancelRate", Game.OnScreen());
        Assert.Equal("true", PlayerPrefs.GetString("RatePopUpShown"));
        Game.Do("click Btn_RateClose", "wait 1");
        Assert.DoesNotContain("Btn_Rate", Game.OnScreen());
        int shown = GameConfigs.mee.moreGamesShown;
        Game.Do("click \"more games\"");
        Assert.Equal(shown + 1, GameConfigs.mee.moreGamesShown);
    }

    [Fact]
    public void DelegateClassRaisesSuccessToBothHandlers()
    {
        Game.Start();
        // Game.Log captures standard error, where Debug.Log writes; Success1 must be absent by 1.2
        // s and both messages present by 1.8 s.
        string log = Game.Log("wait 1.2");
        Assert.DoesNotContain("Success1", log);
        log = Game.Log("wait 0.6");
        Assert.Contains("Success Prefined", log);
        Assert.Contains("Success1", log);
    }

    [Fact]
    public void MenuStartGoesThroughLoadingToAircraftSelection()
    {
        Game.ToMenu();
        Game.Do("click \"menu start\"", "wait 0.2");
        Assert.Equal("Loading", Application.loadedLevelName);
        Game.Do("wait 2");
        Assert.Equal("FlightSelection", Application.loadedLevelName);
    }
}
