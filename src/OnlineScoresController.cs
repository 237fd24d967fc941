/*
 * Keeps one Scoreloop client alive across scenes and wraps its requests for achievements, scores
 * and user data. Start makes the first instance the static one, destroys later duplicates, and
 * builds the client from inspector settings and an optional awards asset. Each public request
 * creates a new controller, attaches logging or UI handlers, and starts it. Loaded users and
 * scores are relayed through NotificationDispatcher to listener scripts. The settings field is set
 * only by GetUserLoginAndEmail, and the user handlers use it to show status text.
 */
using UnityEngine;
using System.Collections;
using Scoreloop.CoreSocial.API;
using Scoreloop.CoreSocial.API.Model;
using System;

public class OnlineScoresController : MonoBehaviour
{
	/// <summary>
	/// Other scripts call through this field directly, so it stays null until some instance's Start
	/// has run.
	/// </summary>
	public static OnlineScoresController instance = null;

	public ScoreloopClient client;
	public int gameMinorVersion;
	public TextAsset awardAsset;
	public string slGameID = "YOUR_SCORELOOP_GAME_ID";
	public string slGameSecret = "YOUR_SCORELOOP_GAME_SECRET";
	public string slGameCurrency = "CBC";
	public string gameName = "Project Climber";
	public int gameMajorVersion = 1;
	ScoreloopSettings settings;

	void OnApplicationPause ()
	{
	}


	void Start ()
	{
		// A copy arriving with a newly loaded scene destroys itself, so the first controller and
		// its client remain in use.
		if (instance != null && instance != this) {
			Destroy (gameObject);
			return;
		} else {
			instance = this;
		}
		DontDestroyOnLoad (gameObject);
		var config = new ConfigurationBuilder ();
		// The major and minor inspector numbers form the game's System.Version.
		config.SetGame (gameName, new System.Version (gameMajorVersion, gameMinorVersion), slGameID, slGameSecret, slGameCurrency);
		if (awardAsset != null) {
			config.SetAwardsContent (awardAsset.text, null);
		}
		client = new ScoreloopClient (config);
		client.CreateSessionController ();

		// Any object found with this name is also kept across scene loads.
		GameObject newGameObject = GameObject.Find ("New Game Object");
		if (newGameObject) {
			DontDestroyOnLoad (newGameObject);
		}
// Set to 999999 here, and set again before each achievement and score submission.
client.Timeout = 999999;
	}

	static void testfun ()
	{
		Debug.Log ("works");
	}

	static void CurrentDomain_UnhandledException (object sender, UnhandledExceptionEventArgs e)
	{
		Debug.Log ("Stopped at unhandled exception: " + e.ExceptionObject.GetType ().Name);
		Exception ex = e.ExceptionObject as Exception;
		if (ex != null) {
			Debug.Log ("Message: " + ex.Message);
			Debug.Log ("Stack: " + ex.StackTrace);
		} else {
			Debug.Log ("Exception: " + e.ExceptionObject.ToString ());
		}
	}

	void RequestController_RequestCancelled (object sender, RequestControllerEventArgs<IRequestController> e)
	{
		Debug.Log ("Request cancelled" + e.Controller.Error);
	}

	void RequestController_RequestFailed (object sender, RequestControllerEventArgs<IRequestController> e)
	{
		Debug.Log ("Request failed:" + e.Controller.Error);
	}

	void UserController_RequestFailed (object sender, RequestControllerEventArgs<IRequestController> e)
	{
		// The error detail is matched by its text form. Later matches overwrite earlier ones, and
		// a value that matches none keeps the generic message.
		var userUpdateDetailsMask = (UserUpdateDetailsMask)e.Error.ErrorDetail;
		string onlineSettingsMessage = "Login/email update failed";
		if (userUpdateDetailsMask.ToString () == "NameTaken") {
			onlineSettingsMessage = "Login is already taken";
		}
		if (userUpdateDetailsMask.ToString () == "NameInvalid") {
			onlineSettingsMessage = "Login is invalid";
		}
		if (userUpdateDetailsMask.ToString () == "EmailInvalid") {
			onlineSettingsMessage = "Email is invalid";
		}
		if (userUpdateDetailsMask.ToString () == "EmailInvalid, NameInvalid") {
			onlineSettingsMessage = "Email and Login is invalid";
		}
		// settings is null until GetUserLoginAndEmail runs, so without it the message is dropped.
		if (settings) {
			settings.messageText.text = onlineSettingsMessage;
			settings.saveText.enabled = true;
		}
	}

