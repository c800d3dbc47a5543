using UnityEngine;

/// <summary>
/// The first game's tutorial: its steps show one at a time while the tutorial has not been shown,
/// and TutoOk goes to the next. After the last step time runs again and the tutorial is recorded as
/// shown.
/// </summary>
public class TutorialManager : MonoBehaviour
{
	public GameObject tutoPanel;
	public GUIText tutoText;
	public string[] steps;
	public string landingStep;
	int currentStep;
	bool landingShown;

	void Start()
	{
		tutoPanel.SetActive(false);
		if (StaticVariables.tutoShown == "false")
		{
			ShowStep();
		}
	}

	void ShowStep()
	{
		tutoPanel.SetActive(true);
		tutoText.text = steps[currentStep];
	}

	public void NextTuto()
	{
		if (landingShown)
		{
			landingShown = false;
			tutoPanel.SetActive(false);
			Time.timeScale = 1;
			return;
		}
		currentStep++;
		if (currentStep < steps.Length)
		{
			ShowStep();
			return;
		}
		tutoPanel.SetActive(false);
		Time.timeScale = 1;
		StaticVariables.tutoShown = "true";
		PlayerPrefs.SetString("TutorialShown", "true");
	}

	/// <summary>
	/// Shows the landing step and pauses until TutoOk.
	/// </summary>
	public void TutoForSecondLevel()
	{
		landingShown = true;
		tutoPanel.SetActive(true);
		tutoText.text = landingStep;
		Time.timeScale = 0;
	}
}
