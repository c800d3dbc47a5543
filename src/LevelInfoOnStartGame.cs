/*
 * Shows the objective text for the selected level whenever the object is enabled, and blanks the
 * text when it is disabled. The array has 26 slots so that selectedLevel, from 1 to 25, indexes it
 * directly; slot 0 stays null. Objectives repeat in a cycle of five: levels 1, 6, 11, 16 and 21
 * are rings, 2, 7 and so on are landings, 3, 8 and so on are box drops, and 4, 9 and so on are
 * stars. The fifth level of each group varies, and 10, 15 and 20 share one target-area text.
 */
using UnityEngine;

public class LevelInfoOnStartGame : MonoBehaviour 
{

    public GUIText textField;

    string[] levelTexts = new string[26];

	void OnEnable () 
    {
        // Level 1 shows the intro text until the new-game key exists in PlayerPrefs.
        if (!PlayerPrefs.HasKey(MyGamePrefs.Is_NewGame))
        {
            levelTexts[1] = "This is Intro" + "\n" + "Level";

        }
        else
        {
            levelTexts[1] = "Pass Through All Rings" + "\n" + "In Radar";
        }
        levelTexts[6] = "Pass Through All Rings" + "\n" + "In Radar";
        levelTexts[11] = "Pass Through All Rings" + "\n" + "In Radar";
        levelTexts[16] = "Pass Through All Rings" + "\n" + "In Radar";
        levelTexts[21] = "Pass Through All Rings" + "\n" + "In Radar";

        levelTexts[2] = "Follow the Radar to Land" + "\n" + "the Flight in a Safe Area";
        levelTexts[7] = "Follow the Radar to Land" + "\n" + "the Flight in a Safe Area";
        levelTexts[12] = "Follow the Radar to Land" + "\n" + "the Flight in a Safe Area";
        levelTexts[17] = "Follow the Radar to Land" + "\n" + "the Flight in a Safe Area";
        levelTexts[22] = "Follow the Radar to Land" + "\n" + "the Flight in a Safe Area";

        levelTexts[3] = "Drop the Boxes at Specific" + "\n" + " Points";
        levelTexts[8] = "Drop the Boxes at Specific"+ "\n" +" Points";
        levelTexts[13] = "Drop the Boxes at Specific" + "\n" + " Points";
        levelTexts[18] = "Drop the Boxes at Specific" + "\n" + " Points";
        levelTexts[23] = "Drop the Boxes at Specific" + "\n" + " Points";

        levelTexts[4] = "Collect All Stars and " + "\n" + "pass through the Ring";
        levelTexts[9] = "Collect All Stars and " + "\n" + "pass through the Ring";
        levelTexts[14] = "Collect All Stars and " + "\n" + "pass through the Ring";
        levelTexts[19] = "Collect All Stars and " + "\n" + "pass through the Ring";
        levelTexts[24] = "Collect All Stars and " + "\n" + "pass through the Ring";

        levelTexts[5] = "Rescue the One who got " + "\n" + "Stuck in the Boat ";
        levelTexts[10] = "Reach Target Area Showed" + "\n" + "In Radar";
        levelTexts[15] = "Reach Target Area Showed" + "\n" + "In Radar";
        levelTexts[20] = "Reach Target Area Showed" + "\n" + "In Radar";
        levelTexts[25] = "Search and Rescue Operation " + "\n" + "for Crashed Plane";

        // The texts are rebuilt on each enable, so the level chosen most recently is the one
        // shown.
        textField.text = levelTexts[StaticVariables.selectedLevel];

    }

    void OnDisable()
    {
        textField.text = string.Empty;
    }

    void Start()
    {

    }
}
