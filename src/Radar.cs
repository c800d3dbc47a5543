/*
 * Draws a square radar texture, `RadarSize` pixels wide and 50 pixels in from the top and right
 * edges, plus a 10×10 blip for each object tagged with any `RComp` tag. `OnGUI` looks up the
 * tagged objects on every GUI event. `drawBlip` turns each object's position relative to
 * `centerObject` into a polar offset from `mapCenter`, and it skips objects beyond `maxDist`.
 */
using System;
using UnityEngine;

public class Radar : MonoBehaviour 
{
    
		public Texture radarBG;
		public float mapScale = 0.3f;	  // for scaling target blips
		public Transform centerObject;
		public float RadarSize = 150.0f; // width in pixels of radar display

		[Serializable]
		public class RComp
		{
			 
			 
		    public Texture OnRadar;
			public string TagName;
		}

		public float maxDist = 200f;
		private Vector2 mapCenter;
		public RComp[] RadaObjects;


		public void OnGUI()
		{

		   
		    if (centerObject)
		    {
		        Rect Radarbg = new Rect((Screen.width - 50) - RadarSize, 50, RadarSize, RadarSize);

		        GUI.DrawTexture(Radarbg, radarBG);




		        // The midpoint of the radar rectangle; blips are offset from here.
		        mapCenter = new Vector2((Screen.width - 50) - RadarSize / 2, 50 + RadarSize / 2);



		        foreach (RComp R in RadaObjects)
		        {
		            GameObject[] goArray = GameObject.FindGameObjectsWithTag(R.TagName);

		            foreach (GameObject RadarObject in goArray)
		            {
		                drawBlip(RadarObject, R.OnRadar);
		            }

		        }
		    }

		}

		void drawBlip(GameObject go, Texture aTexture)
		{
			Vector3 CO = centerObject.position;
			Vector3 TO = go.transform.position;
			float cmdist,dx,dz,AngToTarg, NAngToTarg, relativeAngle,  dispX, dispY;
		
			
		
			cmdist = Vector3.Distance(CO, TO); // get distance between CenterObject CO and target TO
		
		    dx = CO.x - TO.x;       // delta x  
		    dz = CO.z - TO.z;       // delta z
		    // The bearing from the centre-minus-target deltas is shifted by 270 and by the
		    // centre's yaw, so the display turns with it. C# `%` keeps the sign, so the result
		    // stays within -360 to 360, which `Cos` and `Sin` accept.
		    AngToTarg = Mathf.Atan2(dx, dz) * Mathf.Rad2Deg - 270 - centerObject.eulerAngles.y;  
		    relativeAngle = AngToTarg % 360; 


		    // For example, distance 100 at angle 0 gives dispX 100 and dispY 0. With `mapScale`
		    // 0.3, the blip's corner lands 30 pixels right of `mapCenter`.
		    dispX = cmdist * Mathf.Cos(relativeAngle * Mathf.Deg2Rad);
		    dispY = cmdist * Mathf.Sin(relativeAngle * Mathf.Deg2Rad);

		    dispX = dispX*mapScale;
		    dispY = dispY* mapScale;

		    
		    // The offset is computed for every object, but only those within `maxDist` are drawn.
		    if (cmdist <= maxDist)
		    {

		        GUI.DrawTexture(new Rect(mapCenter.x + dispX, mapCenter.y + dispY, 10, 10), aTexture);


		    }

		}

}
