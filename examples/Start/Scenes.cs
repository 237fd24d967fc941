using UnityEngine;

/// <summary>
/// What the game's scene files would hold: each builder creates the scene's objects with the game's
/// own components, laid out on the screen (positions are viewport points, sizes screen fractions).
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		Engine.RegisterScene ("mainmenu", MainMenu);
	}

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
		go.transform.localScale = new Vector3 (0.2f, 0.06f, 1);
		GUIText label = go.AddComponent<GUIText> ();
		label.text = text;
		return label;
	}

	/// <summary>The objects every scene starts with: settings, the game control and the camera.</summary>
	public static ControlBasics Common (bool demo)
	{
		DevelopementEnabler enabler = new GameObject ("developement").AddComponent<DevelopementEnabler> ();
		enabler.isDemoVersion = demo;
		enabler.demoVersionLastLevel = "level9";
		enabler.aobWebsite = "http://localhost/studio";
		enabler.rateAndroidAddress = "market://details?id=example.game";
		enabler.moreGamesAndroid = "market://search?q=example";
		enabler.fullVersionAndroidAddress = "market://details?id=example.game.full";
		GameObject go = new GameObject ("gameControl") { tag = "gameControl" };
		ControlBasics control = go.AddComponent<ControlBasics> ();
		control.audioClick = new AudioClip { name = "click" };
		control.loadingBg = Image ("loadingBg", 0.5f, 0.5f, 1, 1);
		control.loadingText = Text ("loadingText", 0.5f, 0.5f, "Loading...");
		new GameObject ("camera") { tag = "MainCamera" }.AddComponent<Camera> ();
		return control;
	}

	/// <summary>The scene's music, played by the one music player kept across scenes.</summary>
	public static MusicManager Music (string clip)
	{
		GameObject player = new GameObject ("musicPlayer");
		player.AddComponent<AudioSource> ();
		player.AddComponent<MusicPlayerSingleton> ();
		MusicManager music = new GameObject ("music").AddComponent<MusicManager> ();
		music.newMusic = new AudioClip { name = clip };
		return music;
	}

	public static void MainMenu ()
	{
		Common (false);
		new GameObject ("online").AddComponent<OnlineScoresController> ();
		Music ("menu music");
		MainMenu menu = new GameObject ("mainMenu").AddComponent<MainMenu> ();
		menu.audioClick = new AudioClip { name = "click" };
		menu.playText = Image ("play", 0.5f, 0.45f, 0.33f, 0.2f);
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
		menu.liteText.enabled = false;
	}
}
