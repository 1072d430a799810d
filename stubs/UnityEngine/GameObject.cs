// Stand-in for the Unity engine (UnityEngine.GameObject): components, active state, layer, tag, messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool isAsset;
		internal bool dontDestroyOnLoad;
		internal readonly int creationOrder;

		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (Type t in components) AddComponent(t);
		}

		internal GameObject(string name, bool withTransform)
		{
			this.name = name;
			isAsset = Scene.buildingAsset > 0;
			creationOrder = Scene.Register(this);
			if (withTransform)
			{
				m_Transform = new Transform();
				m_Transform.m_GameObject = this;
				components.Add(m_Transform);
			}
		}

		public Transform transform { get { return m_Transform; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!Scene.IsLive(this) || !m_ActiveSelf) return false;
				Transform p = m_Transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			bool wasActive = activeInHierarchy;
			m_ActiveSelf = value;
			bool isActive = activeInHierarchy;
			if (!wasActive && isActive) Scene.Activate(this);
			else if (wasActive && !isActive) Scene.Deactivate(this);
		}

		public bool CompareTag(string t) { return tag == t; }

		public Component AddComponent(Type type) { return Scene.AddComponent(this, type); }

		public T AddComponent<T>() where T : Component { return (T)Scene.AddComponent(this, typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (c && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
			{
				if (!c) continue;
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == type) return c;
			}
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c && c is T t) return t;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components) if (c && c is T t) list.Add(t);
			return list.ToArray();
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in components) if (c && type.IsInstanceOfType(c)) list.Add(c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			CollectInChildren(this, includeInactive, list);
			return list.ToArray();
		}

		static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			list.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform) CollectInChildren(child.gameObject, includeInactive, list);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null && !c.Equals(null)) return c;
			}
			return default(T);
		}

		/// <summary>Calls the named method, private ones too, on every enabled MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Scene.SendMessage(this, methodName, value, options);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Scene.SendMessage(this, methodName, null, options);
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Scene.LiveObjects()) if (go.tag == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// Only a whole-name match is found here, unlike Unity, which also accepts a path such as
		/// "Parent/Child".
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Scene.LiveObjects()) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
