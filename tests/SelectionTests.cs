/*
 * Drives the FlightSelection and LevelSelction scenes through scripted steps passed to Game.Do,
 * then checks names on screen, GUI textures and texts, PlayerPrefs and the selection singletons.
 * Each test first loads its scene through Game.ToFlightSelection or Game.ToLevelSelection. Those
 * calls take key and value pairs that the later asserts treat as the starting preferences, so
 * prices, locks, stars and tutorial behaviour follow from those values.
 */
using UnityEngine;
using Xunit;

public class SelectionTests
{
    static string TextureOf(string name) { return Game.Find(name).GetComponent<GUITexture>().texture.name; }

    [Fact]
    public void BoardsPickAnAircraft()
    {
        Game.ToFlightSelection();
        Game.Do("click Board3");
        Assert.NotNull(Game.Find("Flight3"));
        Assert.Null(Game.Find("Flight1"));
        // The chosen board turns green and the others keep the normal texture. Aircraft 3 is
        // locked, so its 2000 cost and the buy button replace Play.
        Assert.Equal("greenBoard", TextureOf("Board3"));
        Assert.Equal("normalBoard", TextureOf("Board1"));
        Assert.Equal(14, Game.Find("Main Camera").GetComponent<MenuCamera>().startCameraDis);
        Assert.Equal("2000", Game.Text("flightCost"));
        Assert.Contains("buyFlight", Game.OnScreen());
        Assert.DoesNotContain("Play", Game.OnScreen());
        // Board1 is unlocked from the start, so Play returns and the cost board is hidden.
        Game.Do("click Board1");
        Assert.Contains("Play", Game.OnScreen());
        Assert.DoesNotContain("CostBoard", Game.OnScreen());
    }

    [Fact]
    public void DraggingTheBoardListBringsTheLowerBoardsOnScreen()
    {
        Game.ToFlightSelection();
        Assert.DoesNotContain("Board10", Game.OnScreen());
        // The Mouse Y axis is raised only while BackBoard is held and is reset before the wait.
        // The list scrolls during the hold and then settles with Board10 in view.
        Game.Do("axis \"Mouse Y\" 1", "hold BackBoard 1", "axis \"Mouse Y\" 0", "wait 2");
        Assert.Contains("Board10", Game.OnScreen());
        Game.Do("click Board10");
        Assert.NotNull(Game.Find("Flight10"));
    }

