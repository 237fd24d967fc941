/*
 * Game-wide settings live in statics, while each scene's instance drives the loading overlay,
 * pausing and scene changes. Start loads the sound, music and vibrate flags from PlayerPrefs, and
 * the static PlaySound, PlayMusic and VibrateDevice check those flags. Update follows device
 * orientation, handles the Escape key and sets Time.timeScale from pause and tutorial state. Every
 * load method sets isLoading before calling Application.LoadLevel, so Update keeps the overlay
 * visible.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlBasics : MonoBehaviour {
	
	public static string aobWebsite = "";

	public static string rateAndroidAddress = "";
	public static string moreGamesAndroid = "";
	public static string fullVersionAndroidAddress = "";

	public static List<string> unlockedEpisodes = new List<string>();

	public static bool isDemoVersion = false;
	public static string demoVersionLastLevel = "levelname";

	public static bool isDevelopement = false;

	public static int gameplayMode = GameplayMode.NormalPlay;

	public bool isTutorialShown;
	public static string episodeName = string.Empty;

	public static float tempPos = 0f;

	/// <summary>
	/// 1 means on; PlaySound, PlayMusic and VibrateDevice act only when their flag is 1.
	/// </summary>
	public static int soundOnOff = 0;
	public static int musicOnOff = 0;
	public static int vibrateOnOff = 0;
	
	public int gameState;

	public bool isPaused;

	public bool isLoading;
	public GUIText loadingText;
	public GUITexture loadingBg;

	public bool isMiddleFinished;

	float lastRealtimeSinceStartup;

	/// <summary>
	/// Counts real seconds between Update calls, clamped at 60, so it keeps advancing while
	/// Time.timeScale is 0.
	/// </summary>
	public static float fixedCounter = 60;

	public static bool touchingScreen = false;

	public static float orientationSwitch = 1;

	public static int currentLevelNumber = 0;

	public static ScreenOrientation screenOrientationGlobal = ScreenOrientation.LandscapeLeft;

	public AudioClip audioClick;

	public static void VibrateDevice()
	{
		if(vibrateOnOff == 1)
		{
			Handheld.Vibrate();
		}
	}

	public static void PlaySound(AudioClip audioClip)
	{
		if(soundOnOff == 1)
		{
			AudioSource.PlayClipAtPoint(audioClip,Camera.mainCamera.transform.position);
		}
	}

	public static void PlayMusic(AudioClip audioClip)
	{
		if(musicOnOff == 1)
		{
			AudioSource.PlayClipAtPoint(audioClip,Camera.mainCamera.transform.position);
		}
	}

	void Start () {
	
		// GetString returns an empty string for a missing key, so a first run seeds LastEpisode
		// with "0".
		if(PlayerPrefs.GetString("LastEpisode") == string.Empty)
		{
			PlayerPrefs.SetString("LastEpisode","0");
		}

		Screen.orientation = screenOrientationGlobal;

		soundOnOff = PlayerPrefs.GetInt("Sound_on_off");

		// GetInt returns 0 for a missing key, so a stored 0 is rewritten as 1 and the flag starts
		// on.
		if(soundOnOff == 0)
		{
			PlayerPrefs.SetInt("Sound_on_off",1);
			soundOnOff = 1;
		}

		musicOnOff = PlayerPrefs.GetInt("Music_on_off");
		
		if(musicOnOff == 0)
		{
			PlayerPrefs.SetInt("Music_on_off",1);
			musicOnOff = 1;
		}
		
		vibrateOnOff = PlayerPrefs.GetInt("Vibrate_on_off");
		
		if(vibrateOnOff == 0)
		{
			PlayerPrefs.SetInt("Vibrate_on_off",1);
			vibrateOnOff = 1;
		}

		touchingScreen = false;

	}

	void Update () {

		// An unknown orientation reapplies the last stored landscape side; other orientations,
		// such as portrait or face up, change nothing.
		if(Input.deviceOrientation == DeviceOrientation.Unknown)
		{
			Screen.orientation = screenOrientationGlobal;
		}

		if(Input.deviceOrientation == DeviceOrientation.LandscapeRight)
		{
			screenOrientationGlobal = ScreenOrientation.LandscapeRight;
			Screen.orientation = ScreenOrientation.LandscapeRight;
		}

		if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft)
		{
			screenOrientationGlobal = ScreenOrientation.LandscapeLeft;
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}
	
		// lastRealtimeSinceStartup starts at 0, so the first frame adds the whole time since
		// startup, and the clamp below caps that at 60.
		fixedCounter += Time.realtimeSinceStartup - lastRealtimeSinceStartup;
		lastRealtimeSinceStartup = Time.realtimeSinceStartup;

		if(fixedCounter > 60)
		{
			fixedCounter = 60;
		}

		// Overlay visibility follows isLoading on every frame.
		if(isLoading)
		{
			loadingText.enabled = true;
			loadingBg.enabled = true;
		}
		else
		{
			loadingText.enabled = false;
			loadingBg.enabled = false;
		}

		if(Input.GetKeyDown(KeyCode.Escape))
		{

				// Main menu and level selection quit the app, and achievements, scores and
				// scoreloop go back to level selection. In any other scene, the first press
				// pauses, and a second press while paused loads level selection.
				if(Application.loadedLevelName == "mainmenu")
				{

					Application.Quit();

				}

				else if(Application.loadedLevelName == "levelselection")
				{

					Application.Quit();

				}

				else if(Application.loadedLevelName == "achievements")
				{
					LoadLevel("levelselection");

				}

				else if(Application.loadedLevelName == "scores")
				{
					LoadLevel("levelselection");

				}

				 else if(Application.loadedLevelName == "scoreloop")
				{
					LoadLevel("levelselection");

				}

				else
				{

					if(!isPaused)
					{
						isPaused = true;
					}

					else
					{
						LoadLevel("levelselection");
					}
				}
		}

		// Pausing freezes time only while gameState is Playing.
		if(isPaused && gameState == GameState.Playing)
		{
			Time.timeScale = 0;
		}

		else if(isTutorialShown)
		{
			Time.timeScale = 0;
		}

		else
		{

			if(fixedCounter < 0.15f)
			{
				Time.timeScale = 1f;
			}
			else
			{
				Time.timeScale = 1f;
			}
		}

		// Only Start clears this, so it stays true for the rest of the scene after the first
		// press.
		if(Input.GetMouseButtonDown(0))
		{
			touchingScreen = true;
		}

	}

	public void LoadLevel(string nextLevelName)
	{
		loadingText.enabled = true;
		loadingBg.enabled = true;
		isLoading = true;
		Application.LoadLevel(nextLevelName);
	}

	public void NextLevel()
	{
		loadingText.enabled = true;
		loadingBg.enabled = true;


		isLoading = true;


		// A null result loads credits. A level flagged loadLevelSelection goes back to level
		// selection instead of its file, as does a level in a demo build that is neither bought
		// nor in the demo.
		LevelClass lc = LevelsController.GetNextLevelObject(Application.loadedLevelName);
		if(lc != null)
		{
			if(lc.loadLevelSelection)
			{
				Application.LoadLevel("levelselection");
			}

			else if(isDemoVersion && lc != null && !lc.isBought && !lc.inDemo)
			{
				Application.LoadLevel("levelselection");
			}
			
			else
			{
				Application.LoadLevel(lc.fileName);
			}
		}

		else
		{
			Application.LoadLevel("credits");
		}


	}

	public void RestartLevel()
	{
		loadingText.enabled = true;
		loadingBg.enabled = true;
		isLoading = true;
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Unlike the other loaders, this and LoadLevelEditor enable only loadingText directly, not
	/// loadingBg.
	/// </summary>
	public void LoadMenuLevel()
	{
		loadingText.enabled = true;
		isLoading = true;
		Application.LoadLevel("mainmenu");
	}

	public void LoadLevelEditor()
	{
		loadingText.enabled = true;
		isLoading = true;
		Application.LoadLevel("level_editor");
	}

	public void LoadCreditsLevel()
	{
		loadingText.enabled = true;
		loadingBg.enabled = true;
		isLoading = true;
		Application.LoadLevel("credits");
	}
	
	public void LoadLevelSelect()
	{
		loadingText.enabled = true;
		loadingBg.enabled = true;
		isLoading = true;
		Application.LoadLevel("levelselection");
	}

	public void Resume()
	{
		isPaused = false;
	}

	public void SaveLevelScore(int score)
	{
		
		// The key holds the scene name, and a missing key reads as 0. For example, with 120
		// stored, a score of 100 leaves it unchanged, while 150 replaces it.
		int prevScore = PlayerPrefs.GetInt("LevelScore "+Application.loadedLevelName);

		if(prevScore<score)
		{	
			PlayerPrefs.SetInt("LevelScore "+Application.loadedLevelName,score);
		}
	}
}
