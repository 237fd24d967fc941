/*
 * Exercises the level and episode lists, the achievements, help and tutorial screens. Each test
 * builds a scene's objects in a Build method or inline, opens it through Open, and then taps or
 * drags at screen points. LevelsListCameraTests uses 3D cage prefabs whose world positions
 * TapWorld turns into screen taps; the GUI-based lists are tapped directly. Cages, cards and
 * entries are looked up afterwards by a predicate on their level or episode, so tests look them up
 * again after each Load. Progress comes from PlayerPrefs keys set before loading, and results are
 * read back from PlayerPrefs, ControlBasics statics and the loaded scene name.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class LevelsListCameraTests : World
{
	LevelsListCamera cameraList;

	/// <summary>
	/// Builds one cage prefab; the holder's fields point at its children so the list code can
	/// toggle stars, signs and texts per level.
	/// </summary>
	static GameObject Cage (string name)
	{
		GameObject cage = new GameObject (name);
		LevelCageHolder holder = cage.AddComponent<LevelCageHolder> ();
		// Each part is a child at the given local offset with unit scale; only the mode and reload
		// planes get a 1.5 by 1 collider, so they are the only parts a tap can hit.
		GameObject Part (string part, float x, float y, bool solid)
		{
			GameObject go = Child<Renderer> (cage, part, x, y).gameObject;
			go.transform.localScale = Vector3.one;
			if (solid)
				go.AddComponent<Collider> ().size = new Vector3 (1.5f, 1, 0.1f);
			return go;
		}
		// The three stars share one spot, so which one is visible alone tells the level's rating.
		holder.goldStar = Part ("goldStar", 0, 1, false);
		holder.silverStar = Part ("silverStar", 0, 1, false);
		holder.emptyStar = Part ("emptyStar", 0, 1, false);
		holder.leftSign = Part ("leftSign", -2, 0, false);
		holder.rightSign = Part ("rightSign", 2, 0, false);
		holder.lockedPlane = Part ("lockedPlane", 0, 0, false);
		holder.mode1Text = Part ("mode1", -1, 0, true);
		holder.mode2Text = Part ("mode2", 1, 0, true);
		holder.reloadPlane = Part ("reload", -1, -1.2f, true);
		holder.pointsText = Child<TextMesh> (cage, "points", 0, -2);
		holder.levelNameText = Child<TextMesh> (cage, "name", 0, 2);
		return Engine.Prefab (cage);
	}

	void Build ()
	{
		GameControl ();
		// Carries the LevelsController tag, like the controller the other list builders create.
		new GameObject ("levels") { tag = "LevelsController" }.AddComponent<LevelsController> ();
		GameObject camera = MainCamera ().gameObject;
		// TapWorld measures from the camera position, so taps land on the cages only while the
		// camera keeps this position and its orientation along +z.
		camera.transform.position = new Vector3 (1.204366f, -3.079686f, 0);
		cameraList = camera.AddComponent<LevelsListCamera> ();
		// One prefab is used for cave levels and the other for tundra levels.
		cameraList.levelCagePrefab = Cage ("cave cage");
		cameraList.levelCagePrefab2 = Cage ("tundra cage");
		cameraList.caveEndObject = new GameObject ("caveEnd");
		cameraList.backButtonImage = Button ("back", 0.05f, 0.95f);
		cameraList.achievementsText = Button ("achievements", 0.5f, 0.95f);
		cameraList.helpText = Button ("help", 0.95f, 0.95f);
		cameraList.leftArrow = Button ("left", 0.05f, 0.5f);
		cameraList.rightArrow = Button ("right", 0.95f, 0.5f);
		cameraList.upArrow = Button ("up", 0.5f, 0.9f);
		cameraList.downArrow = Button ("down", 0.5f, 0.1f);
		cameraList.introImage = Button ("intro", 0.6f, 0.3f);
	}

	void Load ()
	{
		// Marks the intro as seen; EpisodesListTests shows that an unseen intro blocks taps until
		// it is dismissed.
		PlayerPrefs.SetInt ("IntroWatchedd", 1);
		Open ("levels", Build, 2);
	}

	/// <summary>Taps the screen point where the main camera sees this world point.</summary>
	static void TapWorld (Vector3 point)
	{
		// Offset of the point from the camera; d.z is its depth along the view direction.
		Vector3 d = point - Camera.main.transform.position;
		// t is tan 30°, so this projection matches a camera with a 60-degree vertical field of
		// view looking along +z.
		float t = Mathf.Sin (30 * Mathf.Deg2Rad) / Mathf.Cos (30 * Mathf.Deg2Rad);
		float aspect = (float)Screen.width / Screen.height;
		// Dividing the offset by depth·t (and by aspect horizontally) gives −1..1 screen units; a
		// point straight ahead maps to the screen centre, and one with d.y = d.z·t maps to the top
		// edge.
		Engine.Tap (Screen.width / 2f * (1 + d.x / (d.z * t * aspect)), Screen.height / 2f * (1 + d.y / (d.z * t)));
	}

	static LevelCageHolder CageOf (string fileName)
	{
		// Returns null when no cage shows that level, as the episode-change test asserts for
		// level1.
		return Find<LevelCageHolder> (holder => holder.level.fileName == fileName);
	}

	[Fact]
	public void ATapOnACagesModeOrReplayPlaneStoresTheModeAndLoadsTheLevel ()
	{
		Load ();
		Assert.Equal (17, cameraList.levels.Count);
		// Before any score, level1 is the only unlocked cage; level2 reads LOCKED.
		LevelCageHolder first = CageOf ("level1");
		Assert.Equal ("Level 1", first.levelNameText.text);
		Assert.Equal ("LOCKED", CageOf ("level2").pointsText.text);
		// The first mode plane starts the level in mode 0.
		TapWorld (first.mode1Text.transform.position);
		Assert.Equal ("level1", Application.loadedLevelName);
		Assert.Equal (0, ControlBasics.gameplayMode);

		// A score of 300 gives level1 a silver star and makes the second mode plane available.
		PlayerPrefs.SetInt ("LevelDone level1", 300);
		Load ();
		first = CageOf ("level1");
		Assert.True (first.silverStar.renderer.enabled);
		TapWorld (first.mode2Text.transform.position);
		Assert.Equal ("level1", Application.loadedLevelName);
		Assert.Equal (1, ControlBasics.gameplayMode);

		// The reload plane sets the mode back from 1 to 0 before starting the level.
		ControlBasics.gameplayMode = 1;
		Load ();
		TapWorld (CageOf ("level1").reloadPlane.transform.position);
		Assert.Equal (0, ControlBasics.gameplayMode);
	}

	[Fact]
	public void ASidewaysDragChangesTheEpisodeAndStoresIt ()
	{
		Load ();
		Assert.True (cameraList.rightArrow.enabled);
		// A leftward drag across nearly half the screen moves the list to the next episode.
		Drag (0.9f * Screen.width, 0.5f * Screen.height, 0.45f * Screen.width, 0.5f * Screen.height);
		Engine.Frames (30);
		Assert.Equal ("1", PlayerPrefs.GetString ("LastEpisode"));
		Assert.Equal ("1", ControlBasics.episodeName);
		Assert.Equal ("level18", cameraList.levels [0].fileName);
		// The old episode's cages are gone and the new one's are built in their place.
		Assert.NotNull (CageOf ("level18"));
		Assert.Null (CageOf ("level1"));
		// The camera moves to the new episode at x 31.2 without reloading the scene.
		Assert.Equal (31.2f, cameraList.transform.position.x, 1);
		Assert.Equal ("levels", Application.loadedLevelName);
	}

	[Fact]
	public void BackAchievementsAndHelpLoadTheirScenes ()
	{
		Load ();
		Tap (cameraList.helpText);
		Assert.Equal ("help", Application.loadedLevelName);
		Load ();
		Tap (cameraList.achievementsText);
		Assert.Equal ("achievements", Application.loadedLevelName);
		Load ();
		Tap (cameraList.backButtonImage);
		Assert.Equal ("mainmenu", Application.loadedLevelName);
	}
}

public class EpisodesListTests : World
{
	EpisodesList list;

	void Build ()
	{
		GameControl ();
		new GameObject ("levels") { tag = "LevelsController" }.AddComponent<LevelsController> ();
		MainCamera ();
		list = new GameObject ("episodes").AddComponent<EpisodesList> ();
		list.backButtonImage = Button ("back", 0.05f, 0.95f);
		list.soundOnImage = Button ("soundOn", 0.95f, 0.95f);
		list.soundOffImage = Button ("soundOff", 0.95f, 0.95f);
		list.introImage = Button ("intro", 0.6f, 0.3f);
		list.achievementsText = Label ("achievements", 0.5f, 0.95f);
		// The card prefab has a background to tap, a title and a progress counter.
		GameObject card = new GameObject ("card");
		EpisodeHolder holder = card.AddComponent<EpisodeHolder> ();
		holder.background = Child<GUITexture> (card, "background", 0.5f, 0.5f);
		holder.episodeNameText = Child<GUIText> (card, "title", 0.5f, 0.6f);
		holder.episodeCounter = Child<GUIText> (card, "counter", 0.5f, 0.4f);
		list.episodeHolderPrefab = (EpisodeHolder)Engine.Prefab (card).GetComponent (typeof(EpisodeHolder));
	}

	void Load ()
	{
		Open ("episodes", Build, 2);
	}

	static EpisodeHolder Card (string title)
	{
		return Find<EpisodeHolder> (holder => holder.episode.title == title);
	}

	[Fact]
	public void TheIntroPlaysOnceAndAReleaseAfterItsStartDismissesIt ()
	{
		Load ();
		// While the intro is showing, the back button does nothing and the intro is not yet marked
		// as seen.
		Tap (list.backButtonImage);
		Assert.Equal ("episodes", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("IntroWatchedd"));
		// After 150 frames the intro accepts a tap, and the next frame hides it and stores
		// IntroWatchedd = 1.
		Engine.Frames (150);
		Tap (list.introImage);
		Engine.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("IntroWatchedd"));
		Assert.False (list.introImage.enabled);
		// On reload the intro is skipped, so back now leads to mainmenu.
		Load ();
		Tap (list.backButtonImage);
		Assert.Equal ("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void CardsShowTheirProgressAndATapOnAnUnlockedOneOpensIt ()
	{
		PlayerPrefs.SetInt ("IntroWatchedd", 1);
		// One done level out of the episode's 17 reads "1 / 17"; Tundra has no unlocked level and
		// reads "locked".
		PlayerPrefs.SetInt ("LevelDone level1", 100);
		Load ();
		EpisodeHolder caves = Card ("Ice Caves");
		Assert.Equal ("Ice Caves", caves.episodeNameText.text);
		Assert.Equal ("1 / 17", caves.episodeCounter.text);
		Assert.Equal ("locked", Card ("Tundra").episodeCounter.text);
		Tap (caves.background);
		Assert.Equal ("levels", Application.loadedLevelName);
		// Opening a card stores the episode's index as a string in ControlBasics.episodeName.
		Assert.Equal ("0", ControlBasics.episodeName);
	}

	[Fact]
	public void ADragScrollsWithoutOpeningAndTheButtonsWork ()
	{
		PlayerPrefs.SetInt ("IntroWatchedd", 1);
		// This key is what unlocks the Tundra card here.
		PlayerPrefs.SetString ("Level 0 level18", "unlocked");
		Load ();
		EpisodeHolder tundra = Card ("Tundra");
		// A drag of half the screen to the left scrolls Tundra to the centre without opening any
		// card.
		Drag (0.9f * Screen.width, 0.5f * Screen.height, 0.4f * Screen.width, 0.5f * Screen.height);
		Engine.Frames (30);
		Assert.Equal ("episodes", Application.loadedLevelName);
		Assert.Equal (0.5f, tundra.background.transform.position.x, 2);
		Tap (tundra.background);
		Assert.Equal ("levels", Application.loadedLevelName);
		Assert.Equal ("1", ControlBasics.episodeName);
		// The scroll position is saved so the list can return to it.
		Assert.InRange (PlayerPrefs.GetFloat ("EpisodePos"), 395f, 405f);

		Load ();
		Tap (list.soundOnImage);
		Assert.Equal (2, PlayerPrefs.GetInt ("Sound_on_off"));
		Tap (list.achievementsText);
		Assert.Equal ("achievements", Application.loadedLevelName);
	}
}

public class LevelsListTests : World
{
	LevelsList list;

	void Build ()
	{
		GameControl ();
		new GameObject ("levels") { tag = "LevelsController" }.AddComponent<LevelsController> ();
		list = MainCamera ().gameObject.AddComponent<LevelsList> ();
		list.backButtonImage = Button ("back", 0.05f, 0.95f);
		GameObject entry = new GameObject ("entry");
		LevelHolder holder = entry.AddComponent<LevelHolder> ();
		holder.background = Child<GUITexture> (entry, "background", -0.5f, 0.6f);
		holder.goldStar = Child<GUITexture> (entry, "gold", -0.9f, 0.6f);
		holder.silverStar = Child<GUITexture> (entry, "silver", -0.9f, 0.6f);
		holder.emptyStar = Child<GUITexture> (entry, "empty", -0.9f, 0.6f);
		holder.mode1Bg = Child<GUITexture> (entry, "mode1Bg", -0.6f, 0.6f);
		holder.mode2Bg = Child<GUITexture> (entry, "mode2Bg", -0.3f, 0.6f);
		holder.mode1Text = Child<GUIText> (entry, "mode1", -0.6f, 0.6f);
		holder.mode2Text = Child<GUIText> (entry, "mode2", -0.3f, 0.6f);
		holder.pointsText = Child<GUIText> (entry, "points", -0.1f, 0.6f);
		holder.levelNameText = Child<GUIText> (entry, "name", -0.8f, 0.7f);
		list.levelHolderPrefab = (LevelHolder)Engine.Prefab (entry).GetComponent (typeof(LevelHolder));
	}

	void Load ()
	{
		// The list shows whichever episode ControlBasics.episodeName names, so it is set before
		// the scene is built.
		ControlBasics.episodeName = "0";
		Open ("levels", Build, 2);
	}

	static LevelHolder Entry (string fileName)
	{
		return Find<LevelHolder> (holder => holder.level.fileName == fileName);
	}

	[Fact]
	public void EntriesOfferTheirModesAndATapStartsTheLevelInThatMode ()
	{
		// A score of 2000 earns level1 a gold star.
		PlayerPrefs.SetInt ("LevelDone level1", 2000);
		Load ();
		// Level objects of special types replace those of level9 and level17, and one frame lets
		// their entries show the matching mode names.
		Entry ("level9").level = new LevelClass ("Level 9", "special1", "level9", 1450, "0", "episode0", 9, "Ice Caves") { unlocked = true };
		Entry ("level17").level = new LevelClass ("Level 17", "special2", "level17", 1850, "0", "episode0", 17, "Ice Caves") { unlocked = true };
		Engine.Frame ();
		LevelHolder first = Entry ("level1");
		Assert.Equal ("normal mode", first.mode1Text.text);
		Assert.Equal ("rush mode", first.mode2Text.text);
		Assert.True (first.goldStar.enabled);
		Assert.Equal ("LOCKED", Entry ("level2").pointsText.text);
		// A locked entry hides its mode text as well as reading LOCKED.
		Assert.False (Entry ("level2").mode1Text.enabled);
		Assert.Equal ("escort mode", Entry ("level9").mode1Text.text);
		Assert.Equal ("fly mode", Entry ("level17").mode1Text.text);
		Tap (first.mode2Text);
		Assert.Equal ("level1", Application.loadedLevelName);
		// Tapping the second mode text starts the level in mode 1.
		Assert.Equal (1, ControlBasics.gameplayMode);
	}

	[Fact]
	public void ADragDoesNotStartALevelAndBackLoadsEpisodes ()
	{
		Load ();
		LevelHolder first = Entry ("level1");
		Vector3 p = first.mode1Text.transform.position;
		// A 100-pixel vertical drag that starts on a mode text scrolls the list instead of
		// starting the level.
		Drag (p.x * Screen.width, p.y * Screen.height, p.x * Screen.width, p.y * Screen.height + 100);
		Assert.Equal ("levels", Application.loadedLevelName);
		Tap (list.backButtonImage);
		Assert.Equal ("episodes", Application.loadedLevelName);
	}
}

public class AchievementsMenuTests : World
{
	[Fact]
	public void EachAchievementShowsItsStateAndTheListScrolls ()
	{
		// The stored value of an achievement key is the text shown after "Earned on".
		PlayerPrefs.SetString ("Achievement First blood", "2026-1-2");
		GameControl ();
		MainCamera ();
		new GameObject ("achievements") { tag = "AchievementsController" }.AddComponent<AchievementsController> ();
		AchievementsMenuHud hud = new GameObject ("hud").AddComponent<AchievementsMenuHud> ();
		hud.backButtonImage = Button ("back", 0.05f, 0.95f);
		hud.upArrowImage = Button ("up", 0.95f, 0.9f);
		hud.downArrowImage = Button ("down", 0.95f, 0.1f);
		hud.achievementsCount = Label ("count", 0.5f, 0.95f);
		GameObject entry = new GameObject ("entry");
		AchievementHolder holder = entry.AddComponent<AchievementHolder> ();
		holder.goldStar = Child<GUITexture> (entry, "gold", -0.9f, 0.6f);
		holder.emptyStar = Child<GUITexture> (entry, "empty", -0.9f, 0.6f);
		holder.background = Child<GUITexture> (entry, "background", -0.5f, 0.6f);
		holder.nameText = Child<GUIText> (entry, "name", -0.6f, 0.7f);
		holder.descText = Child<GUIText> (entry, "desc", -0.6f, 0.6f);
		holder.earnedText = Child<GUIText> (entry, "earned", -0.6f, 0.5f);
		hud.achievementHolderPrefab = (AchievementHolder)Engine.Prefab (entry).GetComponent (typeof(AchievementHolder));
		Engine.Frames (2);

		// Every one of the 10 achievements gets its own entry, and one of them is stored as
		// earned.
		Assert.Equal ("Achievements unlocked 1/10", hud.achievementsCount.text);
		Assert.Equal (10, Count ("entry"));
		AchievementHolder blood = Find<AchievementHolder> (h => h.achievement.name == "First blood");
		Assert.Equal ("Earned on 2026-1-2", blood.earnedText.text);
		Assert.True (blood.goldStar.enabled);
		Assert.Equal ("Not yet earned", Find<AchievementHolder> (h => h.achievement.name == "Materialist").earnedText.text);
		// At the top of the list the up arrow is hidden.
		Assert.False (hud.upArrowImage.enabled);

		// Dragging 300 pixels upward scrolls the list, so both arrows show.
		Drag (400, 100, 400, 400);
		Engine.Frames (30);
		Assert.True (hud.upArrowImage.enabled);
		Assert.True (hud.downArrowImage.enabled);
		// An entry placed at −0.3 moves up by 300 / Screen.height; for a 480-pixel screen it ends
		// at 0.325.
		Assert.Equal (-0.3f + 300f / Screen.height, Find<AchievementHolder> (h => h.offsetY < -0.2f).transform.position.y, 2);
		Tap (hud.backButtonImage);
		Assert.Equal ("levelselection", Application.loadedLevelName);
	}
}

public class HelpMenuTests : World
{
	[Fact]
	public void HelpShowsOnePageAtATimeAndTheArrowsPageThrough ()
	{
		GameControl ();
		MainCamera ();
		HelpMenu help = new GameObject ("help").AddComponent<HelpMenu> ();
		// Three pages share one spot, and each carries its title in a TutorialDesc.
		help.tutorials = new List<GUITexture> ();
		foreach (string title in new[] { "Jump", "Slash", "Climb" }) {
			GUITexture page = Button (title, 0.5f, 0.5f);
			page.gameObject.AddComponent<TutorialDesc> ().title = title;
			help.tutorials.Add (page);
		}
		help.title = Label ("title", 0.5f, 0.9f);
		help.backButtonImage = Button ("back", 0.05f, 0.95f);
		help.leftArrow = Button ("left", 0.05f, 0.5f);
		help.rightArrow = Button ("right", 0.95f, 0.5f);
		Engine.Frames (2);
		// The first page is shown with its title, and the left arrow is hidden at the start.
		Assert.Equal ("Jump", help.title.text);
		Assert.False (help.leftArrow.enabled);
		// Two right taps reach the last page, where the right arrow hides and the first page is no
		// longer shown.
		Tap (help.rightArrow);
		Tap (help.rightArrow);
		Engine.Frame ();
		Assert.Equal ("Climb", help.title.text);
		Assert.True (help.tutorials [2].enabled && !help.tutorials [0].enabled);
		Assert.False (help.rightArrow.enabled);
		// One left tap goes back to the middle page.
		Tap (help.leftArrow);
		Engine.Frame ();
		Assert.Equal ("Slash", help.title.text);
		Tap (help.backButtonImage);
		Assert.Equal ("levelselection", Application.loadedLevelName);
	}
}

public class TutorialScreenTests : World
{
	[Fact]
	public void ATutorialPausesTheLevelUntilATouchAfterASecondAndShowsOnce ()
	{
		ControlBasics control = null;
		Open ("level1", () => {
			control = GameControl ();
			MainCamera ();
			TutorialScreen tutorial = new GameObject ("tutorial").AddComponent<TutorialScreen> ();
			tutorial.tutorialName = "jump";
			tutorial.loadedTexture = new Texture ();
			tutorial.loadedGuiTexture = Button ("picture", 0.5f, 0.5f);
			tutorial.loadedGuiText = Label ("text", 0.5f, 0.2f);
			tutorial.guiTextBg = Button ("textBg", 0.5f, 0.2f);
		}, 2);
		// The tutorial is shown as soon as the level opens and pauses the game by setting the time
		// scale to 0.
		Assert.True (control.isTutorialShown);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("jump\nTouch the screen to continue", ((TutorialScreen)Object.FindObjectOfType (typeof(TutorialScreen))).loadedGuiText.text);
		// A tap straight away is ignored; a tap after 50 more frames closes the tutorial, destroys
		// it and restores the time scale to 1.
		Engine.Tap (400, 240);
		Assert.True (control.isTutorialShown);
		Engine.Frames (50);
		Engine.Tap (400, 240);
		Assert.False (control.isTutorialShown);
		Assert.Null (Object.FindObjectOfType (typeof(TutorialScreen)));
		Assert.Equal (1, Time.timeScale);

		// Loading level1 again leaves the tutorial hidden and time running, so it is shown only
		// once.
		Engine.LoadScene ("level1");
		Engine.Frames (2);
		Assert.False (control.isTutorialShown);
		Assert.Equal (1, Time.timeScale);
	}
}
