/*
 * Works out the stars and score for a finished level, shows them and saves progress. Start gives
 * one base star and loads the star record for each level. CallAllAnimatins adds stars, lights that
 * many of the three icons, adds the score to the total and calls SetLevelStars. The After
 * coroutine then turns on one particle object per star, 0.3 s apart.
 */
using UnityEngine;
using System.Collections;

public class LevelComplete : MonoBehaviour
{

    public GUITexture[] stars;
    public int gotStars;
    public GameObject particleCamera;
    private int[] allStars = new int[25];
    public GameObject[] particles;
    // Use this for initialization
    void Start()
    {
        gotStars = 1;
        GetAllStars();
    }
    void GetAllStars()
    {
        // Reads 25 entries. Without a stored string, every level keeps zero stars.
        if (StaticVariables.achivedStars != null)
        {
            string[] _achivedStars = StaticVariables.achivedStars.Split('_');
            for (int i = 0; i < 25; i++)
            {
                allStars[i] = int.Parse(_achivedStars[i]);
            }
        }
    }
    public void CallAllAnimatins()
    {
        // A second star comes from a nonzero star score, or from any Level4 run. A third star
        // comes from finishing without a retry.
        if (GameManager._manager.starsScore > 0 || GameManager._manager._level4 != null)
        {
            gotStars++;
        }
        if (!StaticVariables.retryused)
        {
            gotStars++;
        }
        particleCamera.SetActive(true);
        for (int i = 1; i <= 3; i++)
        {
            if (i <= gotStars)
                stars[i - 1].GetComponent<GUITexture>().enabled = true;
            else
                stars[i - 1].GetComponent<GUITexture>().enabled = false;
        }
        // Example: levelScore 400 and starsScore 200 with no retry give 400 + 200 + 200 = 800.
        // With a retry they give 600.
        int totalScore = GameManager._manager.levelScore + GameManager._manager.starsScore;
        if (!StaticVariables.retryused)
            totalScore += GameManager._manager.levelScore / 2;
        UIManager._uiManager.levelScoreVal.text = totalScore.ToString();
        StaticVariables.totalScore += totalScore;
        PlayerPrefs.SetInt("TotalScore", StaticVariables.totalScore);
        SetLevelStars();
        StartCoroutine("After");
    }
    IEnumerator After()
    {
        for (int i = 0; i < gotStars; i++)
        {
            yield return new WaitForSeconds(0.3f);
            if (particles[i] != null)
            {
                particles[i].SetActive(true);
            }
        }
        Debug.Log("GotStarsAfter" + gotStars);
        Invoke("After1", 3);
    }

    void After1()
    {
    }

    IEnumerator SetText(int number)
    {
        for (int i = 0; i < number; i++)
        {
            yield return new WaitForSeconds(0.02f);
            UIManager._uiManager.levelScoreVal.text = number.ToString();
        }
    }

    /// <summary>
    /// selectedLevel is one-based. A zero record marks a first completion, which raises the
    /// unlocked count by one up to 25. A record is replaced only by a higher star count. The total
    /// is then summed over all 25 levels, and both values are saved in the underscore format that
    /// GetAllStars reads.
    /// </summary>
    void SetLevelStars()
    {
        if (allStars[StaticVariables.selectedLevel - 1] == 0)
        {
            if (StaticVariables.unlockedLevels < 25)
            {
                StaticVariables.unlockedLevels++;
            }
            Debug.Log("UnlockedLevelsCount" + StaticVariables.unlockedLevels);
            PlayerPrefs.SetInt("UnlockedLevels", StaticVariables.unlockedLevels);
        }
        if (allStars[StaticVariables.selectedLevel - 1] < gotStars)
        {
            allStars[StaticVariables.selectedLevel - 1] = gotStars;
        }
        int totalStars = 0;
        for (int i = 0; i < 25; i++)
        {
            totalStars = totalStars + allStars[i];
        }
        StaticVariables.totalStars = totalStars;
        PlayerPrefs.SetInt("TotalStars", StaticVariables.totalStars);
        string stars = string.Empty;
        for (int i = 0; i < 25; i++)
        {
            stars = stars + allStars[i].ToString() + "_";
        }
        StaticVariables.achivedStars = stars;
        PlayerPrefs.SetString("AchivedStars", StaticVariables.achivedStars);
    }
}
