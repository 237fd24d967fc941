using System.Reflection;
using UnityEngine;
using Xunit;

public class GameHudTests : Level
{
	readonly GameHud hud;

	public GameHudTests ()
	{
		ControlBasics.episodeName = "0";
		// ready: false skips the 160 get-ready frames, so the get-ready text can be checked from
		// its start.
		Spawn (ready: false);
		hud = (GameHud)GameObject.FindWithTag ("GameGui").GetComponent (typeof(GameHud));
		// Each matching field gets an object named after it, all at one point. The Texture names
		// are how the lives test tells which texture the HUD shows, such as life3.
		foreach (FieldInfo f in typeof(GameHud).GetFields ()) {
			if (f.FieldType == typeof(GUITexture))
				f.SetValue (hud, Button (f.Name, 0.2f, 0.95f));
			else if (f.FieldType == typeof(GUIText))
				f.SetValue (hud, Label (f.Name, 0.2f, 0.95f));
			else if (f.FieldType == typeof(Texture))
				f.SetValue (hud, new Texture { name = f.Name });
		}
		// Only the tapped controls are moved off the shared point: pause at the top right, resume,
		// reload and exit in a row at mid height, and the settings images together at the bottom
		// left.
		hud.pausedButtonImage.transform.position = new Vector3 (0.95f, 0.95f, 0);
		hud.buttonResume.transform.position = new Vector3 (0.3f, 0.5f, 0);
		hud.buttonReload.transform.position = new Vector3 (0.5f, 0.5f, 0);
		hud.buttonExit.transform.position = new Vector3 (0.7f, 0.5f, 0);
		foreach (GUITexture image in new[] { hud.gearOnImage, hud.gearOffImage, hud.soundOnImage, hud.soundOffImage, hud.musicOnImage, hud.musicOffImage, hud.vibOnImage, hud.vibOffImage })
			image.transform.position = new Vector3 (0.07f, 0.07f, 0);
		hud.getReadyText.transform.position = Vector3.zero;
		for (int i = 0; i < 17; i++)
			hud.coordsLocksList.Add (new Vector3 (0.1f + i * 0.05f, 0.8f, 0));
		hud.endLevelParticlePrefab = Effect ("gold particle");
		hud.endLevelParticleIcePrefab = Effect ("ice particle");
		// The Level constructor adds the HUD disabled, so it is enabled here after all its fields
		// are filled.
		hud.enabled = true;
		Engine.Frame ();
	}

	[Fact]
	public void GetReadyThenGo ()
	{
		Assert.Equal ("Level 1 Get ready", hud.getReadyText.text);
		Engine.Frames (160);
		Assert.Equal ("GO!", hud.getReadyText.text);
		Assert.Equal (0.5f, hud.getReadyText.transform.position.x, 3);
		Engine.Frames (130);
		Assert.False (hud.getReadyText.enabled);
	}

	[Fact]
	public void ThePauseButtonPausesAndResumeRestartAndExitDoWhatTheySay ()
	{
		// An application pause sets isPaused and the HUD's resume button clears it. Pausing from
		// the HUD also sets timeScale to 0, which resume puts back to 1.
		Engine.PauseApplication (false);
		Engine.Frame ();
		Assert.False (control.isPaused);
		Engine.PauseApplication (true);
		Engine.Frame ();
		Assert.True (control.isPaused);
		Tap (hud.buttonResume);
		Assert.False (control.isPaused);
		Tap (hud.pausedButtonImage);
		Assert.True (control.isPaused);
		Assert.Equal (0, Time.timeScale);
		Assert.True (hud.buttonResume.enabled && hud.buttonReload.enabled && hud.buttonExit.enabled);
		Tap (hud.buttonResume);
		Assert.False (control.isPaused);
		Assert.Equal (1, Time.timeScale);
		Tap (hud.pausedButtonImage);
		Tap (hud.buttonReload);
		Assert.Equal ("level1", Application.loadedLevelName);
		// Reloading the level destroys the HUD, and a destroyed Unity object converts to false.
		Assert.False (hud);
	}

	[Fact]
	public void ExitLeavesForLevelSelectionAndTheSettingsSwitchWhilePaused ()
	{
		Tap (hud.pausedButtonImage);
		// The gear opens the settings, and 60 frames later the music image has slid to y 0.3617,
		// where the tap finds it. Each switch then stores 2 under its key.
		Tap (hud.gearOffImage);
		Engine.Frames (60);
		Assert.Equal (0.3617151f, hud.musicOnImage.transform.position.y, 4);
		Tap (hud.musicOnImage);
		Assert.Equal (2, PlayerPrefs.GetInt ("Music_on_off"));
		Tap (hud.vibOnImage);
		Assert.Equal (2, PlayerPrefs.GetInt ("Vibrate_on_off"));
		Tap (hud.buttonExit);
		Assert.Equal ("levelselection", Application.loadedLevelName);
	}

	[Fact]
	public void TheLivesImageFollowsLivesAndAnAchievementShowsItsBanner ()
	{
		Engine.Frames (100);
		Assert.Equal ("life3", hud.lifesImages.texture.name);
		stats.lives = 1;
		Engine.Frames (100);
		Assert.Equal ("life1", hud.lifesImages.texture.name);
		Assert.False (hud.achievementText.enabled);
		AchievementsController.Earn ("The beginning");
		Engine.Frame ();
		Assert.True (hud.achievementText.enabled);
		Assert.Equal ("The beginning", hud.achievementText.text);
		Engine.Frames (300);
		Assert.False (hud.achievementText.enabled);
	}

