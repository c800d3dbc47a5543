/*
 * Runs a level. On Start it spawns the selected aircraft, activates the selected level, moves the
 * flight parent to that level's start point, starts the sounds and countdown, and sets the state
 * to playing. The static _manager, _flightState and _gameState are the state that other scripts
 * read and write. Update counts down runningGameTime and fails the level when it runs out; crashes
 * call OnLevelFail and finishing calls OnLevelWIn. Both outcomes show intro screens while the
 * new-game key is absent and the animated screens after that.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Written by the flight controller from height and speed, and set to dead by crash triggers.
/// </summary>
public enum FlightState
{
	flying,
	onGround,
	dead
}
public enum GameState
{
	gameStart,
	gamePlaying,
	gameCompleted,
	gameFailed,
	gamePaused,
	none
}
/// <summary>
/// Per-aircraft tuning that FlightControllWithPhysics copies shortly after start. FlightProperties
/// fills in airEffect on enable.
/// </summary>
[System.Serializable]
public class Flight
{

	public bool landingGear ;
	public bool breaks ;

	public GameObject airEffect ;
	public float turnSpeed = 10.0f;
	public float maxTurnLean = 50.0f;
	public float maxTilt = 50.0f;
	public float sensitivity = 10.0f;
	public float forwardForce = 1.0f;
	public float cameraDistance = 25 ;
	public float Yoffset = 11 ;
}

public class GameManager : MonoBehaviour {

	public static GameManager _manager ;
	public Flight _currentFlight ;
	public GameObject _currentFlightGameObject;

	public static FlightState _flightState;
	public static GameState _gameState;

	public float distancefromEarth ;
	public float flightSpeed;

	public GameObject[] flights ;
	public GameObject[] flightsPrefab ;
	public GameObject[] flightPositions ;

	public GameObject landingGearTrigger;
	public GameObject blastParticle;
	public GameObject smokeParticle;
	public GameObject finishCamera ;
	public GameObject flightParent ;
	public GameObject ringCollectParticle ;
	public GameObject starCollectParticle ;
	public GameObject waterEffect ;
	public GameObject boostCollectParticle ;

	int selectedFlight, selectedLevel;
	public bool startInAir ;

	public Level1 _level1 ;
	public Level2 _level2 ;
	public Level3 _level3 ;
	public Level4 _level4 ;
	public Level5 _level5;

	public int number ;
	public int number1 ;
	
	public LevelsManager _levelsManager ;
	public LevelComplete _levelComplete;
	public LevelFail _levelFail;
	public int levelScore  ;

	public TutorialManager _tutoManager ;

	public GameObject trailRendereObjs ;
	public GameObject boxesPrefab ;


	public GameObject levelInfoOnStart ;

	public GameObject starParticlePos ;
	public GameObject ringParticlePos ;
	public GameObject boostParticelPos ;
	public GameObject _soundManager ;


	public int targetDrops ;
	public int starsScore ;
	
	public int gameCompletingTime ;
	private float currentGameTime ;

	public float runningGameTime ;

	/// <summary>
	/// Only the first enabled manager becomes _manager; a second one leaves it unchanged.
	/// </summary>
	void OnEnable()
	{
		if(_manager == null)
		{
			_manager = this ;
		}
	}

	void OnDisable()
	{
		if(_manager != null)
		{
			_manager = null ;
		}
	}


	void Start()
	{
		// Without the new-game key, the level is forced to 1, so a first launch plays level 1.
		if (!PlayerPrefs.HasKey (MyGamePrefs.Is_NewGame)) {
			StaticVariables.selectedLevel = 1 ;
		}
		// A sound manager is spawned only if none is registered yet.
		if (SoundsManager._soundManager == null) {
			Instantiate(_soundManager);
		}
		levelInfoOnStart.SetActive (false);
		UIManager._uiManager.ChangeLandingGearTexture () ;
		_tutoManager = GetComponent<TutorialManager> ();
		_gameState = GameState.gamePlaying ;
		starsScore = 0 ;
		SetFlight () ;
		levelScore = StaticVariables.currentLevelScore ;
		SoundsManager._soundManager.PlaySound (SoundsManager._soundManager.playAreaSound);
		AudioSource.PlayClipAtPoint (SoundsManager._soundManager.voiceOnStart , Vector3.zero) ;
		Invoke ("AfterStart" , 0.8f) ;
		currentGameTime = Time.time ;
		// SetFlight has already made the level at least 1, and levels are 1-based, so level 3
		// reads levelCompletingTimes[2].
		gameCompletingTime = _levelsManager.levelCompletingTimes[StaticVariables.selectedLevel - 1] ;
		GUIClickEvent._events._currentPage = pageState.gamePage;
		Invoke ("LoadAd", 0.1f);
		// The per-level key is written on the first play of each level, so this log appears once
		// per level.
		if (PlayerPrefs.GetInt ("SC1LV" + StaticVariables.selectedLevel, 0) == 0) {
			PlayerPrefs.SetInt("SC1LV" + StaticVariables.selectedLevel,1);
			Debug.Log ("done tracking for SC1 level No=" + StaticVariables.selectedLevel);
		}
	}
	void LoadAd()
	{
		Debug.Log ("Load Ad");
	}
	/// <summary>
	/// Without a Level5 component, freezes time at the start. The level info panel is shown unless
	/// tutoShown is "false".
	/// </summary>
	void AfterStart()
	{
		if(_level5 == null)
		{
			if(StaticVariables.tutoShown != "false")
			{
			levelInfoOnStart.SetActive (true);
			}
			Time.timeScale = 0 ;
		}
	}
	void SetFlight ()
	{
		selectedFlight = StaticVariables.selectedFlight;
		// The level becomes a 0-based index here; the flight index is used as it is.
		selectedLevel = StaticVariables.selectedLevel - 1;


		GameObject _flight = Instantiate (flightsPrefab [selectedFlight]) as GameObject ;
		_flight.transform.parent = flights[selectedFlight].gameObject.transform ;
		_flight.transform.localPosition = Vector3.zero ;
		_flight.transform.localEulerAngles = Vector3.zero ;
		_flight.gameObject.SetActive (true);

		// Clamps a level number of 0 to the first level, for every reader of the level number.
		selectedLevel = selectedLevel < 0 ? 0 : selectedLevel ;
		StaticVariables.selectedLevel = selectedLevel + 1 ;
		_levelsManager.allLevls [selectedLevel].SetActive (true);
		
		// Reparenting and zeroing the local pose puts the aircraft at the level's start transform.
		flightParent.transform.parent = flightPositions [selectedLevel].transform;
		flightParent.transform.localPosition = Vector3.zero ;
		flightParent.transform.localEulerAngles = Vector3.zero  ;

	}
	void Update(){
		if(GameManager._gameState == GameState.gameFailed || GameManager._gameState == GameState.gameCompleted || GameManager._gameState == GameState.gameStart)
		{
			return ;
		}

		// For example, with 90 s allowed and 30 s elapsed since Start, runningGameTime is 60.
		runningGameTime = gameCompletingTime - (Time.time - currentGameTime) ;

		if(gameCompletingTime <=  Time.time - currentGameTime)
		{
			// Hiding the crash text leaves the time-up reason on the fail screen. Setting
			// gameFailed also makes later frames return early.
			_levelFail.crashed.enabled = false ;
			if(GameManager._gameState != GameState.gameFailed)
			{
				GameManager._gameState = GameState.gameFailed ;

				AudioSource.PlayClipAtPoint(SoundsManager._soundManager.failVoice , Vector3.zero);

				// AfterFail freezes time 4 s later, after the fail animations have started.
				Invoke("AfterFail" , 4f) ;

				UIManager._uiManager.levelFail.CallAllAnims();
				UIManager._uiManager.playArea.SetActive(false) ;

			}
		}
	}

	public void OnLevelWIn()
	{
		Debug.Log ("On LEVEL WIN");
		// A win that arrives after a failure is ignored.
		if(GameManager._gameState != GameState.gameFailed)
		{
			Debug.Log ("WIN NOT FAILED - ");
			GameManager._gameState = GameState.gameCompleted ;
			finishCamera.SetActive(true) ;
			AudioSource.PlayClipAtPoint(SoundsManager._soundManager.completeVoice , Vector3.zero);
		
			Invoke("AfterWin" , 2f) ;

			if(!PlayerPrefs.HasKey(MyGamePrefs.Is_NewGame))
			{
				Invoke("ShowAd" , 0.1f);
			}
		}
	}

	public void ShowAd()
	{
		Debug.Log ("LC Ad");
	}

	public void OnLevelPause()
	{
		UIManager._uiManager.levelPause.SetActive (true);
		UIManager._uiManager.playArea.SetActive (false);

		// A timeScale of 0 also makes the flight controller's Update return early.
		Time.timeScale = 0 ;
	}

	public void OnStoreClick()
	{
		UIManager._uiManager.levelPause.SetActive (false);
		UIManager._uiManager.storeParent.SetActive(true);
	}

	public void OnStoreBack()
	{
		UIManager._uiManager.levelPause.SetActive (true);
		UIManager._uiManager.storeParent.SetActive(false);
	}
	

	public void OnLevelFail()
	{
		// Ignored during gameStart. Otherwise it sets gameFailed, which stops this class's
		// countdown and the flight controller.
		if(GameManager._gameState != GameState.gameStart)
		{
			GameManager._gameState = GameState.gameFailed ;

			AudioSource.PlayClipAtPoint(SoundsManager._soundManager.failVoice , Vector3.zero);

			Invoke("AfterFail" , 4f) ;

			// The first failure on a fresh install shows the intro fail screen and writes the
			// new-game key, so later failures use the normal screen.
			if(!PlayerPrefs.HasKey(MyGamePrefs.Is_NewGame))
			{
				UIManager._uiManager.introLevelFail.SetActive(true) ;
				UIManager._uiManager.playArea.SetActive(false) ;
				PlayerPrefs.SetString(MyGamePrefs.Is_NewGame , "false") ;
			}
			else
			{
				UIManager._uiManager.levelFail.CallAllAnims();
				UIManager._uiManager.playArea.SetActive(false) ;
			}
				if(!PlayerPrefs.HasKey(MyGamePrefs.Is_NewGame))
				{
					Invoke("ShowAdLf" , 0.5f );
				}
				else
				{
					Invoke("ShowAdLf",  0.5f);
				}
		}	
	}
	void ShowAdLf()
	{
		GameConfigs.mee.ShowAd ();
		Debug.Log ("LF Ad here");

	}

	public void OnLevelFailClose()
	{
		UIManager._uiManager.levelPause.SetActive (false);
		UIManager._uiManager.playArea.SetActive (true);
		Time.timeScale = 1  ;
	}

	/// <summary>
	/// Runs 2 s after a win. It hides the finish camera and shows the intro or normal complete
	/// screen. On the first win it writes the new-game key; on later wins it shows an ad.
	/// </summary>
	void AfterWin()
	{
		
		if(!PlayerPrefs.HasKey(MyGamePrefs.Is_NewGame))
		{
			UIManager._uiManager.playArea.SetActive (false);
			UIManager._uiManager.introLevelComplete.SetActive(true) ;
		}
		else
		{
			UIManager._uiManager.levelComplete.CallAllAnims();
			UIManager._uiManager.playArea.SetActive (false);
			_levelComplete.CallAllAnimatins() ;
		}
		finishCamera.SetActive(false) ;
		GameManager._gameState = GameState.gameCompleted ;
		AudioSource.PlayClipAtPoint(SoundsManager._soundManager.levelComplete , Vector3.zero);
		if (!PlayerPrefs.HasKey(MyGamePrefs.Is_NewGame)) {
			PlayerPrefs.SetString(MyGamePrefs.Is_NewGame , "false") ;
		}
		else {
			GameConfigs.mee.ShowAd ();
			Debug.Log ("LC Ad here");
		}
	}

	void AfterFail()
	{
		Time.timeScale = 0  ; 
	}

	public void SetBox()
	{
		StartCoroutine("SetBoxes");
	}
	void AfterLevelCompAddDelay()
	{
		Debug.Log(" AD WITH DELAY -- ");
	}


	/// <summary>
	/// Drops five boxes 5 units below the current aircraft, 0.1 s apart. The position is read at
	/// each drop, so the boxes trail the moving aircraft.
	/// </summary>
	IEnumerator SetBoxes()
	{
		for(int i =0 ; i < 5 ; i++)
		{
			yield return new WaitForSeconds(0.1f) ;
			Instantiate(boxesPrefab , _currentFlightGameObject.transform.position + new Vector3(0 ,-5 ,0) , Quaternion.identity) ;
		}
	}

}