    [Fact]
    public void BuyingAnAircraftNeedsEnoughScore()
    {
        Game.ToFlightSelection("TotalScore", "2500");
        // Aircraft 2 costs 1000 here: the score drops from 2500 to 1500 and the second slot of the
        // unlock string becomes 1.
        Game.Do("click Board2", "click buyFlight");
        Assert.Equal(1500, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal("1_1_0_0_0_0_0_0_0_0_", PlayerPrefs.GetString("UnlockedFlights"));
        Assert.Contains("Play", Game.OnScreen());
        // Aircraft 3 costs 2000, more than the 1500 left, so the score and the unlocks stay
        // unchanged.
        Game.Do("click Board3", "click buyFlight");
        Assert.Equal(1500, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal("1_1_0_0_0_0_0_0_0_0_", PlayerPrefs.GetString("UnlockedFlights"));
    }

    [Fact]
    public void PlaySavesTheAircraftAndBackClosesTheStoreFirst()
    {
        Game.ToFlightSelection("UnlockedFlights", "1_1_1_0_0_0_0_0_0_0_");
        Game.Do("click FlightSelstoreButton", "wait 1");
        Assert.Contains("buy0", Game.OnScreen());
        // With the store open, Back only closes the store and the scene stays loaded.
        Game.Do("click FlightSelectionBack", "wait 1");
        Assert.DoesNotContain("buy0", Game.OnScreen());
        Assert.Equal("FlightSelection", Application.loadedLevelName);
        Game.Do("click Board3", "click Play", "wait 2");
        // Board3 is saved as 2, so the saved aircraft is a zero-based index.
        Assert.Equal(2, PlayerPrefs.GetInt("LastSelectedFlight"));
        Assert.Equal("LevelSelction", Application.loadedLevelName);
        Game.ToFlightSelection();
        // With no store open, Back leaves for the menu.
        Game.Do("click FlightSelectionBack", "wait 2");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSelectionShowsScoresStarsPagesAndLocks()
    {
        // The AchivedStars list gives level 2 two of three stars, and its score shows as 350.
        Game.ToLevelSelection("TutorialShown", "true", "TotalStars", "5", "AchivedStars", "3_2_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_");
        Assert.Equal("5", Game.Text("totalStars"));
        Assert.Equal("+ 350", Game.Text("LevelScore02"));
        Transform level2 = Game.Find("Level02").transform;
        Assert.True(level2.FindChild("star2").GetComponent<GUITexture>().enabled);
        Assert.False(level2.FindChild("star3").GetComponent<GUITexture>().enabled);
        Game.Do("click prevLev");
        // Paging clamps at both ends. Prev on page 0 stays at 0, and five nexts stop at page 4,
        // which holds levels 21 to 25 at five levels per page.
        Assert.Equal(0, LevelSelctions._instance.currentLevelsPgae);
        Game.Do("click nextLev", "wait 1");
        Assert.Contains("LockBg", Game.OnScreen());
        Game.Do("click Level07", "wait 1");
        Assert.DoesNotContain("Accept", Game.OnScreen());
        Game.Do("click prevLev", "wait 1");
        Assert.DoesNotContain("LockBg", Game.OnScreen());
        for (int i = 0; i < 5; i++) Game.Do("click nextLev");
        Assert.Equal(4, LevelSelctions._instance.currentLevelsPgae);
        Game.Do("wait 4");
        Assert.Contains("Level21", Game.OnScreen());
        // Pressing the page dots while Mouse X is at 40 moves back one page, from 4 to 3, where
        // locked levels such as 16 show their lock.
        Game.Do("axis \"Mouse X\" 40", "click PageDot", "axis \"Mouse X\" 0", "wait 3");
        Assert.Equal(3, LevelSelctions._instance.currentLevelsPgae);
        Assert.Contains("Level16", Game.OnScreen());
        Assert.Contains("LockBg", Game.OnScreen());
        // With all 25 levels unlocked, the test expects the screen to open on the last page, so
        // one prev brings level 16 into view.
        Game.ToLevelSelection("TutorialShown", "true", "UnlockedLevels", "25");
        Game.Do("click prevLev", "wait 2");
        Assert.Contains("Level16", Game.OnScreen());
    }

    [Fact]
    public void TutorialOpensOnlyLevelOneAndLevelInfoShowsItsScores()
    {
        Game.ToLevelSelection();
        // Until the tutorial is shown, level 2 opens no info and next does not reveal level 6.
        // Only level 1 reaches the Accept button.
        Game.Do("click Level02", "wait 1", "click nextLev", "wait 3");
        Assert.DoesNotContain("Accept", Game.OnScreen());
        Assert.DoesNotContain("Level06", Game.OnScreen());
        Game.Do("click Level01", "wait 1");
        Assert.Contains("Accept", Game.OnScreen());
        Game.ToLevelSelection("TutorialShown", "true");
        Game.Do("click Level02", "wait 1");
        // The no-retry score of 175 is half the mission score of 350.
        Assert.Equal("350", Game.Text("missionScore"));
        Assert.Equal("175", Game.Text("dontRetryScore"));
        Assert.Equal("200", Game.Text("StarScore"));
        Assert.Equal("levelImage2", Game.Find("InfoImage").GetComponent<GUITexture>().texture.name);
        Game.Do("click InfoClose", "wait 1");
        Assert.DoesNotContain("Accept", Game.OnScreen());
        Assert.Contains("Level02", Game.OnScreen());
    }

    [Fact]
    public void AcceptStartsTheGameAndBackClosesTheStoreFirst()
    {
        Game.ToLevelSelection("TutorialShown", "true", MyGamePrefs.Is_NewGame, "false");
        Game.Do("click CloseSidePopUp", "wait 1");
        Assert.DoesNotContain("SidePopUp", Game.OnScreen());
        // Back is pressed twice: the first press only closes the store, and the second returns to
        // FlightSelection.
        Game.Do("click LevStoreButton", "wait 1");
        Assert.Contains("buy0", Game.OnScreen());
        Game.Do("click LevSelBack", "wait 1");
        Assert.Contains("nextLev", Game.OnScreen());
        Assert.Equal("LevelSelction", Application.loadedLevelName);
        Game.Do("click LevSelBack", "wait 2");
        Assert.Equal("FlightSelection", Application.loadedLevelName);
        // Accepting level 3 loads FinalScene and stores 3 as the selected level, which is
        // one-based unlike the saved aircraft index.
        Game.Do("click Play", "wait 3", "click Level03", "wait 1", "click Accept", "wait 2.5");
        Assert.Equal("FinalScene", Application.loadedLevelName);
        Assert.Equal(3, StaticVariables.selectedLevel);
    }
}
