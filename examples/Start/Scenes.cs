/*
 * Builds each scene's objects in code. Register maps the scene names to builders that Engine runs
 * when a scene loads. Each builder first calls Common, which adds the settings object, the tagged
 * game control and the tagged camera, then adds the scene's music and its own component, wired to
 * images, texts and clips. Image and Text put a GameObject at a viewport point and use its
 * localScale as its size in screen fractions, and GUIElement.HitTest turns that into a pixel
 * rectangle centred on the point. Clip caches clips by name, so every scene and component that
 * names a sound holds the same AudioClip object.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the game's scene files would hold: each builder creates the scene's objects with the game's
/// own components, laid out on the screen (positions are viewport points, sizes screen fractions).
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Lives for the whole process, so a clip made for one scene is the one every later scene gets.
	/// </summary>
	static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip> ();

	/// <summary>A sound asset: every scene that names it gets the same clip.</summary>
	public static AudioClip Clip (string name)
	{
		// Creates the clip the first time its name is asked for. Later calls return that same
		// instance, so clips can be told apart by reference or by name.
		if (!clips.ContainsKey (name))
			clips [name] = new AudioClip { name = name };
		return clips [name];
	}

	public static void Register ()
	{
		Engine.RegisterScene ("mainmenu", MainMenu);
		// The lambda fixes the demo flag to false, because RegisterScene takes a builder with no
		// arguments.
		Engine.RegisterScene ("levelselection", () => LevelSelection (false));
	}

	/// <summary>
	/// Width and height go into localScale as fractions of the screen. For example, 0.33 × 0.2 on
	/// an 800×600 screen is a 264×120 pixel rectangle centred on (x, y).
	/// </summary>
	public static GUITexture Image (string name, float x, float y, float width, float height)
	{
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, 0);
		go.transform.localScale = new Vector3 (width, height, 1);
		return go.AddComponent<GUITexture> ();
	}

	public static GUIText Text (string name, float x, float y, string text)
	{
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, 0);
		// Every label gets the same 0.2 × 0.06 screen-fraction size, which is also its hit area.
		go.transform.localScale = new Vector3 (0.2f, 0.06f, 1);
		GUIText label = go.AddComponent<GUIText> ();
		label.text = text;
		return label;
	}

	/// <summary>The objects every scene starts with: settings, the game control and the camera.</summary>
	public static ControlBasics Common (bool demo)
	{
		// The demo flag and the last level of the demo go to the settings object, which the game
		// reads at run time.
		DevelopementEnabler enabler = new GameObject ("developement").AddComponent<DevelopementEnabler> ();
		enabler.isDemoVersion = demo;
		enabler.demoVersionLastLevel = "level9";
		enabler.aobWebsite = "http://localhost/studio";
		enabler.rateAndroidAddress = "market://details?id=example.game";
		enabler.moreGamesAndroid = "market://search?q=example";
		enabler.fullVersionAndroidAddress = "market://details?id=example.game.full";
		// The tag is set at creation so the object can be found by tag once the scene is built.
		GameObject go = new GameObject ("gameControl") { tag = "gameControl" };
		ControlBasics control = go.AddComponent<ControlBasics> ();
		control.audioClick = Clip ("click");
		// Centred at (0.5, 0.5) with scale 1 × 1, the loading background covers the whole screen.
		control.loadingBg = Image ("loadingBg", 0.5f, 0.5f, 1, 1);
		control.loadingText = Text ("loadingText", 0.5f, 0.5f, "Loading...");
		// Camera.main looks up the object tagged MainCamera and returns its Camera component.
		// Without this tag it gives null.
		new GameObject ("camera") { tag = "MainCamera" }.AddComponent<Camera> ();
		return control;
	}

	/// <summary>The scene's music, played by the one music player kept across scenes.</summary>
	public static MusicManager Music (string clip)
	{
		// Each call adds a fresh music player object with its own AudioSource. The music object
		// only names the clip through newMusic.
		GameObject player = new GameObject ("musicPlayer");
		player.AddComponent<AudioSource> ();
		player.AddComponent<MusicPlayerSingleton> ();
		MusicManager music = new GameObject ("music").AddComponent<MusicManager> ();
		music.newMusic = Clip (clip);
		return music;
	}

	public static void MainMenu ()
	{
		Common (false);
		// Only the main menu adds the online scores controller.
		new GameObject ("online").AddComponent<OnlineScoresController> ();
		Music ("menu music");
		MainMenu menu = new GameObject ("mainMenu").AddComponent<MainMenu> ();
		menu.audioClick = Clip ("click");
		// Program taps this image's centre. On an 800×600 screen its rectangle runs from x 268 to
		// 532 and from y 210 to 330, so (400, 270) lies inside it.
		menu.playText = Image ("play", 0.5f, 0.45f, 0.33f, 0.2f);
		// All six images in the gear, sound and music on/off pairs sit at (0.07, 0.07), so one tap
		// there is inside all their rectangles. The arrow, twitter and facebook images overlap in
		// the same way at (0.93, 0.07).
		menu.gearOnImage = Image ("gearOn", 0.07f, 0.07f, 0.1f, 0.12f);
		menu.gearOffImage = Image ("gearOff", 0.07f, 0.07f, 0.1f, 0.12f);
		menu.soundOnImage = Image ("soundOn", 0.07f, 0.07f, 0.1f, 0.12f);
		menu.soundOffImage = Image ("soundOff", 0.07f, 0.07f, 0.1f, 0.12f);
		menu.musicOnImage = Image ("musicOn", 0.07f, 0.07f, 0.1f, 0.12f);
		menu.musicOffImage = Image ("musicOff", 0.07f, 0.07f, 0.1f, 0.12f);
		menu.arrowOnImage = Image ("arrowOn", 0.93f, 0.07f, 0.1f, 0.12f);
		menu.arrowOffImage = Image ("arrowOff", 0.93f, 0.07f, 0.1f, 0.12f);
		menu.twitterImage = Image ("twitter", 0.93f, 0.07f, 0.1f, 0.12f);
		menu.facebookImage = Image ("facebook", 0.93f, 0.07f, 0.1f, 0.12f);
		menu.liteText = Text ("lite", 0.5f, 0.8f, "Lite");
		// The label starts hidden. The main menu is built with demo set to false.
		menu.liteText.enabled = false;
	}

	/// <summary>Level selection: the cave's levels as rows on the left, the chosen level's buttons on the right.</summary>
	public static LevelSelection LevelSelection (bool demo)
	{
		// The demo flag only reaches the settings object. The layout below is the same either way.
		Common (demo);
		// Tagged so the level data controller can be found by its tag.
		new GameObject ("levelsController") { tag = "LevelsController" }.AddComponent<LevelsController> ();
		TapJoyController tapJoy = new GameObject ("tapJoy").AddComponent<TapJoyController> ();
		// The points label starts empty and is filled in later.
		tapJoy.pointsCounter = Text ("points", 0.9f, 0.6f, string.Empty);
		Music ("menu music");
		LevelSelectionButtons buttons = new GameObject ("menuButtons").AddComponent<LevelSelectionButtons> ();
		buttons.audioClick = Clip ("click");
		buttons.gearOnImage = Image ("gearOn", 0.45f, 0.07f, 0.08f, 0.1f);
		buttons.gearOffImage = Image ("gearOff", 0.45f, 0.07f, 0.08f, 0.1f);
		buttons.soundOnImage = Image ("soundOn", 0.45f, 0.07f, 0.08f, 0.1f);
		buttons.soundOffImage = Image ("soundOff", 0.45f, 0.07f, 0.08f, 0.1f);
		buttons.musicOnImage = Image ("musicOn", 0.45f, 0.07f, 0.08f, 0.1f);
		buttons.musicOffImage = Image ("musicOff", 0.45f, 0.07f, 0.08f, 0.1f);
		buttons.vibOnImage = Image ("vibOn", 0.45f, 0.07f, 0.08f, 0.1f);
		buttons.vibOffImage = Image ("vibOff", 0.45f, 0.07f, 0.08f, 0.1f);
		buttons.infoImage = Image ("info", 0.45f, 0.07f, 0.08f, 0.1f);
		buttons.achievementsButtonImageOn = Image ("achievementsOn", 0.55f, 0.07f, 0.08f, 0.1f);
		buttons.achievementsButtonImageOff = Image ("achievementsOff", 0.55f, 0.07f, 0.08f, 0.1f);
		buttons.trophyButtonImage = Image ("trophy", 0.55f, 0.07f, 0.08f, 0.1f);
		buttons.scoresButtonImage = Image ("scores", 0.55f, 0.07f, 0.08f, 0.1f);
		buttons.arrowOnImage = Image ("arrowOn", 0.65f, 0.07f, 0.08f, 0.1f);
		buttons.arrowOffImage = Image ("arrowOff", 0.65f, 0.07f, 0.08f, 0.1f);
		buttons.twitterImage = Image ("twitter", 0.65f, 0.07f, 0.08f, 0.1f);
		buttons.facebookImage = Image ("facebook", 0.65f, 0.07f, 0.08f, 0.1f);
		buttons.ofImage = Image ("account", 0.65f, 0.07f, 0.08f, 0.1f);
		buttons.helpButtonImage = Image ("help", 0.85f, 0.07f, 0.08f, 0.1f);
		buttons.backButtonImage = Image ("back", 0.95f, 0.95f, 0.08f, 0.1f);

		LevelSelection selection = new GameObject ("levelSelection").AddComponent<LevelSelection> ();
		selection.menuButtons = buttons;
		// Both sounds come from the shared cache, so they are the same objects any other scene
		// gets for these names.
		selection.menuSwisch = Clip ("swisch");
		selection.menuCrush = Clip ("crush");
		// One texture per cave. Each is only a named placeholder object.
		selection.caveTextures = new List<Texture> { new Texture { name = "cave0" }, new Texture { name = "cave1" } };
		// The episode name and the selected level's name and score start empty. Program prints
		// them after the scene has run a few frames.
		selection.episodeNameText = Text ("episodeName", 0.5f, 0.95f, string.Empty);
		selection.selectedLevelName = Text ("levelName", 0.72f, 0.6f, string.Empty);
		selection.selectedLevelScore = Text ("levelScore", 0.72f, 0.5f, string.Empty);
		// Play, replay and rush share one spot, as does medium. Casual and hard sit 0.12 to either
		// side, so the three difficulty buttons form a row.
		selection.buttonPlay = Image ("play", 0.72f, 0.85f, 0.1f, 0.1f);
		selection.buttonReplay = Image ("replay", 0.72f, 0.85f, 0.1f, 0.1f);
		selection.buttonRush = Image ("rush", 0.72f, 0.85f, 0.1f, 0.1f);
		selection.buttonCasual = Image ("casual", 0.6f, 0.85f, 0.1f, 0.1f);
		selection.buttonMedium = Image ("medium", 0.72f, 0.85f, 0.1f, 0.1f);
		selection.buttonHard = Image ("hard", 0.84f, 0.85f, 0.1f, 0.1f);
		selection.buttonGetMore = Image ("getMore", 0.6f, 0.72f, 0.1f, 0.1f);
		selection.buttonBuyFull = Image ("buyFull", 0.84f, 0.72f, 0.1f, 0.1f);
		selection.buttonSelector = Image ("selector", 0.15f, 0.1f, 0.12f, 0.04f);
		selection.buttonSelectorTop = Image ("selectorTop", 0.15f, 0.1f, 0.12f, 0.04f);
		selection.buttonSelectorBottom = Image ("selectorBottom", 0.15f, 0.1f, 0.12f, 0.04f);
		selection.buttonNextEpisode = Image ("next", 0.95f, 0.5f, 0.08f, 0.1f);
		selection.buttonNextEpisodeOff = Image ("nextOff", 0.95f, 0.5f, 0.08f, 0.1f);
		selection.buttonPrevEpisode = Image ("prev", 0.35f, 0.5f, 0.08f, 0.1f);
		selection.buttonPrevEpisodeOff = Image ("prevOff", 0.35f, 0.5f, 0.08f, 0.1f);
		// The menu buttons get the same GameObjects as the selection's next and previous buttons.
		// Both components therefore act on one object, not on copies.
		buttons.nextButtonImage = selection.buttonNextEpisode.gameObject;
		buttons.nextOffButtonImage = selection.buttonNextEpisodeOff.gameObject;
		buttons.prevButtonImage = selection.buttonPrevEpisode.gameObject;
		buttons.prevOffButtonImage = selection.buttonPrevEpisodeOff.gameObject;
		selection.introImage = Image ("intro", 0.6f, 0.3f, 0.3f, 0.3f);
		selection.stars1 = Image ("stars1", 0.72f, 0.4f, 0.1f, 0.05f);
		selection.stars2 = Image ("stars2", 0.72f, 0.4f, 0.1f, 0.05f);
		selection.stars3 = Image ("stars3", 0.72f, 0.4f, 0.1f, 0.05f);
		// The centre background fills the screen. The left and right ones are the same size and
		// centred at -0.5 and 1.5, so they cover the screen-widths just beyond the left and right
		// edges.
		selection.background = Image ("background", 0.5f, 0.5f, 1, 1).gameObject;
		selection.backgroundLeft = Image ("backgroundLeft", -0.5f, 0.5f, 1, 1).gameObject;
		selection.backgroundRight = Image ("backgroundRight", 1.5f, 0.5f, 1, 1).gameObject;
		// Seventeen lock cells, from i = 0 to 16, in one column at x 0.15. Cell i sits at y = 0.12
		// + i × verticalSize, and z 1 sets the cells behind the images at z 0.
		for (int i = 0; i < 17; i++) {
			Transform cell = new GameObject ("lockCell" + i).transform;
			// Reads verticalSize from the new LevelSelection, so the spacing follows that
			// component's value.
			cell.position = new Vector3 (0.15f, 0.12f + i * selection.verticalSize, 1);
			selection.coordsLocksList.Add (cell);
		}
		GameObject cage = new GameObject ("levelCage");
		LevelSelectionHolder holder = cage.AddComponent<LevelSelectionHolder> ();
		// The lock image is parented to the cage, so it moves with the cage and belongs to the
		// template.
		holder.lockTexture = Image ("lock", 0, 0, 0.02f, 0.03f);
		holder.lockTexture.transform.parent = cage.transform;
		// The cage object, with its holder and lock, becomes the template the selection screen
		// receives as levelCagePrefab.
		selection.levelCagePrefab = Engine.Prefab (cage);
		// The cave marker template is the GameObject of a small 0.03 × 0.03 image.
		selection.episodePrefab = Engine.Prefab (Image ("caveMarker", 0, 0, 0.03f, 0.03f).gameObject);
		return selection;
	}
}
