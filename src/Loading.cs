/*
 * Runs the loading scene. A simulated progress value, fVal, counts down from 1 to 0 in 0.05-second
 * steps and is pushed to the shader's _Progress and to a percentage label. After that, Update
 * starts the asynchronous load of the static levelname.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{

    public static string levelname;
    public GUIText _loadingText;

    bool loadGame;
    float fVal = 1f;
    public Material _movementShader;
    public Text _loadingTextNEW;
    // Use this for initialization
    void Start()
    {
        // Other scenes can leave timeScale at 0, and then WaitForSeconds and Time.deltaTime would
        // both stall the countdown.
        Time.timeScale = 1;
        if (levelname == null)
        {
            // With no scene name set, the loader falls back to Menu.
            levelname = "Menu";
        }
        StopAllCoroutines();

        StartCoroutine("SetLoadingDemo");
    }
    void After()
    {
        loadGame = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (loadGame)
        {
            // The flag is cleared in the same frame, so the load starts only once.
            StartCoroutine("Check");
            loadGame = false;
        }
    }

    IEnumerator SetLoadingDemo()
    {
        while (fVal > 0)
        {
            yield return new WaitForSeconds(0.05f);
            // Each step subtracts twice the frame's deltaTime, not the 0.05 s waited. At 60 fps
            // that is about 0.033 per step, about 30 steps, roughly 1.5 seconds.
            fVal = fVal - Time.deltaTime * 2;

            if (_loadingTextNEW)
            {
                int percentageVal = Mathf.FloorToInt((1 - fVal) * 100);
                // The last step can push fVal below zero: -0.02 gives 102, which is capped to 100.
                if (percentageVal > 100) percentageVal = 100;
                _loadingTextNEW.text = "Loading " + percentageVal + "%";
            }

            _movementShader.SetFloat("_Progress", fVal);
        }
        loadGame = true;
    }

    IEnumerator SetText(string _text)
    {
        string temp = string.Empty;
        for (int i = 0; i < _text.Length; i++)
        {
            temp = temp.Insert(i, _text[i].ToString());
            _loadingText.text = temp;
            yield return new WaitForSeconds(0.2f);
        }
        // After typing out the text one character at a time, the coroutine restarts itself with
        // "..." and repeats without end.
        StartCoroutine("SetText", "...");
    }

    IEnumerator Check()
    {
        AsyncOperation async = Application.LoadLevelAsync(levelname);
        // The progress is read once, right after the load starts, not while the load runs.
        fVal = 1 - async.progress;
        Debug.Log(async.progress);
        yield return async;
   
        Debug.Log("Loading complete");
    }

    public void OnSupportClick()
    {
        // Opens the platform's mail handler with a prefilled subject.
        Application.OpenURL("mailto:feedback@game-support.example?subject=Flight%20Pilot%20Feedback&body=");
    }
}
