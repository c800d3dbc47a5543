using UnityEngine;

/// <summary>
/// Holds the level objects and completion times. No logic runs here.
/// </summary>
public class LevelsManager : MonoBehaviour 
{

    public GameObject[] allLevls;
    public int[] levelCompletingTimes;
	// Use this for initialization
	void Start () 
    {
	    
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
