/*
 * Scrolls a set of child items by dragging, either vertically or, with `xDir`, horizontally
 * through level pages. `Update` adds touch or mouse movement to `_targetVal` and eases the object
 * toward it. On release, the horizontal list snaps to a whole page and passes that page to
 * `LevelSelctions`. The horizontal list ignores input until the tutorial has been shown and while
 * the `LevelSelctions` store is open.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour
{
    private GameObject _target;
    public float _min, _max;
    public float _distance;
    public Vector3 _targetVal;
    public GUITexture backBoard;
    /// <summary>
    /// Shared by every instance and read by MenuCamera. The vertical list sets it from backBoard
    /// presses, and the horizontal one sets it two seconds after enable. Disabling either clears it.
    /// </summary>
    public static bool canControl=false;
    public bool xDir;

	// Use this for initialization
    void Start()
    {
        _target = this.gameObject;
        _targetVal = this.transform.position;
    
        if (!xDir)
        {
      
            _targetVal.y = _min;
            // Children are stacked `_distance` apart along local y. For example, 0.5 puts them at
            // 0, 0.5, 1.0 and so on, and the list starts at `_min`.
            for (int i = 0; i < this.transform.childCount; i++)
            {
                this.transform.GetChild(i).transform.localPosition = new Vector3(0, i * _distance, 0);
            }
        }
        else
        {
        
            _targetVal.x = 0;
        }
    }

    void OnEnable()
    {
        if (xDir)
        {
            Invoke("After", 2);
        }
        else
        {
            canControl = false;
        }
    }

    void After()
    {
        canControl = true;
    }

    void OnDisable()
    {
        canControl = false;
    }
	// Update is called once per frame
    void Update()
    {
        // The tutorial flag is stored as a string, so only the exact text `"false"` blocks the
        // horizontal list.
        if (StaticVariables.tutoShown == "false" && xDir)
        {
            return;
        }
        if (!canControl)
        {
            if (!xDir)
            {
                // While not in control, the vertical target returns to y 0. This return skips the
                // clamp below, so the list eases to 0 even if that lies outside `_min`–`_max`.
                if (_targetVal.y != 0)
                {
                    _targetVal.y = 0;
                }
            }


            return;
        }
        if (StaticVariables.sidePopUpunlockLevelsShowing)
        {
            if (Input.GetMouseButtonUp(0))
            {
            }
            return;
        }
        if (xDir)
        {
            if (LevelSelctions._instance.storeClicked)
            {
                return;
            }
        }
        
        if (StaticVariables.forMobile)
        {
            Touch[] _touch = Input.touches;

            foreach (Touch touced in _touch)
            {
                if (touced.phase == TouchPhase.Began)
                {
                }

                if (touced.phase == TouchPhase.Moved)
                {
                    if (!xDir)
                    {
                        // Touch movement is scaled by deltaTime × 0.5 vertically and by deltaTime
                        // horizontally.
                        _targetVal.y += (touced.deltaPosition.y * Time.deltaTime * 0.5f);
                    }
                    else
                    {
                        _targetVal.x += (touced.deltaPosition.x *Time.deltaTime* 1f);
                    }
                }
                if (touced.phase == TouchPhase.Ended)
                {

                    CheckReleasePos();

                }
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
            }

            if (Input.GetMouseButton(0))
            {
                
                if (!xDir)
                {
                    _targetVal.y += Input.GetAxis("Mouse Y") * Time.deltaTime*1f;
                }
                else
                {
                    _targetVal.x += Input.GetAxis("Mouse X") * Time.deltaTime * 1f;
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                CheckReleasePos();
            }
        }

        if (!xDir)
        {
            // Vertical scrolling is clamped every frame; horizontal scrolling is clamped only on
            // release in `CheckReleasePos`.
            _targetVal.y = Mathf.Clamp(_targetVal.y, _min, _max);
        }
        else
        {

        }

        // Each frame covers deltaTime × 2 of the remaining gap, about 3.3% at 60 fps, so the
        // motion slows as it nears the target.
        transform.position = Vector3.Lerp(transform.position, _targetVal, Time.deltaTime * 2f);
    }
   

    void CheckReleasePos()
    {
        if (xDir)
        {
            if (StaticVariables.tutoShown == "false")
            {
                return;
            }
            // Rounding then clamping snaps to a page; x -2.4 becomes -2. Since the page index is
            // -x, pages sit at x 0, -1, -2, and so on.
            _targetVal.x = Mathf.Round(_targetVal.x);
            _targetVal.x = Mathf.Clamp(_targetVal.x, _min, _max);
            LevelSelctions._instance.currentLevelsPgae = (int)(_targetVal.x * -1);
            LevelSelctions._instance.SetLocks();
            // Moves the page dot to local x 0.3 − x/20; page 2 (x -2) puts it at 0.4.
            iTween.MoveTo(LevelSelctions._instance.dotRound.gameObject, iTween.Hash("x", 0.3f-_targetVal.x / 20, "time", 0.05f, "islocal", true));
        }
    }

    void OnGUI()
    {
        // While the button is held, each GUI event compares the pointer with `backBoard`'s screen
        // rect; both measure y from the bottom. Dragging off the board mid-scroll drops control.
        if (Input.GetMouseButton(0)&&!xDir)
        {
            if (backBoard.GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition))
            {
                canControl = true;
            }
            else
            {
                canControl = false;
            }
        }
    }
}
