/*
 * End-to-end tests that play the game through Game's text commands (click, wait, goto, axis, send,
 * key), then check scene objects, Time.timeScale, saved PlayerPrefs and the text Program.Show
 * prints. Every test begins from a helper that reaches Game.Start, which wipes PlayerPrefs and
 * resets a few static flags, so those values start the same each time. The checks read static
 * state such as GameManager._manager and _gameState, so the waits between commands decide how much
 * game time has passed when each check runs.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void GameStartsWithTheChosenAircraftAtTheLevelsPlace()
    {
        // The flags open the first two of ten aircraft, which the Board2 pick after backing out of
        // level selection needs for Aircraft2 to spawn.
        Game.ToLevelSelection("TutorialShown", "true", MyGamePrefs.Is_NewGame, "false", "UnlockedFlights", "1_1_0_0_0_0_0_0_0_0_");
        Game.Do("click LevSelBack", "wait 2", "click Board2", "click Play", "wait 3", "click Level04", "wait 1", "click Accept", "wait 2.5");
        Assert.Equal("Aircraft2(Clone)", Game.Aircraft.name);
        Assert.True(Vector3.Distance(Game.Find("Spawn04").transform.position, Game.Aircraft.transform.position) < 1);
        Assert.Contains("text missionText: Collect All Stars and  / pass through the Ring", Program.Show());
        Assert.Equal(0, Time.timeScale);
        Game.Do("click InfoOk");
        Assert.Equal(1, Time.timeScale);
        Game.Do("wait 1.5");
        // Level 4 asks for five stars, and the popup is read only after 1.5 s of running time.
        Assert.Equal("Need To Collect : 5", Game.Text("popUpText"));

        // With no level chosen, the game runs the first level, on its time limit.
        Game.ToLevelSelection(MyGamePrefs.Is_NewGame, "false");
        // Game.Start reset StaticVariables.selectedLevel to 0, and that is the value
        // SetLevelValues finds when the message is sent without a level click.
        Game.Do("send LevelSelctions SetLevelValues", "wait 2.5");
        Assert.True(Vector3.Distance(Game.Find("Spawn01").transform.position, Game.Aircraft.transform.position) < 1);
        Assert.Equal(120, GameManager._manager.gameCompletingTime);
    }

    [Fact]
    public void FirstGameRunsTheTutorial()
    {
        // With nothing saved, TutorialShown is absent, so the tutorial appears in place of the
        // start info.
        Game.ToLevelSelection();
        Game.Do("click Level01", "wait 1", "click Accept", "wait 2.5");
        Assert.Null(Game.Find("StartInfo"));
        Assert.Equal(0, Time.timeScale);
        // The tutorial takes three TutoOk clicks; time stays frozen until the third closes the
        // panel and saves TutorialShown as true.
        Game.Do("click TutoOk", "click TutoOk");
        Assert.Equal("Follow the radar to the rings", Game.Text("tutoText"));
        Game.Do("click TutoOk");
        Assert.Null(Game.Find("TutoPanel"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("true", PlayerPrefs.GetString("TutorialShown"));
    }

    [Fact]
    public void ThrottleAndAxesFlyTheAircraft()
    {
        GameManager manager = Game.PlayLevel(1);
        Game.Do("click throttle 0.5 0.95", "axis Horizontal 0.5", "axis Vertical -1", "wait 6");
        Assert.True(manager.flightSpeed > 150);
        Assert.True(manager.distancefromEarth > 100);
        Assert.True(manager._currentFlight.airEffect.activeSelf);
        Assert.NotEqual(Vector3.zero, Game.Aircraft.transform.FindChild("LeftWing").localEulerAngles);
        Assert.True(Vector3.Distance(Camera.main.transform.position, Game.Aircraft.transform.position) < 40);
        Game.Do("click brake");
        Assert.Equal(2f, Game.Aircraft.GetComponent<Rigidbody>().drag);
        Assert.Equal("brakeOn", Game.Find("brake").GetComponent<GUITexture>().texture.name);
        // The second brake click restores drag to 0.4; raising the gear then removes the
        // LandingGearTrigger object.
        Game.Do("click brake", "click \"landing gear\"");
        Assert.Equal(0.4f, Game.Aircraft.GetComponent<Rigidbody>().drag);
        Assert.False(manager._currentFlight.landingGear);
        Assert.Equal("gearUp", Game.Find("landing gear").GetComponent<GUITexture>().texture.name);
        Assert.Null(Game.Find("LandingGearTrigger"));
    }

    [Fact]
    public void PauseStopsTimeAndTheStoreReturnsToIt()
    {
        Game.PlayLevel(1);
        Game.Do("click pause");
        Assert.Equal(0, Time.timeScale);
        // The store opened from pause has its own back button, after which PauseClose resumes
        // time.
        Game.Do("click PlayAreaStoreButton");
        Assert.Contains("storeBackPlayArea", Game.OnScreen());
        Game.Do("click storeBackPlayArea", "click PauseClose");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("pause", Game.OnScreen());
    }

    [Fact]
    public void TimeUpAndCrashesFailTheLevel()
    {
        Game.PlayLevel(3);
        // Level 3 runs past 120 s of game time over two waits; the time-up panel must show without
        // the crash panel.
        Game.Do("wait 121", "wait 1");
        Assert.Contains("TimeUp", Game.OnScreen());
        Assert.DoesNotContain("Crashed", Game.OnScreen());
        Game.PlayLevel(1);
        // Sending the aircraft to Obstacle crashes it with a Blast clone; Water later gives the
        // dead state and a splash instead.
        Game.Do("goto Obstacle", "wait 1");
        Assert.Contains("Crashed", Game.OnScreen());
        Assert.NotNull(Game.Find("Blast(Clone)"));
        Game.PlayLevel(1);
        Game.Do("goto Water", "wait 1");
        Assert.Equal(FlightState.dead, GameManager._flightState);
        Assert.NotNull(Game.Find("WaterSplash(Clone)"));
        // With newGame, PlayLevel leaves Is_NewGame unsaved, so this crash must both offer retry
        // and write that key.
        Game.PlayLevel(1, true);
        Game.Do("goto Obstacle", "wait 1");
        Assert.Contains("retry", Game.OnScreen());
        Assert.True(PlayerPrefs.HasKey(MyGamePrefs.Is_NewGame));
    }

    [Fact]
    public void BackKeyShowsTheExitPopupAndPauses()
    {
        Game.PlayLevel(1);
        // Escape is pressed only after pausing, visiting the store and resuming, so the popup is
        // tested from a resumed game.
        Game.Do("click pause", "click PlayAreaStoreButton", "click storeBackPlayArea", "click PauseClose", "key escape");
        Assert.Contains("ExitYes", Game.OnScreen());
        Assert.DoesNotContain("PauseClose", Game.OnScreen());
        Assert.Equal(0, Time.timeScale);
        Game.Do("click ExitCancel");
        Assert.Equal(1, Time.timeScale);
        Game.Do("key escape", "click ExitYes", "wait 1");
        Assert.Equal(GameState.gameFailed, GameManager._gameState);
        Assert.Contains("RETRY", Game.OnScreen());
    }

    [Fact]
    public void EndButtonsReloadOrLeaveThroughLoading()
    {
        Game.PlayLevel(1);
        // Game.Start cleared retryused, so true here comes from the RETRY click, which reloads
        // FinalScene.
        Game.Do("click pause", "click RETRY", "wait 0.1");
        Assert.True(StaticVariables.retryused);
        Assert.Equal("FinalScene", Application.loadedLevelName);
        // Sending OnLevelWIn wins without flying; the end panel's retry then reloads the same
        // scene.
        Game.Do("send GameManager OnLevelWIn", "wait 2.5", "click retry", "wait 0.1");
        Assert.Equal("FinalScene", Application.loadedLevelName);
        Game.Do("click pause", "click home", "wait 2");
        Assert.Equal("FlightSelection", Application.loadedLevelName);
        Game.PlayLevel(1);
        Game.Do("send GameManager OnLevelWIn", "wait 2.5", "click Menu", "wait 5");
        Assert.Equal("Menu", Application.loadedLevelName);
        Vector3 menuCamera = Camera.main.transform.position;
        Game.Do("wait 0.5");
        Assert.NotEqual(menuCamera, Camera.main.transform.position);
    }

    [Fact]
    public void WinShowsStarsAddsScoreAndUnlocksTheNextLevel()
    {
        GameManager manager = Game.PlayLevel(2);
        // Level 2 stops for a tutorial after 3 s, which TutoOk closes before the win is forced.
        Game.Do("wait 3", "click TutoOk", "send GameManager OnLevelWIn", "wait 0.2");
        // FinishCamera exists 0.2 s after the win and is gone 2.5 s later, when the results show.
        Assert.NotNull(Game.Find("FinishCamera"));
        Game.Do("wait 2.5");
        Assert.Null(Game.Find("FinishCamera"));
        Assert.Contains("star2", Game.OnScreen());
        Assert.DoesNotContain("star3", Game.OnScreen());
        // PlayLevel(2) saved UnlockedLevels as 0 and the total was wiped, so a 525 level score
        // makes TotalScore 525 and unlocks one level.
        Assert.Equal("525", Game.Text("levelScoreVal"));
        Assert.Equal(525, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
        // AchivedStars holds one underscore-separated count per level, and level 2's slot reads 2.
        Assert.StartsWith("0_2_0_", PlayerPrefs.GetString("AchivedStars"));
        // Waiting out the whole time limit after the win must not raise TimeUp.
        Game.Do("wait " + manager.gameCompletingTime);
        Assert.DoesNotContain("TimeUp", Game.OnScreen());
    }
}

public class PartsTests
{
    [Fact]
    public void TheRemainingScriptsRunWhereTheyBelong()
    {
        Game.Start();
        System.IO.StringWriter output = new System.IO.StringWriter();
        System.IO.TextWriter old = System.Console.Out;
        System.Console.SetOut(output);
        // Application.OpenURL prints "open " plus the address to standard output, captured here to
        // see the mailto link.
        Game.Do("send Loading OnSupportClick");
        System.Console.SetOut(old);
        Assert.StartsWith("open mailto:", output.ToString());
        Game.Do("wait 3");
        // Fan rotation and camera position are sampled in the menu and again half a second later
        // to show both keep moving.
        Quaternion menuFan = Game.Find("Fan").transform.rotation;
        Vector3 menuCamera = Camera.main.transform.position;
        Game.Do("wait 0.5");
        Assert.NotEqual(menuFan, Game.Find("Fan").transform.rotation);
        Assert.NotEqual(menuCamera, Camera.main.transform.position);

        Game.PlayLevel(1);
        Vector3 booster = Game.Find("Booster").transform.position;
        Color ring = Game.Find("0").GetComponent<Renderer>().material.color;
        Quaternion fan = Game.Aircraft.transform.FindChild("Fan").rotation;
        // Values are sampled before one second of throttled flight and compared after it, so each
        // script must have acted.
        Game.Do("click throttle", "wait 1");
        Assert.NotEqual(booster, Game.Find("Booster").transform.position);
        Assert.NotEqual(ring.r, Game.Find("0").GetComponent<Renderer>().material.color.r);
        Assert.NotEqual(fan, Game.Aircraft.transform.FindChild("Fan").rotation);
        Assert.True(Game.Find("Bullet(Clone)").GetComponent<Rigidbody>().velocity.z > 100);
        Assert.Equal(Game.Aircraft.transform.position, Game.Aircraft.transform.FindChild("Shadow").position);
        // In the aircraft's own frame the velocity must have no sideways part, to three decimal
        // places, and a forward part above 1.
        Vector3 local = Game.Aircraft.transform.InverseTransformDirection(Game.Aircraft.GetComponent<Rigidbody>().velocity);
        Assert.Equal(0, local.x, 3);
        Assert.True(local.z > 1);
        Game.Do("send GameManager OnLevelWIn", "wait 0.1");
        Assert.True(Vector3.Distance(Game.Find("FinishCamera").transform.position, Camera.main.transform.position) > 25);
    }
}
