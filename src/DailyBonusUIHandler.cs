/*
 * Draws the daily bonus panel from the stored streak. Every tick and today marker is hidden first.
 * The day count, capped at 6, then becomes a zero-based index that lights today's marker, ticks
 * the earlier days and picks the bottom texture. The claim button is enabled only while the bonus
 * is unclaimed.
 */
using UnityEngine;

public class DailyBonusUIHandler : MonoBehaviour {

	public GUITexture[] _tickMarkImg;
	public GUITexture[] _todayImg;
	public Texture[] _displayDown;
	public GUITexture targetDownImage;
	public GUITexture claimBtn;

	// Use this for initialization
	void Start () 
	{
		setDataBasedOnSelected ();
	}

	void setDataBasedOnSelected()
	{

		for(int i =0 ; i < _tickMarkImg.Length ; i++)
		{
			_tickMarkImg[i].enabled = false;
		}
		for(int i =0 ; i < _todayImg.Length ; i++)
		{
			_todayImg[i].enabled = false;
		}

		int currentDay = PlayerPrefs.GetInt (StaticVariables._dailyBonusDaysCount);

		// For example, a stored count of 9 is capped to 6, which gives index 5, so ticks 0 to 4
		// and today marker 5 show.
		if(currentDay > 6)
		{
			currentDay = 6;
		}
		currentDay -- ;

		_todayImg[currentDay].enabled = true;

		if(currentDay != 0)
		{
			for(int i =0 ; i < currentDay ; i++)
			{
				_tickMarkImg[i].enabled = true;
			}
		}
		else 
		{
			// The first day has no earlier ticks, so a claimed first day shows its own tick in
			// place of the today marker.
			if(PlayerPrefs.GetInt (StaticVariables._dailyBonusClaimed) == 1)
			{
				_tickMarkImg[0].enabled = true;
				_todayImg[0].enabled = false;
			
			}
		}

		targetDownImage.texture = _displayDown[currentDay];

		if (PlayerPrefs.GetInt (StaticVariables._dailyBonusClaimed) == 1) 
		{
			claimBtn.enabled = false ;
		}
		else 
		{
			claimBtn.enabled = true ;
		}

	}
}
