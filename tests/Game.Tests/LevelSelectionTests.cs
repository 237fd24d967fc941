/*
 * Drives the settings and level-selection menus: each test builds or loads a scene of GUI
 * textures, taps them, advances Engine frames, and then checks stored PlayerPrefs values, loaded
 * scene names, opened URLs and on-screen positions. SocialSettingsTests wires every image field of
 * one SocialSettings component in its constructor and runs a frame before any test taps.
 * LevelSelectionTests reopens the levelselection scene through Load, which keeps the newly built
 * LevelSelection in a field. Progress such as unlocks and scores is read when the scene loads, so
 * a test must set those PlayerPrefs before calling Load, as NextAndPreviousChangeTheCaveAndStoreIt
 * shows by loading twice.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class SocialSettingsTests : World
{
	readonly SocialSettings social;

	public SocialSettingsTests ()
	{
		GameControl ();
		MainCamera ();
		// The settings images all start stacked at the bottom-left point (0.07, 0.07) and the
		// social images at the bottom-right (0.93, 0.07); they only spread out once the gear or
		// the arrow slides their column.
		social = new GameObject ("social").AddComponent<SocialSettings> ();
		social.gearOnImage = Button ("gearOn", 0.07f, 0.07f);
		social.gearOffImage = Button ("gearOff", 0.07f, 0.07f);
		social.soundOnImage = Button ("soundOn", 0.07f, 0.07f);
		social.soundOffImage = Button ("soundOff", 0.07f, 0.07f);
		social.musicOnImage = Button ("musicOn", 0.07f, 0.07f);
		social.musicOffImage = Button ("musicOff", 0.07f, 0.07f);
		social.vibOnImage = Button ("vibOn", 0.07f, 0.07f);
		social.vibOffImage = Button ("vibOff", 0.07f, 0.07f);
		social.infoImage = Button ("info", 0.07f, 0.07f);
		social.arrowOnImage = Button ("arrowOn", 0.93f, 0.07f);
		social.arrowOffImage = Button ("arrowOff", 0.93f, 0.07f);
		social.twitterImage = Button ("twitter", 0.93f, 0.07f);
		social.facebookImage = Button ("facebook", 0.93f, 0.07f);
		// One frame lets the component run once before any test taps.
		Engine.Frame ();
	}

	[Fact]
	public void GearSlidesTheSettingsColumnAndItsSwitchesStoreSettings ()
	{
		Tap (social.gearOffImage);
		// 100 frames let the slide finish, so the heights below are rest positions; the info image
		// rests 0.15 above the vibration image (0.6617 − 0.5117).
		Engine.Frames (100);
		Assert.Equal (0.6617151f, social.infoImage.transform.position.y, 4);
		Assert.Equal (0.5117151f, social.vibOnImage.transform.position.y, 4);
		Tap (social.vibOnImage);
		// Tapping the "on" image switches vibration off, stored as 2, and must not vibrate;
		// tapping "off" stores 1 and vibrates once.
		Assert.Equal (2, PlayerPrefs.GetInt ("Vibrate_on_off"));
		Assert.Equal (0, Engine.vibrations);
		Tap (social.vibOffImage);
		Assert.Equal (1, PlayerPrefs.GetInt ("Vibrate_on_off"));
		Assert.Equal (1, Engine.vibrations);
		// Sound and music use the same encoding, so tapping their "on" images stores 2.
		Tap (social.soundOnImage);
		Assert.Equal (2, PlayerPrefs.GetInt ("Sound_on_off"));
		Tap (social.musicOnImage);
		Assert.Equal (2, PlayerPrefs.GetInt ("Music_on_off"));
		Tap (social.infoImage);
		Assert.Equal ("credits", Application.loadedLevelName);
	}

	[Fact]
	public void ArrowSlidesTheSocialColumnAndItsLinksOpen ()
	{
		Tap (social.arrowOffImage);
		// 60 frames let the social column finish sliding up.
		Engine.Frames (60);
		Assert.Equal (0.3617151f, social.facebookImage.transform.position.y, 4);
		Tap (social.twitterImage);
		Tap (social.facebookImage);
		// The tapped links are recorded in tap order, one each.
		Assert.Equal (new[] { "https://twitter.com/examplestudio", "http://www.facebook.com/examplestudio/" }, Engine.openedUrls);
		// A second arrow tap slides the column back down to its starting height of 0.07.
		Tap (social.arrowOnImage);
		Engine.Frames (60);
		Assert.Equal (0.07f, social.twitterImage.transform.position.y, 4);
	}
}

public class LevelSelectionTests : World
{
	/// <summary>
	/// Assigned inside the builder that Load passes to Open, so after each Load it refers to the
	/// newest scene's component.
	/// </summary>
	LevelSelection selection;

	LevelSelection Load ()
	{
		Open ("levelselection", () => selection = Scenes.LevelSelection (false));
		return selection;
	}

	[Fact]
	public void AnOpenerOffersTheThreeDifficultiesWhichStoreTheModeAndLoadIt ()
	{
		// A score of 1100 on level1 is enough for three stars, as asserted after the row tap.
		PlayerPrefs.SetInt ("LevelDone level1", 1100);
		Load ();
		Assert.Equal ("Cave 1 - easy", selection.episodeNameText.text);
		Assert.Equal (17, selection.levels.Count);
		// Row 0 is level1; selecting a row fills in the name, score and stars and enables the
		// buttons that row offers.
		TapRow (selection, 0);
		Assert.Equal ("Level 1", selection.selectedLevelName.text);
		Assert.Equal ("1100 pts", selection.selectedLevelScore.text);
		Assert.True (selection.stars3.enabled);
		Assert.True (selection.buttonCasual.enabled && selection.buttonMedium.enabled && selection.buttonHard.enabled);
		// The hard button stores mode 10 in both PlayerPrefs and the static
		// ControlBasics.gameplayMode, then loads the level.
		Tap (selection.buttonHard);
		Assert.Equal (10, PlayerPrefs.GetInt ("gameplayMode"));
		Assert.Equal (10, ControlBasics.gameplayMode);
		Assert.Equal ("level1", Application.loadedLevelName);
	}

	[Fact]
	public void ADoneLevelOffersReplayAnUnlockedOnePlayAndALockedOneSaysLocked ()
	{
		// Unlock keys hold the episode index and file name, while done-score keys hold only the
		// file name.
		PlayerPrefs.SetString ("Level 0 level2", "unlocked");
		PlayerPrefs.SetInt ("LevelDone level2", 900);
		PlayerPrefs.SetString ("Level 0 level9", "unlocked");
		Load ();
		// Row 1 is level2, which has a score, so it offers replay but not play.
		TapRow (selection, 1);
		Assert.True (selection.buttonReplay.enabled);
		Assert.False (selection.buttonPlay.enabled);
		Assert.True (selection.stars2.enabled);
		// Row 3 (level4) has no unlock key, so neither play nor replay is offered.
		TapRow (selection, 3);
		Assert.Equal ("Locked", selection.selectedLevelScore.text);
		Assert.False (selection.buttonPlay.enabled || selection.buttonReplay.enabled);
		// Row 8 (level9) is unlocked but has no score, so play is offered and no stars are shown.
		TapRow (selection, 8);
		Assert.True (selection.buttonPlay.enabled);
		Assert.False (selection.stars1.enabled || selection.stars2.enabled || selection.stars3.enabled);
		Tap (selection.buttonPlay);
		Assert.Equal ("level9", Application.loadedLevelName);
		// The tapped row index, 8, is saved as the menu position for episode 0.
		Assert.Equal (8f, PlayerPrefs.GetFloat ("MenuPos 0"));
	}

	[Fact]
	public void NextAndPreviousChangeTheCaveAndStoreIt ()
	{
		Load ();
		// No level of episode 1 is unlocked yet, so next stays disabled until level18 is unlocked
		// and the scene is reloaded.
		Assert.False (selection.buttonNextEpisode.enabled);
		PlayerPrefs.SetString ("Level 1 level18", "unlocked");
		Load ();
		Assert.True (selection.buttonNextEpisode.enabled);
		Assert.False (selection.buttonPrevEpisode.enabled);
		Tap (selection.buttonNextEpisode);
		Assert.Equal ("1", PlayerPrefs.GetString ("LastEpisode"));
		Assert.Equal ("Cave 2 - easy", selection.episodeNameText.text);
		Assert.Equal ("level18", selection.levels [0].fileName);
		// 40 frames let the background slide finish at the screen centre, x 0.5.
		Engine.Frames (40);
		Assert.Equal (0.5f, selection.background.transform.position.x, 4);
		Assert.True (selection.buttonPrevEpisode.enabled);
		Tap (selection.buttonPrevEpisode);
		// Going back stores episode "0" both in PlayerPrefs and in ControlBasics.episodeName.
		Assert.Equal ("0", PlayerPrefs.GetString ("LastEpisode"));
		Assert.Equal ("0", ControlBasics.episodeName);
	}

	[Fact]
	public void PopUpMenusOpenAndTheirButtonsDoWhatTheySay ()
	{
		Load ();
		LevelSelectionButtons menu = selection.menuButtons;
		Tap (menu.gearOffImage);
		Engine.Frames (80);
		Tap (menu.vibOnImage);
		Assert.Equal (2, PlayerPrefs.GetInt ("Vibrate_on_off"));
		Tap (menu.infoImage);
		Assert.Equal ("credits", Application.loadedLevelName);

		// Each block reloads the scene, because the previous tap left it for another scene.
		Load ();
		Tap (selection.menuButtons.achievementsButtonImageOff);
		Engine.Frames (40);
		Tap (selection.menuButtons.scoresButtonImage);
		Assert.Equal ("scores", Application.loadedLevelName);
		// Opening scores from this menu stores 0 as the selected level-scores entry.
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelScoresSelected"));

		Load ();
		Tap (selection.menuButtons.achievementsButtonImageOff);
		Engine.Frames (40);
		Tap (selection.menuButtons.trophyButtonImage);
		Assert.Equal ("achievements", Application.loadedLevelName);

		Load ();
		Tap (selection.menuButtons.arrowOffImage);
		Engine.Frames (60);
		Tap (selection.menuButtons.twitterImage);
		Tap (selection.menuButtons.facebookImage);
		Assert.Equal (2, Engine.openedUrls.Count);
		Tap (selection.menuButtons.ofImage);
		Assert.Equal ("scoreloop", Application.loadedLevelName);

		// Help and back need no slide-out, so they are tapped straight after loading.
		Load ();
		Tap (selection.menuButtons.helpButtonImage);
		Assert.Equal ("help", Application.loadedLevelName);
		Load ();
		Tap (selection.menuButtons.backButtonImage);
		Assert.Equal ("mainmenu", Application.loadedLevelName);
	}
}
