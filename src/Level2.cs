/*
 * Registers the landing targets on the radar, shows the landing pop-up and, when level2 is set,
 * starts this level's tutorial three seconds later.
 */
using UnityEngine;

public class Level2 : MonoBehaviour {

    public GameObject[] _childObjects;

    public GameObject targetPoint;
    public bool level2;
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < _childObjects.Length; i++)
        {
            RadarDisplay._instance.totalTargets.Add(_childObjects[i].gameObject);
        }
        RadarDisplay._instance.totalTargets.Add(targetPoint.gameObject);
        GameManager._manager._level2 = this;
        UIManager._uiManager.ShowPopUp("Land The Plane", true);
        if(level2)
        {
            Invoke("After", 3);
        }
    }

    void After()
    {
        GameManager._manager._tutoManager.TutoForSecondLevel();
    }

    public void CheckWin(GameObject _obj)
    {
        // The win needs distancefromEarth under 20 and flightSpeed under 30 in the same call, with
        // the game not already failed. Disabling the passed collider then stops the win from
        // firing again.
        if (GameManager._manager.distancefromEarth < 20  && GameManager._manager.flightSpeed < 30 && GameManager._gameState != GameState.gameFailed)
        {
            GameManager._gameState = GameState.gameCompleted;
            GameManager._manager.OnLevelWIn();
            _obj.GetComponent<Collider>().enabled = false;
        }
        
    }
}