	void UserController_UserLoaded (object sender, RequestControllerEventArgs<IUserController> e)
	{
		if (settings) {
			settings.messageText.text = string.Empty;
			settings.saveText.enabled = true;
		}
		// Posts the loaded user with an empty context string; UserSettingsBehaviour listens for
		// it.
		NotificationDispatcher<User>.Post (e.Controller.User, string.Empty);
	}

	void ScoresController_ScoresLoaded (object sender, RequestControllerEventArgs<IScoresController> e)
	{
		NotificationDispatcher<Score[]>.Post (e.Controller.Scores, string.Empty);
	}

	void ChallengesController_ChallengesLoaded (object sender, RequestControllerEventArgs<IChallengesController> e)
	{
		NotificationDispatcher<Challenge[]>.Post (e.Controller.Challenges, string.Empty);
	}

	void GamesController_GamesLoaded (object sender, RequestControllerEventArgs<IGamesController> e)
	{
		NotificationDispatcher<Game[]>.Post (e.Controller.Games, string.Empty);
	}

	public void ReportAchievement (string achievementName)
	{
client.Timeout = 999999;
		var achController = client.CreateAchievementController ();
		achController.RequestFailed += (sender, e) => {
			Debug.Log ("Achievement submission failed with error: " + e.Error);
		};
		achController.AchievementSubmitted += (sender, e) => {
			Debug.Log ("Achievement uploaded to server!");
		};
		// An exception from marking or submitting is caught and ignored. For example, a name
		// unknown to getAchievementId arrives here as an empty string and the call ends silently.
		try {
			achController.SetAchieved (achievementName);
			achController.Submit (achController.Achievement);
		} catch (Exception) {
		}
	}

	/// <summary>
	/// Save is disabled while the update runs. It is enabled again either by the success handler
	/// below or by UserController_RequestFailed.
	/// </summary>
	public void UpdateLoginAndEmail (string login, string email)
	{
		var userController = client.CreateUserController ();
		if (settings) {
			settings.messageText.text = "update in progress";
			settings.saveText.enabled = false;
		}

		userController.RequestFailed += UserController_RequestFailed;
		userController.UserUpdated += (sender, e) => {
			Debug.Log ("Brawo! User updated!");
			if (settings) {
				settings.messageText.text = "User updated";
				settings.saveText.enabled = true;
			}
		};
		userController.Update (login, email);
	}

	public void GetScores (int mode, int searchType)
	{
		var scoresController = client.CreateScoresController ();
		scoresController.ScoresLoaded += ScoresController_ScoresLoaded;
		scoresController.RequestFailed += (sender, e) => {
			Debug.Log ("Scores loading failed with error: " + e.Error);
		};
		scoresController.RequestCancelled += (sender, e) => {
			Debug.Log ("Scores loading cancelled with error: " + e.Error);
		};
		// A searchType of 0 requests the global list and 1 the nationality list. Any other value
		// starts no request, although the handlers are already attached.
		if (searchType == 0)
			scoresController.LoadScores (scoresController.GlobalSearchList, new Range (0, 50), mode);
		if (searchType == 1)
			scoresController.LoadScores (scoresController.NationalitySearchList, new Range (0, 50), mode);
	}

	public void GetUserLoginAndEmail ()
	{
		// Expects a ScoreloopSettings in the scene and caches it for the user handlers.
		settings = (ScoreloopSettings)FindObjectOfType (typeof(ScoreloopSettings));
		settings.saveText.enabled = false;
		var userController = client.CreateUserController ();
		userController.UserLoaded += UserController_UserLoaded;
		userController.RequestCancelled += RequestController_RequestCancelled;
		userController.RequestFailed += RequestController_RequestFailed;
		// CachedElseLoad uses the cached user when one exists and otherwise loads it from the
		// server.
		userController.Load (UserLoadScope.CachedElseLoad);
	}

	/// <summary>
	/// leaderboard appears only in the log line, and levelNum is passed to CreateScore as its
	/// second argument.
	/// </summary>
	public void ReportScore (int score, string leaderboard, int levelNum)
	{
client.Timeout = 999999;
		var scoreController = client.CreateScoreController ();
		scoreController.RequestFailed += (sender, e) => {
			Debug.Log ("Score submission failed with error: " + e.Error);
		};
		scoreController.ScoreSubmitted += (sender, e) => {
			Debug.Log ("Brawo! Score submitted!");
		};
		Score sc = scoreController.CreateScore (score, levelNum);
		scoreController.Submit (sc);
		Debug.Log ("Score raported to OF, score = " + score + " leaderbord = " + leaderboard);
	}

	public static void ViewDashboard ()
	{
	}

	public static void ViewLeaderboard (string id)
	{
	}
}
