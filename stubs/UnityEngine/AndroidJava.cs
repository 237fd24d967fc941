// Stand-in for the game engine's Java bridge (not the engine): a Java class is found by its simple name
// among the loaded stand-in classes (stubs/Android), and its members are called by reflection.
// See ../../../shared/engine-stand-in.md.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal readonly object target;
		internal readonly Type type;

		internal AndroidJavaObject (object target, Type type)
		{
			this.target = target;
			this.type = type;
		}

		protected static Type FindClass (string className)
		{
			string simple = className.Substring (className.LastIndexOf ('.') + 1);
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies ())
				foreach (Type t in TypesOf (a))
					if (t.Name == simple && t.Namespace == "Android")
						return t;
			// An unknown class throws a plain Exception here, whereas the engine throws
			// AndroidJavaException.
			throw new Exception ("java.lang.ClassNotFoundException: " + className);
		}

		static Type[] TypesOf (Assembly a)
		{
			try {
				return a.GetTypes ();
			} catch (ReflectionTypeLoadException) {
				return new Type[0];
			}
		}

		// Results that are not plain values come back wrapped, as Java objects do.
		static object Wrap (object value)
		{
			if (value == null || value is string || value.GetType ().IsPrimitive)
				return value;
			return new AndroidJavaObject (value, value.GetType ());
		}

		static object Invoke (Type type, object target, string method, object[] args)
		{
			object[] plain = args.Select (a => a is AndroidJavaObject ? ((AndroidJavaObject)a).target : a).ToArray ();
			BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			// Matches on name and argument count only, not argument types as the engine's Java
			// signatures do, and no match throws InvalidOperationException.
			MethodInfo m = type.GetMethods (flags).First (x => x.Name == method && x.GetParameters ().Length == plain.Length);
			return Wrap (m.Invoke (target, plain));
		}

		public void Call (string methodName, params object[] args)
		{
			Invoke (type, target, methodName, args);
		}

		public T Call<T> (string methodName, params object[] args)
		{
			return (T)Invoke (type, target, methodName, args);
		}

		public void CallStatic (string methodName, params object[] args)
		{
			Invoke (type, null, methodName, args);
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			return (T)Invoke (type, null, methodName, args);
		}

		public T GetStatic<T> (string fieldName)
		{
			return (T)Wrap (type.GetField (fieldName, BindingFlags.Public | BindingFlags.Static).GetValue (null));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (null, FindClass (className))
		{
		}
	}
}
