/*
 * Starts looping iTween motion on the object according to its inspector flags. With `moving`, the
 * `sides` and `top` flags each add a five-second linear ping-pong offset of `extraValue` along x
 * or y; both can run together. `rotating` adds a repeating five-second turn of `extraValue`
 * degrees around y. Every tween waits `delay` seconds, and `Update` does nothing.
 */
using UnityEngine;

public class MovingAndRotatingObjects : MonoBehaviour {

    public bool moving;
    public bool rotating;
    public bool sides;
    public bool top;
    public float extraValue;
    public float delay;
	// Use this for initialization
	void Start () 
    {
        if (moving)
        {
            if (sides)
            {
                iTween.MoveAdd(gameObject, iTween.Hash("x", extraValue, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "time", 5, "delay", delay));
            }
            if (top)
            {
                iTween.MoveAdd(gameObject, iTween.Hash("y", extraValue, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "time", 5, "delay", delay));
            }
        }
        if (rotating)
        {
            iTween.RotateAdd(gameObject, iTween.Hash("y", extraValue, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop, "time", 5, "delay", delay));
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
