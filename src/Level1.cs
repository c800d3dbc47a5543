/*
 * Sets up a ring course. Each ring in triggers is renamed to its index, every ring after the first
 * is hidden, and only the first ring joins the radar targets. SetNextRing then reveals and
 * registers ring number+1, so the rings appear one at a time in array order.
 */
using UnityEngine;

public class Level1 : MonoBehaviour 
{
    public GameObject[] triggers;

    public GameObject[] _childObjects;
    private int i;
	// Use this for initialization
	void Start () 
    {
        for (int i = 0; i < _childObjects.Length;i++ )
        {
             RadarDisplay._instance.totalTargets.Add(_childObjects[i].gameObject);
        }
        for (int i = 0; i < triggers.Length; i++)
        {
            triggers[i].name = i.ToString();
        }
        for(int i = 1; i < triggers.Length; i++)
        {
            triggers[i].SetActive(false);
        }
        GameManager._manager._level1 = this;
        RadarDisplay._instance.totalTargets.Add(triggers[0].gameObject);
        After();
	}

    void After()
    {
        UIManager._uiManager.ShowPopUp("Pass Through Rings", true);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetNextRing(int number)
    {
        // The bound check stops after the last ring. With three rings, SetNextRing(2) does
        // nothing.
        if (number + 1 < triggers.Length)
        {
            triggers[number + 1].SetActive(true);
            RadarDisplay._instance.totalTargets.Add(triggers[number + 1].gameObject);
        }

    }
}
