/*
 * Runs a rescue level that opens with an effects camera and a title sliding in. At 0.2 s the game
 * is set to paused. At 5 s it is set to playing, the effects camera gives way to the target
 * effect, the effect joins the radar, the start info panel shows, and time is frozen with
 * timeScale 0. Either drop button hides itself, calls SetBox, hides the effect and wins one second
 * later unless the game has failed. FlightReached wins at once.
 */
using UnityEngine;

public class Level5 : MonoBehaviour 
{
    public GameObject effectsCamera;
    public GameObject effectOnPlace;
    public int targetDrops;
    public GameObject title;
    public GameObject[] childs;
    // Use this for initialization 
	void Start () 
    {
        GameManager._manager._level5 = this;
        effectsCamera.SetActive(true);
        GameManager._manager.targetDrops = targetDrops;
        // Moves the title's local x to 0 over two seconds with spring easing.
        iTween.MoveTo(title.gameObject, iTween.Hash("x", 0, "easetype", iTween.EaseType.spring, "time", 2, "islocal", true));
        for(int i = 0; i < childs.Length;i++)
        {
            RadarDisplay._instance.totalTargets.Add(childs[i]);
        }
        Invoke("After", 5);
        Invoke("After1", 0.2f);
    }

    void After1()
    {
        GameManager._gameState = GameState.gamePaused;
    }
    void After()
    {
        GameManager._gameState = GameState.gamePlaying;
        effectsCamera.SetActive(false);
        effectOnPlace.SetActive(true);
        RadarDisplay._instance.totalTargets.Add(effectOnPlace.gameObject);
        GameManager._manager.levelInfoOnStart.SetActive(true);
        Time.timeScale = 0;
    }

    public void FlightReached()
    {
        if (GameManager._gameState != GameState.gameFailed)
        {
            GameManager._manager.OnLevelWIn();
        }
    }
    public void FireRescue()
    {
        UIManager._uiManager.fireDrop.enabled = true;
    }

    public void RescueDrop()
    {
        UIManager._uiManager.rescueDrop.enabled = true;
    }

    public void FireDropClicked()
    {
        UIManager._uiManager.fireDrop.enabled = false;
        GameManager._manager.SetBox();
        effectOnPlace.SetActive(false);
        // Invoke runs on scaled time, so this one-second delay only passes while timeScale is
        // above zero.
        Invoke("After2", 1);
    }

    public void RescueDropClicked()
    {
        UIManager._uiManager.rescueDrop.enabled = false;
        GameManager._manager.SetBox();
        effectOnPlace.SetActive(false);
        Invoke("After2", 1);
    }

    void After2()
    {
        if (GameManager._gameState != GameState.gameFailed)
        {
            GameManager._manager.OnLevelWIn();
        }
    }
}
