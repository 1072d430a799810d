// Stand-in for the Unity engine (Component, Behaviour, MonoBehaviour): the parts a script reaches through
// its base class. Coroutines and Invokes are run by the frame loop in Scene (driven by EngineHost).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }

		public Transform transform { get { return m_GameObject != null ? m_GameObject.transform : null; } }

		public string tag
		{
			get { return m_GameObject.tag; }
			set { m_GameObject.tag = value; }
		}

		internal override string GetName() { return m_GameObject != null ? m_GameObject.name : base.GetName(); }

		internal override void SetName(string value)
		{
			if (m_GameObject != null) m_GameObject.name = value;
			else base.SetName(value);
		}

		/// <summary>
		/// This only compares strings, so an undefined tag just gives false. Unity reports an error
		/// for a tag that is not defined in its tag list.
		/// </summary>
		public bool CompareTag(string t) { return m_GameObject.tag == t; }

		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public Component[] GetComponents(Type type) { return m_GameObject.GetComponents(type); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			m_GameObject.SendMessage(methodName, value, options);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			m_GameObject.SendMessage(methodName, null, options);
		}
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool onEnableCalled;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (!awoken || m_GameObject == null || !m_GameObject.activeInHierarchy) return;
				if (value) Scene.EnableBehaviour(this);
				else Scene.DisableBehaviour(this);
			}
		}

		public bool isActiveAndEnabled { get { return this && m_Enabled && onEnableCalled && m_GameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) return null;
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!", this);
				return null;
			}
			return Scene.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			IEnumerator routine = Scene.CallMethod(this, methodName, value, true) as IEnumerator;
			return routine == null ? null : StartCoroutine(routine);
		}

		public void StopAllCoroutines() { Scene.StopCoroutines(this, c => true); }

		public void Invoke(string methodName, float time) { Scene.AddInvoke(this, methodName, time); }

		public void CancelInvoke() { Scene.CancelInvokes(this, null); }

		public void CancelInvoke(string methodName) { Scene.CancelInvokes(this, methodName); }

		public bool IsInvoking(string methodName) { return Scene.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
