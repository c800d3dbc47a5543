/*
 * Runs a drop level. Every child of this transform becomes a radar target. triggersLength counts
 * the drops still needed and comes from the length of childObjects, not from the child count.
 * SetDropButton remembers the reached target and shows the drop button for three seconds.
 * ReachedTrigger hides the button, calls SetBox, removes and destroys the remembered target, and
 * wins once the count reaches zero, unless the game has failed.
 */
using UnityEngine;

public class Level3 : MonoBehaviour 
{
    public GameObject[] childObjects;
    private int triggersLength;
    private GameObject target;
	// Use this for initialization
	void Start () 
    {
        triggersLength = childObjects.Length;
        for(int i = 0; i < transform.childCount; i++)
        {
            RadarDisplay._instance.totalTargets.Add(transform.GetChild(i).gameObject);
        }

        GameManager._manager._level3 = this;
        UIManager._uiManager.ShowPopUp("FOLLOW RADAR POINT", true);
	}

    public void SetDropButton(GameObject _target)
    {
        target = _target;
        UIManager._uiManager.dropButton.enabled = true;
        Invoke("After", 3);
    }
    public void ReachedTrigger()
    {
        UIManager._uiManager.dropButton.enabled = false;
        GameManager._manager.SetBox();
        if (triggersLength > 0)
        {
            RadarDisplay._instance.totalTargets.Remove(target);
            Destroy(target);
            triggersLength--;
        }
        if (triggersLength == 0 && GameManager._gameState != GameState.gameFailed)
        {
            GameManager._manager.OnLevelWIn();
        }
    }

    void After()
    {
        UIManager._uiManager.dropButton.enabled = false;
    }

    void ThrowBoxes()
    {
    }
}
