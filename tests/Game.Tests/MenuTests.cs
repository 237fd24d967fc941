/*
 * Checks the game-control object and the main menu through the simulated Engine. The tests cover
 * settings stored at start, the Escape key in the menu and in a level, and taps on menu elements.
 * Each class derives from World, whose constructor resets the engine, the service and the
 * ControlBasics statics before every test.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

public class ControlBasicsTests : World
{
	[Fact]
	public void UnsetSettingsAreStoredAsOnAtStart ()
	{
		// Music is preset to 2 to show that a setting already stored is kept, while the three
		// unset ones are written as on.
		PlayerPrefs.SetInt ("Music_on_off", 2);
		GameControl ();
		Engine.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound_on_off"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Music_on_off"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Vibrate_on_off"));
		Assert.Equal ("0", PlayerPrefs.GetString ("LastEpisode"));
	}

	[Fact]
	public void BackKeyQuitsFromMainMenu ()
	{
		Open ("mainmenu", () => GameControl ());
		Engine.PressKey (KeyCode.Escape);
		Engine.Frame ();
		Assert.True (Engine.quitRequested);
	}

	[Fact]
	public void BackKeyInALevelPausesThenLeaves ()
	{
		ControlBasics control = null;
		// The lambda keeps the component created by the registered scene builder, which only runs
		// when Open loads the scene.
		Open ("level1", () => control = GameControl ());
		Engine.PressKey (KeyCode.Escape);
		Engine.Frame ();
		Assert.True (control.isPaused);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("level1", Application.loadedLevelName);
		Engine.PressKey (KeyCode.Escape);
		Engine.Frame ();
		Assert.Equal ("levelselection", Application.loadedLevelName);
		Assert.False (Engine.quitRequested);
	}
}

public class MainMenuTests : World
{
	MainMenu Load ()
	{
		Scenes.Register ();
		Engine.LoadScene ("mainmenu");
		Engine.Frame ();
		return (MainMenu)Object.FindObjectOfType (typeof(MainMenu));
	}

	[Fact]
	public void TapOnPlayLoadsLevelSelection ()
	{
		MainMenu menu = Load ();
		Tap (menu.playText);
		Assert.Equal ("levelselection", Application.loadedLevelName);
	}

	[Fact]
	public void GearThenMusicSwitchStoresMusicOff ()
	{
		MainMenu menu = Load ();
		Tap (menu.gearOffImage);
		// The music switch is only tappable after the gear has slid it into view, which takes
		// these frames.
		Engine.Frames (60);
		Assert.True (menu.musicOnImage.transform.position.y > 0.36f);
		Tap (menu.musicOnImage);
		Assert.Equal (2, PlayerPrefs.GetInt ("Music_on_off"));
		Assert.Equal (2, ControlBasics.musicOnOff);
	}
}
