/*
 * Runs the game's opening screens in a scripted way: Register installs the scene builders, and
 * LoadScene starts the main menu. Frames then steps the engine, and the program prints the saved
 * settings and the music that is playing. Last, it taps the Play image at its pixel position,
 * steps again and reports what the level selection screen shows.
 */
using System;
using UnityEngine;

/// <summary>
/// Starts the game as the engine would: loads the main menu, steps frames, taps Play and prints what
/// the game did.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Scenes.Register ();
		Engine.LoadScene ("mainmenu");
		Engine.Frames (10);
		Console.WriteLine ("Scene: " + Application.loadedLevelName);
		Console.WriteLine ("Settings stored: Sound_on_off=" + PlayerPrefs.GetInt ("Sound_on_off") + " Music_on_off=" + PlayerPrefs.GetInt ("Music_on_off") + " Vibrate_on_off=" + PlayerPrefs.GetInt ("Vibrate_on_off") + " LastEpisode=" + PlayerPrefs.GetString ("LastEpisode"));
		MusicPlayerSingleton player = MusicPlayerSingleton.GetInstance ();
		Console.WriteLine ("Music playing: " + (player.audio.isPlaying ? player.audio.clip.name : "none"));
		GUITexture play = ((MainMenu)UnityEngine.Object.FindObjectOfType (typeof(MainMenu))).playText;
		Console.WriteLine ("Tap on Play at (" + play.transform.position.x * Screen.width + ", " + play.transform.position.y * Screen.height + ")");
		// The image's position is a viewport point, so scaling by the screen size gives pixels.
		// GUIElement.HitTest centres the image's rectangle on that point, so the tap lands in its
		// middle. On an 800×600 screen, (0.5, 0.45) becomes (400, 270).
		Engine.Tap (play.transform.position.x * Screen.width, play.transform.position.y * Screen.height);
		Console.WriteLine ("Clicks played: " + Engine.clipsPlayed.FindAll (c => c.name == "click").Count);
		Console.WriteLine ("Scene: " + Application.loadedLevelName);
		Engine.Frames (5);
		LevelSelection selection = (LevelSelection)UnityEngine.Object.FindObjectOfType (typeof(LevelSelection));
		Console.WriteLine (selection.episodeNameText.text + ": " + selection.levels.Count + " levels, selected " + selection.selectedLevelName.text + " (" + selection.selectedLevelScore.text + ")");
	}
}
