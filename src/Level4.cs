/*
 * Runs a star collection level that ends at a ring. The pop-ups show starsCount minus one, and
 * CheckWin accepts starsCount == 1, so one fewer collection than the number of stars is required.
 * With 4 stars the pop-up first reads 3, and after three collections "Pass Through Ring" appears
 * and the ring wins.
 */
using UnityEngine;

public class Level4 : MonoBehaviour 
{
    public GameObject[] _childObjects;

    public GameObject[] _stars;
    private bool waitTime;
    private int starsCount;
	// Use this for initialization
	void Start () 
    {
        for (int i = 0; i < _childObjects.Length; i++)
        {
            RadarDisplay._instance.totalTargets.Add(_childObjects[i].gameObject);
        }
        starsCount = _stars.Length;
        GameManager._manager._level4 = this;
        Invoke("After", 2);

        for (int i = 0; i < _stars.Length;i++ )
        {
            RadarDisplay._instance.totalTargets.Add(_stars[i]); 
        }
	}

    void After()
    {
        UIManager._uiManager.ShowPopUp("Need To Collect : " + (starsCount - 1), false);
    }

    public void OnStarCollection()
    { 
        // A half-second lockout ignores further calls until WaitTime clears the flag, so each
        // window counts at most one star.
        if (!waitTime)
        {
            Invoke("WaitTime", 0.5f);
            waitTime = true;
            starsCount--;
            if (starsCount - 1 != 0)
            {
                UIManager._uiManager.ShowPopUp("Need To Collect : " + (starsCount - 1), false);
            } 
            else
            {
                UIManager._uiManager.ShowPopUp("Pass Through Ring", true);
            }
        }
    }

    void WaitTime()
    {
        waitTime = false;
    }

    /// <summary>
    /// Reaching the ring too early shows a reminder, and two seconds later the remaining count
    /// comes back.
    /// </summary>
    public void CheckWin(GameObject _obj)
    {
        if(starsCount == 1)
        {
            if (GameManager._gameState != GameState.gameFailed)
            {
                GameManager._manager.OnLevelWIn();
            }
            _obj.GetComponent<Collider>().enabled = false;
        }
        else
        {
            UIManager._uiManager.ShowPopUp("Collect All Stars", true);
            Invoke("AfterpopUp", 2);
        }
    }

    void AfterpopUp()
    {
        UIManager._uiManager.ShowPopUp("Need To Collect : " + (starsCount - 1), false);
    }
}
