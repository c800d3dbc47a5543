/*
 * Orbits the menu camera around `target` in response to mouse or single-touch drags, and keeps it
 * turning slowly when nobody is dragging. `Update` turns each frame's pointer movement into
 * `xOffset` (yaw) and `yOffset1` (pitch) and applies them as rotations around the target. It then
 * halves both values, so a flick fades out. When no drag is active, `LateUpdate` resets `xOffset`
 * to a small value in the direction of the last horizontal drag, which keeps the orbit drifting.
 * Both methods return early while `SwipeScript.canControl` is set, so the swipe lists get the
 * input instead of the camera.
 */
using UnityEngine;

public class MenuCamera : MonoBehaviour
{
	
	public Transform target;
    public float smooth = 0.03f;
	public float distance = 5.0f;
	
	float yVelocity = 0.0f;
    float time1=0.0f;
    float time2=0.0f;
    float yVelocity1=0.0f;
    float yVelocity2=0.0f;
    Vector3 initialPos = Vector3.zero;
    float xVelocity = 0.0f;
    bool isTap = false;
    public float speed;
    public float yOffset;
    public float startCameraDis;

    void Start()
    {
        // The limits cover the whole screen width, so a press anywhere along x can start a drag.
        touchLeftLimit = 0;
        touchRightLimit = Screen.width;
        _rotateAround = true;
        // `CameraFadeFrom` animates the overlay that `CameraFadeAdd` creates, so the add has to
        // come first.
        iTween.CameraFadeAdd();


        iTween.CameraFadeFrom(0.5f, 1f);

    }
    private bool _rotateAround;
    private bool isSingleTouchEnabled;
    private float xDiff, yDiff;
    /// <summary>
    /// `currentAngle` is zero, so the rotation is the identity and the offset stays along world
    /// axes. For example, a target at the origin with `startCameraDis` 20 puts the camera at (0,
    /// 10, -20), and it is then aimed at the target.
    /// </summary>
    public void SetCameraDistance()
    {
        float currentAngle = 0.0f;
        Vector3 wantedPosition = target.position;
        wantedPosition += Quaternion.Euler(0, currentAngle, 0) * new Vector3(0, 10, -startCameraDis);
        transform.position = wantedPosition;
        transform.LookAt(target);
    }
    void MoveTheCamera()
    {
        // `Update` scales `xOffset` by 10 × deltaTime. At 60 fps, this -180 gives a -30 degree
        // turn on the next frame, and the halving then shrinks it.
        xOffset -= 180f;
    }
    float xOffset = 0;
    float touchRightLimit;
    float touchLeftLimit;
    float tempXDiff;
    float yOffset1;
	void Update ()
    {
        if(SwipeScript.canControl)
        {
            return;
        }
        if (StaticVariables.sidePopUpunlockFlightsShowing)
        {
            if (Input.GetMouseButtonUp(0))
            {
            }
            return;
        }
        Vector3 euler = transform.localEulerAngles;
        // Pitch is clamped into 0–50 degrees before this frame's rotations are applied.
        euler.x = Mathf.Clamp(euler.x, 0, 50);
        transform.localEulerAngles = euler;
        if(_rotateAround)
        {
            // Yaw goes to `_tempTransform`, not to this transform. It rotates around the world up
            // axis through the target at `xOffset` × 10 degrees per second.
            _tempTransform.transform.RotateAround(target.transform.position, Vector3.up, xOffset * 10f * Time.deltaTime);
            // A negative `yOffset1` raises the pitch only while it is under 30 degrees, and a
            // positive one lowers it only while it is over 5. Drags therefore keep the tilt within
            // roughly 5–30 degrees.
            if(yOffset1<0)
	        {
                if (transform.localEulerAngles.x < 30)
                {
                    transform.RotateAround(target.transform.position, transform.right, -yOffset1 * 10f * Time.deltaTime);
                }
	        }
            else if (yOffset1>0)
	        {
	                if (transform.localEulerAngles.x > 5)
                {
                    transform.RotateAround(target.transform.position, transform.right, -yOffset1 * 10f * Time.deltaTime);
                }
	        }
            if (Input.GetMouseButton(0))
            {
                // A press inside the limits starts tracking from the press point. A press outside
                // the limits, or no press at all, ends the drag.
                if (Input.mousePosition.x > touchLeftLimit && Input.mousePosition.x < touchRightLimit)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        initialPos = Input.mousePosition;
                        isSingleTouchEnabled = true;
                    }
                    if (Input.GetMouseButtonUp(0))
                    {
                        if (isSingleTouchEnabled == true)
                        {
                            isSingleTouchEnabled = false;
                        }
                    }
                }
                else
                {
                    isSingleTouchEnabled = false;
                }
            }
            else
            {
                isSingleTouchEnabled = false;
            }
        }
        if (isSingleTouchEnabled == true)
        {
           
            // `initialPos` is reset every frame, so `xDiff` and `yDiff` are per-frame pointer
            // movement and not distance from the press. `tempXDiff` keeps the last non-zero
            // horizontal direction for `LateUpdate`.
            xDiff = Input.mousePosition.x - initialPos.x;
            if (xDiff != 0)
            {
                tempXDiff = xDiff;
            }
            yDiff = Input.mousePosition.y - initialPos.y;
            initialPos = Input.mousePosition;
            if (Mathf.Abs(xDiff) > 0.01f)
            {
                // With `response` 2, a 12 pixel move to the right gives `xOffset` 24, which turns
                // 240 degrees per second for that frame.
                xOffset = xDiff * response;
            }
            if (Mathf.Abs(yDiff) > 0.01f)
            {
                yOffset1 = yDiff * response;
            }
            // This caps the pitch speed at 100 degrees per second either way.
            yOffset1=Mathf.Clamp(yOffset1, -10, 10);
        }
        // Halving makes `yOffset1` fade after release, and makes `xOffset` fade during a drag once
        // the pointer stops moving. After a drag ends, `LateUpdate` overwrites `xOffset`.
        xOffset = xOffset * 0.5f;
        yOffset1 = yOffset1 * 0.5f;
		// The rotations above can leave the camera off-axis, so it is re-aimed at the target last.
		transform.LookAt (target);
	}

    public Transform _tempTransform;


    void LateUpdate()
    {

        if (SwipeScript.canControl)
        {
            return;
        }
        // When idle, `xOffset` becomes ±0.05 × 2 = ±0.1, and the next `Update` turns the orbit
        // about 1 degree per second. `tempXDiff` starts at 0, so the first drift runs in the
        // negative direction.
        if (!isSingleTouchEnabled)
        {
            if (_rotateAround)
            {
                if (tempXDiff > 0)
                {
                    xDiff = 0.05f;
                }
                else
                {
                    xDiff = -0.05f;
                }
                xOffset = xDiff * response;
            }
        }
    }
    /// <summary>
    /// Scales pixel movement into rotation offsets, in both `Update` and `LateUpdate`.
    /// </summary>
    private float response = 2f;

}