	[Fact]
	public void TheResultsCountUpShowTheStarsAndResumeGoesToTheNextLevel ()
	{
		// 1200 is above level1's gold score of 1050, so the gold star and gold particle show.
		// After one frame the score is still counting up, and it reads 1200 pts by 150 frames.
		stats.finalPoints = 1200;
		control.gameState = GameState.ScreenResults;
		Engine.Frame ();
		Assert.True (hud.finalScoreText.enabled);
		Assert.NotEqual ("1200 pts", hud.finalScoreText.text);
		Engine.Frames (150);
		Assert.Equal ("1200 pts", hud.finalScoreText.text);
		Assert.True (hud.goldStarImage.enabled);
		Assert.Equal (1, Count ("gold particle"));
		Tap (hud.buttonResume);
		Assert.Equal ("level2", Application.loadedLevelName);
	}

	[Fact]
	public void BelowTheGoldScoreTheResultsShowALesserStar ()
	{
		// 900 is below the gold score of 1050, so the middle star and the ice particle show
		// instead.
		stats.finalPoints = 900;
		control.gameState = GameState.ScreenResults;
		Engine.Frames (100);
		Assert.True (hud.middleStarImage.enabled);
		Assert.False (hud.goldStarImage.enabled);
		Assert.Equal (1, Count ("ice particle"));
	}

	[Fact]
	public void GameOverShowsItsPanel ()
	{
		control.gameState = GameState.GameOver;
		Engine.Frame ();
		Assert.False (hud.endBgImage.enabled);
		Engine.Frames (100);
		Assert.Equal ("game over", hud.finalScoreText.text);
		Assert.True (hud.endBgImage.enabled && hud.emptyStarImage.enabled);
		Tap (hud.buttonExit);
		Assert.Equal ("levelselection", Application.loadedLevelName);
	}
}

public class LevelFinishTests : Level
{
	/// <summary>
	/// Places a 1 by 2 trigger at x 3 with a model turned 90 degrees about y.
	/// </summary>
	LevelFinish Exit (bool middle)
	{
		GameObject go = Trigger ("exit", 3, 0, 1, 2);
		MeshAnimation model = Model (go);
		model.transform.eulerAngles = new Vector3 (0, 90, 0);
		LevelFinish exit = go.AddComponent<LevelFinish> ();
		exit.fireworks = Effect ("fireworks");
		exit.bubble = new GameObject ("bubble");
		exit.middleFinish = middle;
		return exit;
	}

	[Fact]
	public void TouchingTheExitEndsTheLevelScoresItAndSavesIt ()
	{
		// Levels 2 to 10 are stored at their gold scores, so finishing level1 at gold makes ten
		// and earns the 10 gold scores achievement.
		for (int level = 2; level <= 10; level++)
			PlayerPrefs.SetInt ("LevelDone level" + level, LevelsController.GetLevelGoldScore ("level" + level));
		Spawn ();
		LevelFinish exit = Exit (false);
		stats.points = 500;
		Engine.SetAxis ("Horizontal", 1);
		Engine.Frames (80);
		Assert.Equal (2, control.gameState);
		// The expected 1400 is 500 points plus 3 × 300, which exceeds level1's gold score of 1050.
		Assert.Equal (500 + 3 * 300, stats.finalPoints);
		Assert.Equal (1400, PlayerPrefs.GetInt ("LevelDone level1"));
		Assert.NotEqual (string.Empty, PlayerPrefs.GetString ("Achievement 10 gold scores"));
		Assert.Equal ("unlocked", PlayerPrefs.GetString ("Level 0 level2"));
		Assert.NotEqual (string.Empty, PlayerPrefs.GetString ("Achievement The beginning"));
		Engine.Frames (150);
		Assert.True (Count ("fireworks") > 0);
		Assert.Equal ("slowwalk", exit.GetComponentInChildren<Animation> ().current);
		Assert.True (exit.transform.position.z > 0);
	}

	[Fact]
	public void TheModeMultipliesThePoints ()
	{
		// With lives at 0, the same 101 points end as 202 under mode 10 in episode 1 and as 151
		// under mode 1 in episode 0.
		ControlBasics.gameplayMode = 10;
		ControlBasics.episodeName = "1";
		Spawn ();
		Exit (false);
		stats.points = 101;
		stats.lives = 0;
		player.transform.position = new Vector3 (3, 0.01f, 0);
		Engine.Frames (2);
		Assert.Equal (202, stats.finalPoints);
		Assert.NotEqual (string.Empty, PlayerPrefs.GetString ("Achievement Hello Tundra"));

		// After Reset the scene is rebuilt by hand without the achievements controller, and the
		// player spawns on the exit at x 3.
		Engine.Reset ();
		ControlBasics.gameplayMode = 1;
		ControlBasics.episodeName = "0";
		Engine.LoadScene ("level1");
		GameControl ();
		MainCamera ();
		Online ();
		new GameObject ("hud") { tag = "GameGui" }.AddComponent<GameHud> ().enabled = false;
		Block ("ground", 0, -1, 40, 1);
		Spawn (x: 3);
		Exit (false);
		stats.points = 101;
		stats.lives = 0;
		Engine.Frames (2);
		Assert.Equal (151, stats.finalPoints);
	}

	[Fact]
	public void TheMiddleExitShowsItsBubble ()
	{
		Spawn (x: 3);
		LevelFinish exit = Exit (true);
		Engine.Frame ();
		// The middle exit sets isMiddleFinished and grows its bubble from zero scale to full
		// within 60 frames.
		Assert.Equal (Vector3.zero, exit.bubble.transform.localScale);
		Assert.True (control.isMiddleFinished);
		Engine.Frames (60);
		Assert.Equal (Vector3.one, exit.bubble.transform.localScale);
	}
}
