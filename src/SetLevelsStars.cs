/*
 * Shows a level button's earned stars 0.4 seconds after start. The level number is parsed from the
 * object name after its first five characters, so a name such as `level12` gives 12 and reads
 * `achivedStars[11]`. That count enables the first stars among the children `star1`–`star3` and
 * disables the rest.
 */
using UnityEngine;

public class SetLevelsStars : MonoBehaviour
{
    private GUITexture[] _stars;
    private int levelNumber;
    void Start()
    {
        Invoke("After", 0.4f);
    }

    void After()
    {
        _stars = new GUITexture[3];
        levelNumber = int.Parse(this.gameObject.name.Substring(5));
        for (int i = 1; i <= 3; i++)
        {
            _stars[i - 1] = transform.FindChild("star" + i).GetComponent<GUITexture>();
        }
        int achivedStarsTotal = LevelSelctions._instance.achivedStars[levelNumber-1];
        for (int i = 0; i < 3; i++)
        {
            if (i < achivedStarsTotal)
            {
                _stars[i].enabled = true;
            }
            else
            {
                _stars[i].enabled = false;
            }
        }
    }
}
