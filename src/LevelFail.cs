using UnityEngine;

/// <summary>
/// Holds the time-up and crashed textures. It has no behaviour of its own.
/// </summary>
public class LevelFail : MonoBehaviour {

    public GUITexture timeUp;
    public GUITexture  crashed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
