// Stand-in for the game engine's player loop and services (not the engine): the host side that a scene
// file and the player would drive (frames, input, scenes, prefabs), and the static services the game's
// scripts call. See ../../../shared/engine-stand-in.md.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<Object> pendingDestroy = new List<Object> ();
		internal static string pendingLevel;
		static readonly List<string> sceneNames = new List<string> ();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();

		// What reached the device, for the host to read.
		public static readonly List<string> openedUrls = new List<string> ();
		public static readonly List<AudioClip> clipsPlayed = new List<AudioClip> ();
		public static readonly List<string> log = new List<string> ();
		public static bool quitRequested;
		public static int vibrations;

		public static void RegisterScene (string name, Action builder)
		{
			if (!sceneNames.Contains (name))
				sceneNames.Add (name);
			builders [name] = builder;
		}

		internal static string SceneName (int index)
		{
			return index >= 0 && index < sceneNames.Count ? sceneNames [index] : index.ToString ();
		}

		// Loads a scene now, as the player does for its first scene.
		public static void LoadScene (string name)
		{
			pendingLevel = name;
			FinishLoad ();
		}

		// Takes an object out of the scene as a template: instances of it join the scene.
		public static GameObject Prefab (GameObject go)
		{
			scene.Remove (go);
			foreach (Transform child in go.transform.children)
				Prefab (child.gameObject);
			return go;
		}

		public static IEnumerable<GameObject> Objects { get { return scene.ToArray (); } }

		public static void Reset ()
		{
			foreach (GameObject go in scene.ToArray ())
				DestroyTree (go);
			scene.Clear ();
			pendingDestroy.Clear ();
			pendingLevel = null;
			sceneNames.Clear ();
			builders.Clear ();
			openedUrls.Clear ();
			clipsPlayed.Clear ();
			log.Clear ();
			quitRequested = false;
			vibrations = 0;
			PlayerPrefs.DeleteAll ();
			Time.Reset ();
			Input.Reset ();
			Physics.overlaps.Clear ();
			GUI.typed.Clear ();
			Application.loadedLevelName = string.Empty;
			Application.loadedLevel = 0;
			Screen.width = 800;
			Screen.height = 480;
		}

		public static void Frame ()
		{
			// Every frame lasts exactly fixedDeltaTime times timeScale in this stub, unlike Unity,
			// which measures the real time between frames.
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			foreach (MonoBehaviour b in Behaviours (false))
				if (!b.started && b.Live) {
					b.started = true;
					b.Send ("Start");
				}
			// One FixedUpdate and one physics step run on every frame that is not paused, unlike
			// Unity, which runs as many fixed steps as the elapsed time calls for, possibly none.
			if (Time.timeScale != 0) {
				float frameDelta = Time.deltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Send ("FixedUpdate");
				Physics.Step ();
				Time.deltaTime = frameDelta;
				Time.fixedTime += Time.fixedDeltaTime;
			}
			Send ("Update");
			Send ("LateUpdate");
			Send ("OnGUI");
			DestroyPending ();
			if (pendingLevel != null)
				FinishLoad ();
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			// Advances by the fixed step, not by the wall clock that Unity's realtimeSinceStartup
			// follows.
			Time.realtimeSinceStartup += Time.fixedDeltaTime;
			Input.ClearEdges ();
		}

		public static void Frames (int count)
		{
			for (int i = 0; i < count; i++)
				Frame ();
		}

		// A press on one frame and its release on the next, at a screen point in pixels.
		public static void Tap (float x, float y)
		{
			Press (x, y);
			Frame ();
			Release ();
			Frame ();
		}

		public static void Press (float x, float y)
		{
			Input.mousePosition = new Vector3 (x, y, 0);
			Input.SetButton (true);
		}

		public static void MoveMouse (float x, float y)
		{
			Input.mousePosition = new Vector3 (x, y, 0);
		}

		public static void Release ()
		{
			Input.SetButton (false);
		}

		public static void PressKey (KeyCode key)
		{
			Input.keysDown.Add (key);
		}

		public static void SetAxis (string axis, float value)
		{
			Input.axes [axis] = value;
		}

		public static void SetAcceleration (Vector3 acceleration)
		{
			Input.acceleration = acceleration;
		}

		public static void SetDeviceOrientation (DeviceOrientation orientation)
		{
			Input.deviceOrientation = orientation;
		}

		// Text typed into the GUI.TextField drawn at this rectangle's corner.
		public static void Type (float x, float y, string text)
		{
			GUI.typed [new Vector2 (x, y).ToString ()] = text;
		}

		public static void PauseApplication (bool paused)
		{
			Send ("OnApplicationPause", paused);
		}

		public static void SetVisible (GameObject go, bool visible)
		{
			if (go.renderer != null)
				go.renderer.isVisible = visible;
			SendTo (go, visible ? "OnBecameVisible" : "OnBecameInvisible", null);
		}

		static List<MonoBehaviour> Behaviours (bool startedOnly)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject go in scene.ToArray ())
				foreach (Component c in go.components.ToArray ())
					if (c is MonoBehaviour && (!startedOnly || ((MonoBehaviour)c).started))
						list.Add ((MonoBehaviour)c);
			return list;
		}

		internal static void Send (string message, object arg = null)
		{
			foreach (MonoBehaviour b in Behaviours (true))
				if (b.Live)
					b.Send (message, arg);
		}

		internal static void SendTo (GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour && ((MonoBehaviour)c).Live)
					((MonoBehaviour)c).Send (message, arg);
		}

		static void DestroyPending ()
		{
			while (pendingDestroy.Count > 0) {
				Object[] list = pendingDestroy.ToArray ();
				pendingDestroy.Clear ();
				foreach (Object o in list) {
					if (o is GameObject)
						DestroyTree ((GameObject)o);
					else if (o is Component && !o.destroyed) {
						Component c = (Component)o;
						if (c is MonoBehaviour && ((MonoBehaviour)c).Live)
							((MonoBehaviour)c).Send ("OnDisable");
						c.destroyed = true;
						c.gameObject.components.Remove (c);
					}
				}
			}
		}

		static void DestroyTree (GameObject go)
		{
			if (go.destroyed)
				return;
			foreach (Transform child in go.transform.children.ToArray ())
				DestroyTree (child.gameObject);
			SendTo (go, "OnDisable", null);
			go.destroyed = true;
			scene.Remove (go);
			if (go.transform.parentTransform != null)
				go.transform.parentTransform.children.Remove (go.transform);
		}

		static void FinishLoad ()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in scene.ToArray ()) {
				Transform root = go.transform;
				while (root.parentTransform != null)
					root = root.parentTransform;
				if (!root.gameObject.keepOnLoad)
					DestroyTree (go);
			}
			DestroyPending ();
			Physics.overlaps.Clear ();
			if (!sceneNames.Contains (name))
				sceneNames.Add (name);
			Application.loadedLevelName = name;
			Application.loadedLevel = sceneNames.IndexOf (name);
			Time.timeSinceLevelLoad = 0;
			Action builder;
			if (builders.TryGetValue (name, out builder))
				builder ();
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;
		public static float fixedTime;
		public static float timeScale = 1;
		public static float realtimeSinceStartup;
		public static float timeSinceLevelLoad;

		internal static void Reset ()
		{
			time = fixedTime = realtimeSinceStartup = timeSinceLevelLoad = 0;
			deltaTime = fixedDeltaTime = 0.02f;
			timeScale = 1;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static DeviceOrientation deviceOrientation;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		static bool held, down, up;

		internal static void SetButton (bool state)
		{
			if (state != held) {
				down |= state;
				up |= !state;
			}
			held = state;
		}

		internal static void ClearEdges ()
		{
			down = up = false;
			keysDown.Clear ();
		}

		internal static void Reset ()
		{
			ClearEdges ();
			held = false;
			axes.Clear ();
			mousePosition = acceleration = Vector3.zero;
			deviceOrientation = DeviceOrientation.Unknown;
		}

		public static bool GetMouseButton (int button)
		{
			// Only button 0 is tracked in this stub; Unity also reports the other mouse buttons.
			return button == 0 && held;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && up;
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains (key);
		}

		public static float GetAxis (string axisName)
		{
			float v;
			return axes.TryGetValue (axisName, out v) ? v : 0;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Stays at 800 by 480 unless the host changes it, unlike Unity, which reports the real
		/// screen size.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class Application
	{
		public static string loadedLevelName = string.Empty;
		public static int loadedLevel;

		public static void LoadLevel (string name)
		{
			Engine.pendingLevel = name;
		}

		public static void LoadLevel (int index)
		{
			Engine.pendingLevel = Engine.SceneName (index);
		}

		public static void OpenURL (string url)
		{
			Engine.openedUrls.Add (url);
		}

		public static void Quit ()
		{
			// Only sets a flag for the host to read, unlike Unity, where Quit closes the player.
			Engine.quitRequested = true;
		}
	}

	// Kept in memory; a missing key reads 0, 0f or "".
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		static T Get<T> (string key, T defaultValue)
		{
			object v;
			return values.TryGetValue (key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt (string key)
		{
			return Get (key, 0);
		}

		public static float GetFloat (string key)
		{
			return Get (key, 0f);
		}

		public static string GetString (string key)
		{
			return Get (key, string.Empty);
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			values [key] = value;
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Resources
	{
		// Reads Resources/<path>.xml beside the game assembly.
		public static Object Load (string path)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".xml");
			if (!File.Exists (file))
				return null;
			return new TextAsset (File.ReadAllText (file)) { name = path };
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.log.Add (message + string.Empty);
			Console.WriteLine (message);
		}

		public static void LogWarning (object message)
		{
			// Recorded exactly like Log here, unlike Unity, which marks the entry as a warning.
			Log (message);
		}

		/// <summary>
		/// Draws nothing in this stub; Unity draws the ray as a line in the editor's Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir)
		{
		}
	}

	public static class Gizmos
	{
		/// <summary>
		/// Shows nothing here; Unity draws the icon in the Scene view.
		/// </summary>
		public static void DrawIcon (Vector3 center, string name)
		{
		}
	}

	public static class Handheld
	{
		public static void Vibrate ()
		{
			Engine.vibrations++;
		}
	}

	public static class JavaVM
	{
		public static int AttachCurrentThread ()
		{
			return 0;
		}
	}

	public enum KeyCode
	{
		None,
		Escape,
		Space,
		Return
	}

	public enum DeviceOrientation
	{
		Unknown,
		Portrait,
		PortraitUpsideDown,
		LandscapeLeft,
		LandscapeRight,
		FaceUp,
		FaceDown
	}

	public enum ScreenOrientation
	{
		Unknown,
		Portrait,
		PortraitUpsideDown,
		LandscapeLeft,
		LandscapeRight,
		AutoRotation
	}
}
