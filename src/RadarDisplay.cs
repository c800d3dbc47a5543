/*
 * Draws radar blips on a `GUITexture` radar, splitting targets into near and far by their distance
 * from `centerObject`. Every `OnGUI` call first re-sorts `totalTargets` with `DivideObjs`. Then,
 * only while `GameManager` is in `gamePlaying`, near targets are drawn as icons offset by bearing
 * and distance. Far targets are drawn as one texture rotated by their bearing around the centre of
 * `farTextureForWidth`. Height is zeroed, so only the x–z plane counts.
 */
using UnityEngine;
using System.Collections.Generic;
 
public class RadarDisplay : MonoBehaviour {
	
	public Texture2D textureNear;
    public Texture2D textureFar, starTexture, boostTexture;
    public List<GameObject> targetNear; 
	public List<GameObject> targetFar;  
	public List<GameObject> totalTargets; 
	 
	/// <summary>
	/// Pixels per world unit for near blips; `temp` and `temp1` are degrees subtracted from the
	/// bearing for near and far targets.
	/// </summary>
	public float mapScaleNear, mapScaleFar; 
	public float temp,temp1; 
    public GUITexture radarTexture, radar1Texture;
    public GameObject centerObject;
	public Vector2 size = new Vector2(128, 128);
    public static RadarDisplay _instance;
	/// <summary>
	/// World distance beyond which a target counts as far.
	/// </summary>
	public float maxDifference;
    public float offsetY;
    public float offsetX;
    public GUITexture farTextureForWidth;
	private float angle;
    void OnEnable()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }
    void OnDisable()
    {
        if (_instance != null)
        {
            _instance = null;
        }
    }
	void Start() 
	{
		DivideObjs();
		
	}
 
	void OnGUI() 
	{
		DivideObjs();
		if (GameManager._gameState == GameState.gamePlaying)
		{
			FindGameObjectPosition();
		}
	}
	 
	/// <summary>
	/// A target beyond `maxDifference` moves from near to far, or is added to far. A closer one
	/// does the reverse. The `Contains` checks keep each object in only one list, once. Null
	/// entries are skipped.
	/// </summary>
	void DivideObjs()
	{
		foreach (GameObject go in totalTargets)
		{
			if (go != null)
			{
				if (Vector3.Distance(go.transform.position, centerObject.transform.position) > maxDifference)
				{
					if (targetNear.Contains(go))
					{
						targetNear.Remove(go);
						targetFar.Add(go);
					} else if (!targetFar.Contains(go))
					{
						targetFar.Add(go);
					}
				}
				else 
				{ 
					if (targetFar.Contains(go))
					{ 
						targetFar.Remove(go);
						targetNear.Add(go);
					} else if(!targetNear.Contains(go))
					{
						targetNear.Add(go);
					}
				}
				
			}
		}
	}
	 
	void FindGameObjectPosition()
	{
		foreach (GameObject target in targetNear)
		{
			if (target != null) 
			{
				Vector3 centerPosition = centerObject.transform.position;
				Vector3 targetPosition = target.transform.position;
				centerPosition.y = 0; targetPosition.y = 0; 
				float cmdist, dx, dz, AngToTarg, NAngToTarg, relativeAngle, dispX, dispY;
				cmdist = Vector3.Distance(centerPosition, targetPosition); 
   			    dx = centerPosition.x - targetPosition.x;
			    dz = centerPosition.z - targetPosition.z;  
			    // Bearing to the target relative to the centre's yaw, reduced with `%` as in
			    // `Radar`.
			    AngToTarg = Mathf.Atan2(dx, dz) * Mathf.Rad2Deg - temp - centerObject.transform.eulerAngles.y;
			    relativeAngle = AngToTarg % 360;
			    dispX = cmdist * Mathf.Cos(relativeAngle * Mathf.Deg2Rad);
			    dispY = cmdist * Mathf.Sin(relativeAngle * Mathf.Deg2Rad);
			    dispX = dispX*mapScaleNear;
			    dispY = dispY*mapScaleNear;
				Rect myrect1 = radarTexture.GetScreenRect();
				// `GetScreenRect` measures y from the bottom, while `GUI` measures from the top.
				// On an 800 pixel screen, a rect at y 600 with height 128 maps to `GUI` y 72.
				Vector2 point1 = new Vector2(myrect1.position.x, Screen.height - myrect1.position.y -myrect1.size.y);
				// The tag picks the icon: Booster and Star have their own textures, and any other
				// tag uses `textureNear`.
				if (target.tag == "Booster")
				{
					 
					GUI.DrawTexture(new Rect(point1.x + dispX, point1.y + dispY , size.x, size.y), boostTexture);
				} else if (target.tag == "Star")
				{
					 
					GUI.DrawTexture(new Rect(point1.x + dispX, point1.y + dispY , size.x, size.y), starTexture);
				} else {
					 
					GUI.DrawTexture(new Rect(point1.x + dispX, point1.y + dispY , size.x, size.y), textureNear);
				}
				
			}
			else
			{
			}
		}
		
		foreach (GameObject target in targetFar)
		{
			if (target != null) 
			{
				Vector3 centerPosition = centerObject.transform.position;
				Vector3 targetPosition = target.transform.position;	
				centerPosition.y = 0; targetPosition.y = 0; 
				float cmdist, dx, dz, AngToTarg;
				cmdist = Vector3.Distance(centerPosition, targetPosition); 
				dx = centerPosition.x - targetPosition.x;
				dz = centerPosition.z - targetPosition.z; 
				// Far targets only need a direction, so distance is used for nothing but sorting.
				AngToTarg = Mathf.Atan2(dx, dz) * Mathf.Rad2Deg - temp1 - centerObject.transform.eulerAngles.y;

				Rect myrecty1 = farTextureForWidth.GetScreenRect();
				Vector2 point11 = new Vector2(myrecty1.position.x, Screen.height - myrecty1.position.y - myrecty1.height);

				Rect texturepos = new Rect(point11.x, point11.y, farTextureForWidth.pixelInset.width, farTextureForWidth.pixelInset.height);
				Vector2 pivot = new Vector2(texturepos.xMin + texturepos.width * 0.5f, texturepos.yMin + texturepos.height * 0.5f);

				// A negative bearing is lifted once by 360, for example -90 becomes 270.
				if (AngToTarg<0)
				{
					AngToTarg = AngToTarg+360;
				}
				// `RotateAroundPivot` changes `GUI.matrix`. Restoring the saved matrix keeps later
				// draws unrotated.
				Matrix4x4 matrixBackup = GUI.matrix;
				GUIUtility.RotateAroundPivot(AngToTarg, pivot);
				GUI.DrawTexture(texturepos, textureFar);
				GUI.matrix = matrixBackup;
				
			}
			else
			{
			}
		}
		
	}
}
