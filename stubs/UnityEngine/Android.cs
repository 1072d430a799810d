// Stand-in for the Unity engine's bridge to Android Java classes (AndroidJavaClass, AndroidJavaObject).
// There is no Java VM: a Java class is the C# class of the same full name (for instance a stand-in in
// stubs/Services), and its static and instance methods are called by name. A class that no assembly
// holds fails as a missing Java class does.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}

	public class AndroidJavaObject : IDisposable
	{
		internal object instance;
		internal Type type;

		internal AndroidJavaObject(object instance) { this.instance = instance; type = instance?.GetType(); }

		protected AndroidJavaObject() { }

		internal static Type FindClass(string className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(className);
				if (t != null) return t;
			}
			throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
		}

		internal static T Invoke<T>(Type type, object target, string methodName, object[] args)
		{
			BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			MethodInfo m = type.GetMethod(methodName, flags);
			if (m == null) throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName);
			object result = m.Invoke(target, args != null && args.Length > 0 ? args : null);
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)(result == null ? null : new AndroidJavaObject(result));
			return (T)result;
		}

		public T Call<T>(string methodName, params object[] args) { return Invoke<T>(type, instance, methodName, args); }

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { type = FindClass(className); }

		public T CallStatic<T>(string methodName, params object[] args) { return Invoke<T>(type, null, methodName, args); }
	}
}
