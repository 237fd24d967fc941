// Stand-in for the game engine's object model (not the engine): objects, game objects, components and
// behaviours, written from what the game's scripts call. See ../../../shared/engine-stand-in.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;
		internal bool keepOnLoad;

		internal virtual bool IsGone { get { return destroyed; } }

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull (Object o)
		{
			return ReferenceEquals (o, null) || o.IsGone;
		}

		public static bool operator == (Object a, Object b)
		{
			if (IsNull (a) || IsNull (b))
				return IsNull (a) && IsNull (b);
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull (o);
		}

		public override bool Equals (object o)
		{
			return o is Object && this == (Object)o;
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public override string ToString ()
		{
			// Gives just the name here, unlike Unity, which adds the type in brackets after it.
			return name;
		}

		public static Object Instantiate (Object original)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			return Pick (GameObject.Clone (go, null), original);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = GameObject.Clone (go, null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return Pick (clone, original);
		}

		static Object Pick (GameObject clone, Object original)
		{
			if (original is Component)
				return clone.GetComponent (original.GetType ());
			return clone;
		}

		internal Object ShallowCopy ()
		{
			return (Object)MemberwiseClone ();
		}

		public static void Destroy (Object obj)
		{
			if (!ReferenceEquals (obj, null))
				Engine.pendingDestroy.Add (obj);
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.keepOnLoad = true;
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in Engine.scene.ToArray ()) {
				if (go.active && !go.destroyed) {
					Component c = go.GetComponent (type);
					if (c)
						return c;
				}
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public int layer;
		public bool active = true;
		Transform ownTransform;

		public GameObject (string name)
		{
			this.name = name;
			ownTransform = (Transform)AddComponent (typeof(Transform));
			Engine.scene.Add (this);
		}

		public Transform transform { get { return ownTransform; } }

		public void SetActiveRecursively (bool state)
		{
			// Only the flags change here, so no OnEnable or OnDisable is sent, unlike Unity, which
			// sends them as objects turn on and off.
			active = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively (state);
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.owner = this;
			components.Add (c);
			if (type == typeof(Transform))
				return c;
			foreach (object a in type.GetCustomAttributes (typeof(RequireComponent), true))
				if (GetComponent (((RequireComponent)a).type) == null)
					AddComponent (((RequireComponent)a).type);
			// Awake is sent, but this stub never sends OnEnable, unlike Unity, which calls
			// OnEnable right after Awake on an active, enabled behaviour.
			if (active && c is MonoBehaviour)
				((MonoBehaviour)c).Send ("Awake");
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c) && !c.destroyed)
					return c;
			return null;
		}

		public Component GetComponent (string type)
		{
			foreach (Component c in components)
				if (c.GetType ().Name == type && !c.destroyed)
					return c;
			return null;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent (typeof(T));
		}

		public Component GetComponentInChildren (Type type)
		{
			if (active) {
				Component c = GetComponent (type);
				if (c)
					return c;
			}
			foreach (Transform child in transform.children) {
				Component c = child.gameObject.GetComponentInChildren (type);
				if (c)
					return c;
			}
			return null;
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			return (T)GetComponentInChildren (typeof(T));
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }

		public GUIText guiText { get { return GetComponent<GUIText> (); } }

		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public Collider collider { get { return GetComponent<Collider> (); } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public Animation animation { get { return GetComponent<Animation> (); } }

		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter> (); } }

		public static GameObject FindWithTag (string tag)
		{
			// A tag that matches no object gives null here even if the tag is not defined, unlike
			// Unity, which throws for an undefined tag.
			foreach (GameObject go in Engine.scene)
				if (go.tag == tag && go.active && !go.destroyed)
					return go;
			return null;
		}

		public static GameObject Find (string name)
		{
			// Compares the whole name only, unlike Unity, which also accepts a path of names
			// separated by slashes.
			foreach (GameObject go in Engine.scene)
				if (go.name == name && go.active && !go.destroyed)
					return go;
			return null;
		}

		// Copies this object with its children and components; fields that point into the copied
		// hierarchy are pointed at the copy's counterparts.
		internal static GameObject Clone (GameObject original, Transform parent)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject root = CloneTree (original, parent, map);
			foreach (Object copy in map.Values)
				if (copy is Component)
					Remap (copy, map);
			foreach (Object copy in map.Values)
				if (copy is MonoBehaviour && ((Component)copy).gameObject.active)
					((MonoBehaviour)copy).Send ("Awake");
			return root;
		}

		static GameObject CloneTree (GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			// Each copy keeps its original's name, the root included, unlike Unity, which adds
			// "(Clone)" to the root's name.
			GameObject go = new GameObject (original.name);
			go.tag = original.tag;
			go.layer = original.layer;
			go.active = original.active;
			map [original] = go;
			Transform t = go.transform;
			t.localPosition = original.transform.localPosition;
			t.localRotation = original.transform.localRotation;
			t.localScale = original.transform.localScale;
			if (parent != null)
				t.SetParentKeepLocal (parent);
			map [original.transform] = t;
			foreach (Component c in original.components) {
				if (c is Transform || c.destroyed)
					continue;
				Component copy = (Component)c.ShallowCopy ();
				copy.owner = go;
				copy.Reset ();
				go.components.Add (copy);
				map [c] = copy;
			}
			foreach (Transform child in original.transform.children.ToArray ())
				CloneTree (child.gameObject, t, map);
			return go;
		}

		static void Remap (object target, Dictionary<Object, Object> map)
		{
			for (Type type = target.GetType (); type != typeof(Component) && type != null; type = type.BaseType) {
				foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue (target);
					Object o = v as Object;
					if (!ReferenceEquals (o, null) && map.ContainsKey (o))
						f.SetValue (target, map [o]);
					else if (v is Array && typeof(Object).IsAssignableFrom (v.GetType ().GetElementType ())) {
						Array copy = (Array)((Array)v).Clone ();
						for (int i = 0; i < copy.Length; i++) {
							Object e = copy.GetValue (i) as Object;
							if (!ReferenceEquals (e, null) && map.ContainsKey (e))
								copy.SetValue (map [e], i);
						}
						f.SetValue (target, copy);
					} else if (v is IList && v.GetType ().IsGenericType && !(v is Array)) {
						IList copy = (IList)Activator.CreateInstance (v.GetType ());
						foreach (object e in (IList)v)
							copy.Add (e is Object && map.ContainsKey ((Object)e) ? map [(Object)e] : e);
						f.SetValue (target, copy);
					}
				}
			}
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		internal override bool IsGone { get { return destroyed || ReferenceEquals (owner, null) || owner.destroyed; } }

		internal virtual void Reset ()
		{
			destroyed = false;
		}

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public bool CompareTag (string tag)
		{
			return owner.tag == tag;
		}

		public Component GetComponent (Type type)
		{
			return owner.GetComponent (type);
		}

		public Component GetComponent (string type)
		{
			return owner.GetComponent (type);
		}

		public T GetComponent<T> () where T : Component
		{
			return owner.GetComponent<T> ();
		}

		public Component GetComponentInChildren (Type type)
		{
			return owner.GetComponentInChildren (type);
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			return owner.GetComponentInChildren<T> ();
		}

		public virtual GUITexture guiTexture { get { return owner.guiTexture; } }

		public virtual GUIText guiText { get { return owner.guiText; } }

		public Renderer renderer { get { return owner.renderer; } }

		public Collider collider { get { return owner.collider; } }

		public Rigidbody rigidbody { get { return owner.rigidbody; } }

		public AudioSource audio { get { return owner.audio; } }

		public Animation animation { get { return owner.animation; } }

		public ParticleEmitter particleEmitter { get { return owner.particleEmitter; } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				bool was = isEnabled;
				isEnabled = value;
				if (was && !value && this is MonoBehaviour && owner != null && owner.active)
					((MonoBehaviour)this).Send ("OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo> ();

		internal override void Reset ()
		{
			base.Reset ();
			started = false;
		}

		internal bool Live { get { return enabled && !IsGone && owner.active; } }

		internal static MethodInfo Find (Type type, string message)
		{
			string key = type.FullName + ":" + message;
			MethodInfo m;
			if (!messages.TryGetValue (key, out m)) {
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == message && candidate.GetParameters ().Length <= 1)
							m = candidate;
				messages [key] = m;
			}
			return m;
		}

		// Calls the named message if this behaviour has it; a one-argument message gets arg.
		internal void Send (string message, object arg = null)
		{
			MethodInfo m = Find (GetType (), message);
			if (m == null)
				return;
			object[] args = m.GetParameters ().Length == 0 ? null : new object[] { arg };
			try {
				// A message that returns an enumerator, such as a coroutine Start, is only called
				// and its enumerator dropped, unlike Unity, which runs it as a coroutine.
				m.Invoke (this, args);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentKeepLocal (value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParentKeepLocal (Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = value;
			if (value != null)
				value.children.Add (this);
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); } }

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 q = localRotation * Vector3.Scale (localScale, p) + localPosition;
			return parentTransform == null ? q : parentTransform.TransformPoint (q);
		}

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 q = parentTransform == null ? p : parentTransform.InverseTransformPoint (p);
			q = Quaternion.Inverse (localRotation) * (q - localPosition);
			return new Vector3 (Divide (q.x, localScale.x), Divide (q.y, localScale.y), Divide (q.z, localScale.z));
		}

		static float Divide (float a, float b)
		{
			return b == 0 ? 0 : a / b;
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}

		public void Translate (Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Translate (float x, float y, float z)
		{
			Translate (new Vector3 (x, y, z));
		}

		public void Rotate (Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler (eulerAngles);
		}

		public void Rotate (float x, float y, float z)
		{
			Rotate (new Vector3 (x, y, z));
		}

		public void LookAt (Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation (worldPosition - position, Vector3.up);
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent (Type requiredComponent)
		{
			type = requiredComponent;
		}
	}
}
