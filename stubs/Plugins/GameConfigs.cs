// Stand-in for the ad plug-in's GameConfigs: no ad service is reached; each call logs that an ad
// would show and is counted.
using UnityEngine;

public class GameConfigs
{
    public static readonly GameConfigs mee = new GameConfigs();
    public int adsShown, moreGamesShown;

    public void ShowAd()
    {
        adsShown++;
        Debug.Log("an ad would show here");
    }

    public void ShowMoreGames()
    {
        moreGamesShown++;
        Debug.Log("the more-games page would show here");
    }
}
