// Stand-in for the game engine's built-in components and assets (not the engine): no rendering and no
// sound output; what would reach the screen or the speaker is kept as state. See
// ../../../shared/engine-stand-in.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIElement : Behaviour
	{
		// True when the point (pixels) lies in the element's screen rectangle: its position as a
		// viewport point, widened by localScale times the screen size and by pixelInset.
		public bool HitTest (Vector3 screenPosition)
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			Rect inset = Inset;
			float xMin = p.x * w - s.x * w / 2 + inset.x, yMin = p.y * h - s.y * h / 2 + inset.y;
			Rect r = new Rect (xMin, yMin, s.x * w + inset.width, s.y * h + inset.height);
			return r.Contains (screenPosition);
		}

		internal virtual Rect Inset { get { return new Rect (); } }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;

		internal override Rect Inset { get { return pixelInset; } }

		public override GUITexture guiTexture { get { return this; } }
	}

	public class GUIText : GUIElement
	{
		public string text = string.Empty;

		public override GUIText guiText { get { return this; } }
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class Texture : Object
	{
	}

	public class TextAsset : Object
	{
		public readonly string text;

		public TextAsset (string text)
		{
			this.text = text;
		}
	}

	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		internal static readonly Dictionary<string, string> typed = new Dictionary<string, string> ();

		// Returns what the host typed into the field at this rectangle, else text.
		public static string TextField (Rect position, string text)
		{
			string key = new Vector2 (position.x, position.y).ToString ();
			string value;
			if (typed.TryGetValue (key, out value)) {
				typed.Remove (key);
				return value;
			}
			return text;
		}
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2 (1, 1);

		public void SetTextureOffset (string propertyName, Vector2 offset)
		{
			mainTextureOffset = offset;
		}

		public void SetTextureScale (string propertyName, Vector2 scale)
		{
			mainTextureScale = scale;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool isVisible;
		public Material material = new Material ();

		internal override void Reset ()
		{
			base.Reset ();
			material = new Material { mainTextureOffset = material.mainTextureOffset, mainTextureScale = material.mainTextureScale };
		}
	}

	// Play and CrossFade set the current clip; PlayQueued waits until the current one is stopped.
	public class Animation : Behaviour
	{
		public string current = string.Empty;
		public readonly List<string> queued = new List<string> ();

		internal override void Reset ()
		{
			base.Reset ();
			current = string.Empty;
		}

		public bool Play (string animation)
		{
			current = animation;
			queued.Clear ();
			return true;
		}

		public void CrossFade (string animation)
		{
			Play (animation);
		}

		public void PlayQueued (string animation)
		{
			if (current == string.Empty)
				current = animation;
			else
				queued.Add (animation);
		}

		public bool IsPlaying (string name)
		{
			return current == name;
		}

		public void Stop ()
		{
			current = queued.Count > 0 ? queued [0] : string.Empty;
			if (queued.Count > 0)
				queued.RemoveAt (0);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = clip != null;
			if (isPlaying && !mute)
				Engine.clipsPlayed.Add (clip);
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			Engine.clipsPlayed.Add (clip);
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float orthographicSize = 5;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main {
			get {
				GameObject go = GameObject.FindWithTag ("MainCamera");
				return go == null ? null : go.GetComponent<Camera> ();
			}
		}

		public static Camera mainCamera { get { return main; } }

		// A perspective ray through a screen point (pixels) from the camera's position.
		public Ray ScreenPointToRay (Vector3 position)
		{
			float t = Mathf.Sin (fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos (fieldOfView * Mathf.Deg2Rad / 2);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 d = new Vector3 ((2 * position.x / Screen.width - 1) * t * aspect, (2 * position.y / Screen.height - 1) * t, 1);
			return new Ray (transform.position, transform.rotation * d);
		}
	}
}
