using System;
using Scoreloop.CoreSocial.API;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Builds scene objects the way the game's scenes hold them, on a clean engine for each test.
/// </summary>
public abstract class World
{
	protected World ()
	{
		Engine.Reset ();
		Service.Reset ();
		Android.TapjoyConnect.Clear ();
		ControlBasics.isDemoVersion = false;
		ControlBasics.isDevelopement = false;
		ControlBasics.demoVersionLastLevel = "levelname";
		ControlBasics.gameplayMode = 0;
		ControlBasics.episodeName = string.Empty;
		ControlBasics.unlockedEpisodes.Clear ();
		ControlBasics.touchingScreen = false;
		ControlBasics.soundOnOff = ControlBasics.musicOnOff = ControlBasics.vibrateOnOff = 1;
		OnlineScoresController.instance = null;
	}

	/// <summary>The object tagged gameControl, with its loading text and background.</summary>
	protected static ControlBasics GameControl ()
	{
		GameObject go = new GameObject ("gameControl") { tag = "gameControl" };
		ControlBasics control = go.AddComponent<ControlBasics> ();
		control.loadingText = new GameObject ("loading").AddComponent<GUIText> ();
		control.loadingBg = new GameObject ("loadingBg").AddComponent<GUITexture> ();
		return control;
	}

	/// <summary>The online controller, as the first scene holds it.</summary>
	protected static OnlineScoresController Online ()
	{
		return new GameObject ("online").AddComponent<OnlineScoresController> ();
	}

	/// <summary>The camera tagged MainCamera.</summary>
	protected static Camera MainCamera ()
	{
		GameObject go = new GameObject ("camera") { tag = "MainCamera" };
		return go.AddComponent<Camera> ();
	}

	/// <summary>A GUI element of type T centred at a viewport point, 0.1 of the screen wide and high.</summary>
	protected static T Gui<T> (string name, float x, float y) where T : GUIElement
	{
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, 0);
		go.transform.localScale = new Vector3 (0.1f, 0.1f, 1);
		return go.AddComponent<T> ();
	}

	protected static GUITexture Button (string name, float x, float y)
	{
		return Gui<GUITexture> (name, x, y);
	}

	protected static GUIText Label (string name, float x, float y)
	{
		return Gui<GUIText> (name, x, y);
	}

	/// <summary>Taps the centre of a GUI element: press on one frame, release on the next.</summary>
	protected static void Tap (GUIElement element)
	{
		Vector3 p = element.transform.position;
		Engine.Tap (p.x * Screen.width, p.y * Screen.height);
	}

	/// <summary>Presses on the level selection row at this index and releases there.</summary>
	protected static void TapRow (LevelSelection selection, int index)
	{
		Engine.Tap (0.15f * Screen.width, (0.1f + index * selection.verticalSize + 0.02f) * Screen.height);
	}

	/// <summary>A press here, a move there on the next frame and a release on the one after.</summary>
	protected static void Drag (float fromX, float fromY, float toX, float toY)
	{
		Engine.Press (fromX, fromY);
		Engine.Frame ();
		Engine.MoveMouse (toX, toY);
		Engine.Frame ();
		Engine.Release ();
		Engine.Frame ();
	}

	/// <summary>A GameObject with this component, as a child of parent at a local position.</summary>
	protected static T Child<T> (GameObject parent, string name, float x, float y) where T : Component
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, 0);
		go.transform.localScale = new Vector3 (0.1f, 0.1f, 1);
		return go.AddComponent<T> ();
	}

	/// <summary>Registers a scene builder, loads that scene and steps frames, as the player does.</summary>
	protected static void Open (string scene, Action build, int frames = 1)
	{
		Engine.RegisterScene (scene, build);
		Engine.LoadScene (scene);
		Engine.Frames (frames);
	}

	/// <summary>How many objects of this name are in the scene.</summary>
	protected static int Count (string name)
	{
		int n = 0;
		foreach (GameObject go in Engine.Objects)
			if (go.name == name)
				n++;
		return n;
	}

	/// <summary>The first component of type T in the scene that matches.</summary>
	protected static T Find<T> (Predicate<T> match) where T : Component
	{
		foreach (GameObject go in Engine.Objects) {
			T c = go.GetComponent<T> ();
			if (c != null && match (c))
				return c;
		}
		return null;
	}
}
