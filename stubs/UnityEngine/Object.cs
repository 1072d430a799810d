// Stand-in for the Unity engine (UnityEngine.Object): object lifetime, the null semantics of destroyed
// objects, Destroy/DestroyImmediate/Instantiate/Find. Nothing here is Unity's code; it behaves as the
// Unity API does where the game relies on it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextInstanceId;
		[NonSerialized] readonly int instanceId = ++nextInstanceId;
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName = "";

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName() { return objectName; }
		internal virtual void SetName(string value) { objectName = value ?? ""; }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other)
		{
			if (ReferenceEquals(this, other)) return true;
			Object o = other as Object;
			if (ReferenceEquals(o, null) && other != null) return false;
			return this == o;
		}

		public override int GetHashCode() { return instanceId; }

		public override string ToString()
		{
			return (destroyed ? "null" : name) + " (" + GetType().FullName + ")";
		}

		/// <summary>Destroys the object at the end of the frame (or after t seconds).</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (!obj) return;
			Scene.QueueDestroy(obj, Time.time + t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!obj) return;
			Scene.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component c ? c.gameObject : null);
			if (go) go.transform.root.gameObject.dontDestroyOnLoad = true;
		}

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null); }

		public static Object Instantiate(Object original, Transform parent) { return Cloner.Clone(original, parent); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Cloner.Clone(original, null);
			Transform t = copy is GameObject g ? g.transform : (copy as Component)?.transform;
			if (t != null)
			{
				t.position = position;
				t.rotation = rotation;
			}
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null); }

		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent); }

		/// <summary>The first live component of the type on an active object, as Unity finds it.</summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in Scene.FindAll(type)) return o;
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectOfType(typeof(T)) as T; }

		public static Object[] FindObjectsOfType(Type type) { return new List<Object>(Scene.FindAll(type)).ToArray(); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in Scene.FindAll(typeof(T))) list.Add((T)o);
			return list.ToArray();
		}
	}
}
