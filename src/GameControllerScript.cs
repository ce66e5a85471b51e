/*
 * Drives one level through the currentState field. Start resets per-level prefs and audio, plays
 * the intro cutscene and, a second later, enables the horse cart chosen in prefs. Each LevelClear
 * variant raises a progress pref; then clearScreen shows the clear dialogue and may request an ad,
 * and Delay_fun awards stars and cash from TimeManager.presentLevelTimer before time freezes.
 * Pause and game-over show their dialogues, mute audio and freeze time after a short delay. The
 * menu handlers restore volume from the settings and start an async scene load, whose progress
 * showProgress reports through counter.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;

public class GameControllerScript : MonoBehaviour
{
	/// <summary>
	/// Ads are requested only while the AdsRemoved pref is 0.
	/// </summary>
	public AdsManager adCallerScript;

	/// <summary>
	/// currentState takes these values as dialogues open; controlSelectionFunction acts only in
	/// isObjective.
	/// </summary>
	public enum GameState
	{
		isObjective,
		isControlSelection,
		isGamePlay,
		isPause,
		isLevelClear,
		isGameOver,
		isLoading,
        isRewind,

    };

	//for buttons
	public GameObject[] Stars;
	public GameObject Star_panel;
	/// <summary>
	/// Build index after the active scene, set in Start and loaded by pauseElements action 3.
	/// </summary>
	int NextScene;

	public CinemaDirector.Cutscene Cutscene_TextGenearator;

	[Header("Timer Script")]
	//Timer Script
	public TimerScript TimeManager;
	public GameObject Mobile_Joystick;
	bool music_bg = false;
	/// <summary>
	/// Time.timeScale saved when the app is paused and put back when it resumes.
	/// </summary>
	float timeScaleBeforePause = 1.0f;
	/// <summary>
	/// Horse_Cart needs entries 0 and 1, matching SelectedHorse values 0 and 1.
	/// </summary>
	[Header("Horse_Cart")]

	public GameObject[] Horse_Cart;

	private int mins;
	private int secs;
	private int millisecs;
	private int countMilliSecond;
	private string levelTime;
	private float gameScore;


	//gameState variable
	public GameState currentState;

	//player object to control the instantiation 
	GameObject playerRef;

	[Header("Player Vehicles")]
	//instantiation variables
	public GameObject[] Car_Array;
	private bool isTrailer;

	[Header("Level Elements")]
	//spawnpoint
	public Transform instPoint;
	public Transform DestinationPoint;

	[Header("Canvas Elements")]
	public GameObject[] controls;

	//dynamic main elements
	public GameObject[] objectiveElements;
	public GameObject objectiveDialogue;
	public GameObject gameplayDialogue;
	public GameObject pauseDialogue;
	public GameObject controlDialogue;
	public GameObject levelClearDialogue;
	public GameObject gameOverDialogue;
	public GameObject loadingDialogue;

	[Header("Time and Score")]
	//gameplay texts
	public Text gameTime;
	public Text gameScoreDisplay;

	//menu dialogues texts
	public Text pauseGameTime;
	public Text levelClearTime;
	public Text gameOverTime;
	public Text pauseScore;
	public Text levelClearScore;
	public Text expPointsCurrent;
	public Text speed;

	public Text gameOverScore;

	//extra texts
	public Text xp;
	public Text moneyText;
	public GameObject winningText;

	//controls
	public GameObject nextLevelButton;
	public GameObject sameLevelButton;

	[Header("Sound/Music")]
	//Game Sounds
	public AudioSource bgMusic;
	public AudioSource ClickSource;
	public AudioClip ClickSound;
	AudioClip tempClip;

	//loading screen objects
	[Header("Loading")]
	public GameObject loadingBG;
	public Texture truck;
	public Texture blackBG;
	public Texture blueBG;
	public GameObject tutorialPanel;

	public Slider slide;

	//loading panel
	public GameObject loadingPanel;

	AsyncOperation loadingProgress;
	/// <summary>
	/// Progress value from 0 to 100, written only by showProgress.
	/// </summary>
	float counter = 0;
	bool isEndless;
	bool isTimeChallenge;
	bool isRewind;

	//Timer
	public int[] gameTimer = { 900, 950, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250, 250 };

	/// <summary>
	/// Lets Delay_fun add cash only once per instance, even if it runs again.
	/// </summary>
	public bool ifFirst_Time = true;

	/// <summary>
	/// counter climbs fast, then slower: 0.5 per frame up to 60 (120 frames), 0.05 up to 80 (400
	/// frames), then 0.01 toward 100 (2000 frames). It holds there until the load is done, then
	/// snaps to 100.
	/// </summary>
	IEnumerator showProgress()
	{
		loadingBG.SetActive(true);
		// loadingProgress must be assigned before this coroutine starts, and every caller does so.
		while (!loadingProgress.isDone)
		{
			if (counter < 60)
			{
				counter += .5f;
			}
			else if (counter < 80)
			{
				counter += .05f;
			}
			else if (counter < 100)
			{
				counter += .01f;
			}
			yield return null;
		}
		counter = 100;
	}

	/// <summary>
	/// Invoked one second after Start to hide the loading panel.
	/// </summary>
	public void startPanel()
	{
		print("startpanelon");
		loadingPanel.SetActive(false);
	}

	public void Button_Click()
	{
		ClickSource.PlayOneShot(ClickSound);
	}

	float posx = 220.0f;

	void Awake()
	{
	}

	void SetCamera()
	{
	}

	void Start()
	{
		// Zeroed each level so that clearScreen's ad block runs at most once per level.
		PlayerPrefs.SetInt("LevelClearAdCheck", 0);
        NextScene = SceneManager.GetActiveScene().buildIndex + 1;
        print("Next Scene" + NextScene);
        Cutscene_TextGenearator.Play();
        print("My Truck : " + PlayerPrefs.GetInt("SelectedVehicle") );
        PlayerPrefs.SetInt("currentExp", 0);
		Invoke("Activating_HorseCart", 1.0f);
		print("Cash value" + PlayerPrefs.GetInt("Cash"));
		if (PlayerPrefs.GetInt("intro") == 0)
		{
			PlayerPrefs.SetInt("intro", 1);
		}

		Invoke("startPanel",1);
		AudioListener.pause = false;
		// Time.timeScale and the AudioListener settings outlast scene loads, and pause, clear or
		// game-over code may have left time at 0, so both are reset here.
		Time.timeScale = 1;
		currentState = GameState.isObjective;
		// A value of 1 in either Music or Sound mutes all audio, and 0 in both gives full volume;
		// the menu handlers repeat this rule.
		if (PlayerPrefs.GetInt("Music") == 1 || PlayerPrefs.GetInt("Sound") == 1)
		{
			AudioListener.volume = 0.0f;
		}
		else
		{
			AudioListener.volume = 1.0f;
		}
	}

	/// <summary>
	/// SelectedHorse 0 shows cart 0 and hides cart 1, and 1 does the reverse; each swap happens
	/// only when the wanted cart is inactive, and other values change nothing.
	/// </summary>
	void Activating_HorseCart()
	{

		if (PlayerPrefs.GetInt("SelectedHorse") == 0)
		{
			if (!Horse_Cart[0].activeInHierarchy)
			{
				Horse_Cart[0].SetActive(true);
				Horse_Cart[1].SetActive(false);
			}
		}
		else if (PlayerPrefs.GetInt("SelectedHorse") == 1)
		{
			if (!Horse_Cart[1].activeInHierarchy)
			{
				Horse_Cart[0].SetActive(false);
				Horse_Cart[1].SetActive(true);
			}
		}
		else
		{
			print("Do nothing");
		}
	}



	/// <summary>
	/// The flag is set even when ads are removed, so any later call in this level skips the ad
	/// block.
	/// </summary>
	void clearScreen()
	{
		if (PlayerPrefs.GetInt("LevelClearAdCheck") == 0)
		{
			if (PlayerPrefs.GetInt("AdsRemoved") == 0)
			{
				adCallerScript.callLevelClearAd();
			}
			PlayerPrefs.SetInt("LevelClearAdCheck", 1);
			Debug.Log("Level clearr.....");
		}

		levelClearDialogue.SetActive(true);
		currentState = GameState.isLevelClear;

		foreach (GameObject p in objectiveElements)
		{
			p.SetActive(false);
		}
		Invoke("Delay_fun", 0.5f);

	}

	/// <summary>
	/// Awards stars and one-time cash by presentLevelTimer: 160 and up gives three stars and 3
	/// cash, 100 to 160 two stars and 2, 1 to 100 one star and 1, and below 1 nothing. The bounds
	/// overlap, so at 160 the first two blocks both run: three stars, and 3 cash because the first
	/// block clears ifFirst_Time. Example: 120 gives two stars and 2 cash.
	/// </summary>
	void Delay_fun() {

		if (TimeManager.presentLevelTimer >= 160f)
		{
			Stars[0].SetActive(true);
			Stars[1].SetActive(true);
			Stars[2].SetActive(true);
			if (ifFirst_Time)
			{
				PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + 3);
				ifFirst_Time = false;
			}
		}


		if (TimeManager.presentLevelTimer >= 100f && TimeManager.presentLevelTimer <= 160f)
		{
			Stars[0].SetActive(true);
			Stars[1].SetActive(true);
			if (ifFirst_Time)
			{
				PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + 2);
				ifFirst_Time = false;
			}
		}
		if (TimeManager.presentLevelTimer >= 1f && TimeManager.presentLevelTimer <= 100f)
		{
			Stars[0].SetActive(true);
			if (ifFirst_Time)
			{
				PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + 1);
				ifFirst_Time = false;
			}

		}
		
		// Two seconds later, SoundDelay mutes audio and freezes time while the clear dialogue
		// stays up.
		Invoke("SoundDelay", 2);
	}

	void SoundDelay() {

		AudioListener.volume = 0.0f;
		Time.timeScale = 0;
	}
	/// <summary>
	/// Each call flips music_bg. True stops bgMusic and shows child 1 of the radio-tagged object,
	/// while false plays it and shows child 0, so that object needs at least two children.
	/// </summary>
	public void PlayMusic() {

		music_bg = !music_bg;
		if (music_bg)
		{
			GameObject.FindGameObjectWithTag("radio").transform.GetChild(1).gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("radio").transform.GetChild(0).gameObject.SetActive(false);
			bgMusic.Stop();

		}
		else {
			GameObject.FindGameObjectWithTag("radio").transform.GetChild(0).gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("radio").transform.GetChild(1).gameObject.SetActive(false);
			bgMusic.Play();

		}
	}
    /// <summary>
    /// Spawns Car_Array[index] at instPoint's position and rotation and keeps it in playerRef.
    /// </summary>
    private void instPlayer(int index)
    {
        playerRef = Instantiate(Car_Array[index], instPoint.position, instPoint.rotation) as GameObject;
    }


    /// <summary>
    /// Time freezes 0.2 s later through PauseDelay, after the dialogue and mute have taken effect.
    /// </summary>
    public void pauseGame()
	{
		if (PlayerPrefs.GetInt("AdsRemoved") == 0)
		{
			adCallerScript.callPauseAd();
		}
		pauseDialogue.SetActive(true);
		currentState = GameState.isPause;
		AudioListener.volume = 0.0f;
		// Mobile_Joystick must carry an Image; only its graphic is hidden here, and resume turns
		// it back on.
		Mobile_Joystick.GetComponent<Image>().enabled = false;
		foreach (GameObject p in objectiveElements)
		{
			p.SetActive(false);
		}
		Invoke("PauseDelay", 0.2f);
	}
	void PauseDelay()
	{
		Time.timeScale = 0;
	}

	/// <summary>
	/// Time freezes a full second later, after the dialogue is up.
	/// </summary>
	public void gameOver()
	{
		if (PlayerPrefs.GetInt("AdsRemoved") == 0)
		{
			adCallerScript.callGameOverAd();
		}
		currentState = GameState.isGameOver;
		Star_panel.SetActive(false);
		Mobile_Joystick.GetComponent<Image>().enabled = false;
		foreach (GameObject p in objectiveElements)
		{
			p.SetActive(false);
		}
		AudioListener.volume = 0.0f;
		gameOverDialogue.SetActive(true);

		Invoke("GameOverDelay", 1f);
	}
	void GameOverDelay()
	{
		Time.timeScale = 0;
	}

	/// <summary>
	/// LevelLock rises to this build index plus one when it is not already above that, then is
	/// capped at 5. Example: index 3 with LevelLock 2 stores 4, and index 5 gives 6, which is
	/// capped to 5.
	/// </summary>
	public void LevelClear()
	{
		Mobile_Joystick.GetComponent<Image>().enabled = false;

		Star_panel.SetActive(false);
		if (PlayerPrefs.GetInt("LevelLock") <= Application.loadedLevel)
		{
			PlayerPrefs.SetInt("LevelLock", Application.loadedLevel + 1);
			print("LevelCleared Value" + PlayerPrefs.GetInt("LevelLock"));
		}

		if (PlayerPrefs.GetInt("LevelLock") >= 6)
		{
			PlayerPrefs.SetInt("LevelLock", 5);
		}


		currentState = GameState.isLevelClear;
		foreach (GameObject p in objectiveElements)
		{
			p.SetActive(false);
		}
		// LevelClear and the mode variants all defer clearScreen by 0.5 s.
		Invoke("clearScreen", 0.5f);

	}

	/// <summary>
	/// Stores the build index minus 5, capped at 5, only when that is more than is stored. Example:
	/// clearing index 8 stores 3.
	/// </summary>
	public void LevelClear_TwirlMode()
	{
		if (PlayerPrefs.GetInt("TwirlsMode") < Application.loadedLevel - 5)
		{
			PlayerPrefs.SetInt("TwirlsMode", Application.loadedLevel - 5);
		}

		if (PlayerPrefs.GetInt("TwirlsMode") >= 5)
		{
			PlayerPrefs.SetInt("TwirlsMode", 5);
		}

		currentState = GameState.isLevelClear;
		foreach (GameObject p in objectiveElements)
		{
			p.SetActive(false);
		}
		Invoke("clearScreen", 0.5f);

	}


	/// <summary>
	/// Uses the same scheme as the Twirl variant with an offset of 10: index 12 stores 2, and index
	/// 15 and up store 5.
	/// </summary>
	public void LevelClear_BumpyCurvesMode()
	{
		if (PlayerPrefs.GetInt("BumpyCurvesMode") < Application.loadedLevel - 10)
		{
			PlayerPrefs.SetInt("BumpyCurvesMode", Application.loadedLevel - 10);
		}

		if (PlayerPrefs.GetInt("BumpyCurvesMode") >= 5)
		{
			PlayerPrefs.SetInt("BumpyCurvesMode", 5);
		}

		currentState = GameState.isLevelClear;
		foreach (GameObject p in objectiveElements)
		{
			p.SetActive(false);
		}
		Invoke("clearScreen", 0.5f);

	}


	/// <summary>
	/// Offset 15: index 17 stores 2, and index 20 and up store 5.
	/// </summary>
	public void LevelClear_ZigZagMode()
	{
		if (PlayerPrefs.GetInt("ZigZagMode") < Application.loadedLevel - 15)
		{
			PlayerPrefs.SetInt("ZigZagMode", Application.loadedLevel - 15);
		}

		if (PlayerPrefs.GetInt("ZigZagMode") >= 5)
		{
			PlayerPrefs.SetInt("ZigZagMode", 5);
		}

		currentState = GameState.isLevelClear;
		foreach (GameObject p in objectiveElements)
		{
			p.SetActive(false);
		}
		Invoke("clearScreen", 0.5f);

	}

	/// <summary>
	/// Endless clears store no progress pref.
	/// </summary>
	public void LevelClear_EndlessMode()
	{
		currentState = GameState.isLevelClear;
		foreach (GameObject p in objectiveElements)
		{
			p.SetActive(false);
		}
		Invoke("clearScreen", 0.5f);

	}


	/// <summary>
	/// Ignored outside isObjective, so a second press does nothing.
	/// </summary>
	public void controlSelectionFunction()
	{
		if (currentState == GameState.isObjective)
		{
			currentState = GameState.isControlSelection;
			foreach (GameObject p in objectiveElements)
			{
				p.SetActive(false);
			}
			controlDialogue.SetActive(true);
		}
	}

	/// <summary>
	/// 0 loads build index 0, 1 restarts this scene, 2 resumes, and 3 loads the next build index.
	/// Volume is restored to what the settings allow first because pausing muted it.
	/// </summary>
	public void pauseElements(int action)
	{
		Button_Click();
		AudioListener.volume = (PlayerPrefs.GetInt("Music") == 1 || PlayerPrefs.GetInt("Sound") == 1) ? 0.0f : 1.0f;
		switch (action)
		{
			case 0:
				{
					currentState = GameState.isLoading;
					// Action 0 loads build index 0, while the clear and game-over menus send
					// action 0 to index 1.
					loadingProgress = Application.LoadLevelAsync(0);
					StartCoroutine(showProgress());
				}
				break;
			case 1:
				{
					loadingProgress = Application.LoadLevelAsync(Application.loadedLevel);
					StartCoroutine(showProgress());
				}
				break;
			//resume
			case 2:
				{
					// Cancels a PauseDelay still pending when resume comes within 0.2 s of
					// pausing; otherwise that call would freeze time after resuming.
					CancelInvoke("PauseDelay");
					Time.timeScale = 1;
					Mobile_Joystick.GetComponent<Image>().enabled = true;
					pauseDialogue.SetActive(false);
					foreach (GameObject p in objectiveElements)
					{
						p.SetActive(true);
					}
				}
				break;
			case 3:
				{
                    loadingProgress = SceneManager.LoadSceneAsync(NextScene);
                  
                    StartCoroutine(showProgress());
				}
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Action 0 loads index 1, 1 reloads this level, 2 loads the next index, and 3, 4 and 5 load
	/// indexes 7, 12 and 17.
	/// </summary>
	public void levelClearMenu(int action)
	{
		AudioListener.volume = (PlayerPrefs.GetInt("Music") == 1 || PlayerPrefs.GetInt("Sound") == 1) ? 0.0f : 1.0f;
		Button_Click();
		switch (action)
		{
			//MainMenu
			case 0:
				{
					currentState = GameState.isLoading;
					loadingProgress = Application.LoadLevelAsync(1);
					StartCoroutine(showProgress());
				}
				break;
			case 1:
				{
					currentState = GameState.isLoading;
					loadingProgress = Application.LoadLevelAsync(Application.loadedLevel);
					StartCoroutine(showProgress());
				}
				break;
			//Next level
			case 2:
				{
					// The next level starts loading without showProgress, so counter is not
					// advanced and currentState is left unchanged.
					loadingProgress = Application.LoadLevelAsync(Application.loadedLevel + 1);
				}
				break;
			case 3:
				{
					currentState = GameState.isLoading;
					loadingProgress = Application.LoadLevelAsync(7);
					StartCoroutine(showProgress());
				}
				break;
			case 4:
				{
					currentState = GameState.isLoading;
					loadingProgress = Application.LoadLevelAsync(12);
					StartCoroutine(showProgress());
				}
				break;
			case 5:
				{
					currentState = GameState.isLoading;
					loadingProgress = Application.LoadLevelAsync(17);
					StartCoroutine(showProgress());
				}
				break;

			default:
				break;
		}
	}

	/// <summary>
	/// Action 0 loads index 1 and action 1 reloads this level; other values do nothing.
	/// </summary>
	public void gameOverMenu(int action)
	{
		AudioListener.volume = (PlayerPrefs.GetInt("Music") == 1 || PlayerPrefs.GetInt("Sound") == 1) ? 0.0f : 1.0f;
		Button_Click();
		switch (action)
		{
			case 0:
				{
					currentState = GameState.isLoading;
					loadingProgress = Application.LoadLevelAsync(1);
					StartCoroutine(showProgress());
				}
				break;
			case 1:
				{
					currentState = GameState.isLoading;
					loadingProgress = Application.LoadLevelAsync(Application.loadedLevel);
					StartCoroutine(showProgress());
				}
				break;

			default:
				break;
		}
	}


	/// <summary>
	/// Only action 0 has an effect, opening control selection.
	/// </summary>
	public void GameplayButtons(int action)
	{
		switch (action)
		{
			//control
			case 0:
				{
					controlSelectionFunction();
				}
				break;
			case 1:
				{

				}
				break;
			case 2:
				{

				}
				break;
			case 3:
				{

				}
				break;
			case 4:
				{

				}
				break;
		}
	}

	void camVelocity()
	{
	}

	/// <summary>
	/// gameOver already sets this state and shows the dialogue, so these lines repeat it.
	/// </summary>
	public void GameOverInWater()
	{
		currentState = GameState.isGameOver;
		gameOver();
		gameOverDialogue.SetActive(true);

	}

	public void WatchAds()
	{

	}

	/// <summary>
	/// Loops bgMusic; Stop_BackgroundMusic undoes both settings.
	/// </summary>
	void Play_BackgroundMusic()
	{
		bgMusic.loop = true;
		bgMusic.Play();
	}

	void Stop_BackgroundMusic()
	{
		bgMusic.Stop();
		bgMusic.loop = false;
	}


	/// <summary>
	/// Returning to the app puts back the timeScale it left with, so a frozen menu stays frozen.
	/// </summary>
	void OnApplicationPause(bool isPause) {

		if (isPause)
		{
			timeScaleBeforePause = Time.timeScale;
			Time.timeScale = 0.0f;
		}
		else
			Time.timeScale = timeScaleBeforePause;

	}

}
