/*
 * On wake, tracks a daily-login streak in PlayerPrefs from a stored last-play date, a day count
 * and a claimed flag, and decides whether the bonus is offered this session. The first run stores
 * day 1, unclaimed. A gap of exactly one day extends the streak and resets the claim. A repeat
 * launch on the same day keeps the stored claim state. Any longer gap restarts the streak at day
 * 1.
 */
using UnityEngine;
using System;

public class DailyBonusScript : MonoBehaviour {


	// Use this for initialization
	void  Awake () {
	
		if(!PlayerPrefs.HasKey(StaticVariables._dailyBonusStrin))
		{
			StaticVariables.isDailyBonusAvaliable = true;
			PlayerPrefs.SetString(StaticVariables._dailyBonusStrin,DateTime.Today.ToString());
			PlayerPrefs.SetInt (StaticVariables._dailyBonusDaysCount,1);
			PlayerPrefs.SetInt (StaticVariables._dailyBonusClaimed,0);
		}
		else
		{
			DateTime today =DateTime.Today;
			DateTime lastPlays =DateTime.Parse(PlayerPrefs.GetString(StaticVariables._dailyBonusStrin));
			TimeSpan sinceLastPlay = today - lastPlays;
			int days = PlayerPrefs.GetInt (StaticVariables._dailyBonusDaysCount);

			if(sinceLastPlay.TotalDays == 1) //meaning playing next game day
			{
				days++;
				StaticVariables.isDailyBonusAvaliable = true;
				PlayerPrefs.SetInt (StaticVariables._dailyBonusClaimed,0);
			}
			else if(sinceLastPlay.TotalDays <= 0)  // meaning clicking on repeat same day 
			{

				if(PlayerPrefs.GetInt (StaticVariables._dailyBonusClaimed) == 0)
				{
					StaticVariables.isDailyBonusAvaliable = true;
				}
				else
				{
					StaticVariables.isDailyBonusAvaliable = false;
				}
			}
			else    // meaning next day but not straight 
			{
				PlayerPrefs.SetInt (StaticVariables._dailyBonusClaimed,0);
				days =1;
				StaticVariables.isDailyBonusAvaliable = true;
			}

			// The date and count are written in every branch, so the next launch measures its gap
			// from today. For example, a launch two days later sets days back to 1.
			PlayerPrefs.SetString(StaticVariables._dailyBonusStrin,today.ToString());
			PlayerPrefs.SetInt(StaticVariables._dailyBonusDaysCount, days);
		
		}
				
	}

}
