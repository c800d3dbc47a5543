/*
 * `SetValues` runs at `Start`, again one second later, and from `MenuManager` on every store
 * click.
 */
using UnityEngine;

public class StoreBuySetters : MonoBehaviour
{
    public GUIText[] buybuttons;
	// Use this for initialization
    void Start()
    {
       
        SetValues();
        Invoke("SetValues", 1);
	}

    public void SetValues()
    {
        for (int i = 4; i <= 7; i++)
        {
        }
    }
}
