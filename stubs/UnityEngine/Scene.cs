// Stand-in for the Unity engine: the scene that holds the live objects, and the player loop that sends
// the Unity messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), runs coroutines
// and Invokes and destroys objects at the end of the frame. EngineHost drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Scene
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Action> frameTicks = new List<Action>();
		internal static int buildingAsset;
		internal static int loadingScene;
		static int creationCounter;

		class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
		}

		internal static void Clear()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroy.Clear();
			frameTicks.Clear();
			buildingAsset = 0;
			loadingScene = 0;
		}

		internal static int Register(GameObject go)
		{
			if (!go.isAsset) objects.Add(go);
			return ++creationCounter;
		}

		internal static void RegisterComponents(GameObject go)
		{
			foreach (Component c in go.components) if (c is MonoBehaviour mb) behaviours.Add(mb);
		}

		internal static bool IsLive(GameObject go)
		{
			return !go.destroyed && !go.isAsset && (go.transform == null || !go.transform.root.gameObject.isAsset);
		}

		internal static IEnumerable<GameObject> LiveObjects()
		{
			foreach (GameObject go in objects.ToArray()) if (IsLive(go)) yield return go;
		}

		internal static IEnumerable<Object> FindAll(Type type)
		{
			foreach (GameObject go in LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) { yield return go; continue; }
				foreach (Component c in go.components.ToArray()) if (c && type.IsInstanceOfType(c)) yield return c;
			}
		}

		#region Components and messages

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
			{
				Debug.LogError("AddComponent asking for invalid type " + type);
				return null;
			}
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
					if (t != null && go.GetComponent(t) == null) AddComponent(go, t);
			Component c = (Component)RuntimeHelpers.GetUninitializedObject(type);
			c.m_GameObject = go;
			ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			ctor.Invoke(c, null);
			go.components.Add(c);
			if (c is MonoBehaviour mb) behaviours.Add(mb);
			if (c is Behaviour b && IsLive(go) && loadingScene == 0 && go.activeInHierarchy) AwakeAndEnable(b);
			return c;
		}

		internal static void AwakeAndEnable(Behaviour b)
		{
			GameObject go = b.gameObject;
			if (!b.awoken)
			{
				b.awoken = true;
				Message(b, "Awake");
			}
			if (b && b.enabled && !b.onEnableCalled && go.activeInHierarchy)
			{
				b.onEnableCalled = true;
				Message(b, "OnEnable");
			}
		}

		/// <summary>The object became active in the hierarchy: Awake and OnEnable down from it.</summary>
		internal static void Activate(GameObject go)
		{
			if (loadingScene > 0 || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b && b && go.activeInHierarchy) AwakeAndEnable(b);
			foreach (Transform child in go.transform)
				if (child && child.gameObject.activeSelf) Activate(child.gameObject);
		}

		/// <summary>The object left the hierarchy's active state: OnDisable down from it; coroutines and Invokes stop.</summary>
		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is Behaviour b && b.onEnableCalled) DisableBehaviour(b);
				if (c is MonoBehaviour mb)
				{
					StopCoroutines(mb, co => true);
					CancelInvokes(mb, null);
				}
			}
			foreach (Transform child in go.transform)
				if (child && child.gameObject.activeSelf) Deactivate(child.gameObject);
		}

		internal static void EnableBehaviour(Behaviour b)
		{
			if (b.onEnableCalled) return;
			b.onEnableCalled = true;
			Message(b, "OnEnable");
		}

		internal static void DisableBehaviour(Behaviour b)
		{
			if (!b.onEnableCalled) return;
			b.onEnableCalled = false;
			Message(b, "OnDisable");
		}

		/// <summary>Finishes a scene load: Awake and OnEnable for every active object that has not had them.</summary>
		internal static void AwakeLoaded()
		{
			foreach (GameObject go in LiveObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is Behaviour b && b && go.activeInHierarchy) AwakeAndEnable(b);
		}

		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

		/// <summary>The methods of that name declared by the most derived type that declares one.</summary>
		static MethodInfo[] FindMethods(Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			found = new MethodInfo[0];
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
			{
				List<MethodInfo> list = new List<MethodInfo>();
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
				if (list.Count > 0) { found = list.ToArray(); break; }
			}
			methodCache[(type, name)] = found;
			return found;
		}

		/// <summary>Calls a method by name, with the argument where it takes one. Returns NoMethod when there is none.</summary>
		internal static object CallMethod(object target, string name, object arg, bool hasArg)
		{
			MethodInfo[] methods = FindMethods(target.GetType(), name);
			if (methods.Length == 0) return NoMethod;
			MethodInfo best = null;
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && hasArg && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) { best = m; break; }
				if (ps.Length == 0 && best == null) best = m;
			}
			if (best == null) best = methods[0];
			ParameterInfo[] bp = best.GetParameters();
			object[] args = bp.Length == 0 ? null : new[] { hasArg && (arg == null || bp[0].ParameterType.IsInstanceOfType(arg)) ? arg : (bp[0].HasDefaultValue ? bp[0].DefaultValue : null) };
			try
			{
				return best.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e, target as Object);
				return null;
			}
		}

		internal static readonly object NoMethod = new object();

		/// <summary>A Unity message: Start may be a coroutine.</summary>
		static void Message(Behaviour b, string name)
		{
			if (!b) return;
			if (b is IEngineMessages em) em.EngineMessage(name);
			object result = CallMethod(b, name, null, false);
			if (result is IEnumerator routine && b is MonoBehaviour mb && b.gameObject.activeInHierarchy) StartCoroutine(mb, routine);
		}

		internal static void SendMessage(GameObject go, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			if (go.activeInHierarchy)
			{
				foreach (Component c in go.components.ToArray())
				{
					if (!(c is MonoBehaviour mb) || !mb || !mb.enabled) continue;
					if (CallMethod(mb, name, value, true) != NoMethod) received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!", go);
		}

		#endregion

		#region Coroutines and Invokes

		/// <summary>
		/// Unlike Unity, which refuses with an error when the game object is inactive, this starts
		/// the coroutine anyway and runs it to its first yield.
		/// </summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			while (true)
			{
				if (c.done) return;
				if (!c.owner) { c.done = true; return; }
				bool more;
				try { more = c.routine.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogException(e, c.owner);
					more = false;
				}
				if (!more) { c.done = true; return; }
				object y = c.routine.Current;
				c.waitFrame = Time.frameCount;
				c.child = null;
				c.endOfFrame = false;
				c.seconds = -1f;
				c.operation = null;
				if (y is WaitForSeconds w) c.seconds = Time.time + w.seconds;
				else if (y is WaitForEndOfFrame) c.endOfFrame = true;
				else if (y is AsyncOperation op) c.operation = op;
				else if (y is Coroutine co) { c.child = co; if (co.done) continue; }
				else if (y is IEnumerator e) { c.child = StartCoroutine(c.owner, e); if (c.child.done) continue; }
				return;
			}
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			if (c.endOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (c.child != null) return c.child.done;
			if (c.operation != null) return c.operation.isDone;
			if (Time.frameCount <= c.waitFrame) return false;
			return c.seconds < 0f || Time.time >= c.seconds;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			bool again = true;
			while (again)
			{
				again = false;
				foreach (Coroutine c in coroutines.ToArray())
				{
					if (c.done || !Ready(c, endOfFrame)) continue;
					bool viaChild = c.child != null;
					Advance(c);
					if (viaChild) again = true;
				}
				coroutines.RemoveAll(c => c.done);
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == (object)owner && which(c)) c.done = true;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time)
		{
			invokes.Add(new InvokeEntry { owner = owner, method = method, due = Time.time + time });
		}

		internal static void CancelInvokes(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return invokes.Exists(i => i.owner == (object)owner && i.method == method);
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || Time.time < i.due) continue;
				invokes.Remove(i);
				if (!i.owner) { invokes.Remove(i); continue; }
				if (CallMethod(i.owner, i.method, null, false) == NoMethod)
					Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}

		#endregion

		#region Frame loop

		internal static void RunStarts()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.started || !mb || !mb.isActiveAndEnabled) continue;
				mb.started = true;
				Message(mb, "Start");
			}
		}

		/// <summary>
		/// The loop has no FixedUpdate or physics step, which Unity runs before Update.
		/// </summary>
		internal static void Frame()
		{
			RunStarts();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && mb.isActiveAndEnabled) Message(mb, "Update");
			RunInvokes();
			RunCoroutines(false);
			foreach (Action tick in frameTicks.ToArray()) tick();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && mb.isActiveAndEnabled) Message(mb, "LateUpdate");
			// Destroyed objects are gone before rendering, so before WaitForEndOfFrame resumes.
			ProcessDestroys();
			RunCoroutines(true);
			ProcessDestroys();
		}

		#endregion

		#region Destruction

		internal static void QueueDestroy(Object obj, float time)
		{
			pendingDestroy.Add(new KeyValuePair<Object, float>(obj, time));
		}

		static void ProcessDestroys()
		{
			foreach (KeyValuePair<Object, float> p in pendingDestroy.ToArray())
			{
				if (p.Value > Time.time) continue;
				pendingDestroy.Remove(p);
				if (p.Key) DestroyNow(p.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy) Deactivate(go);
				CallOnDestroy(go);
				// Removed before it is marked: a destroyed object no longer equals itself.
				Transform parent = go.transform.m_Parent;
				if (parent != null) parent.children.Remove(go.transform);
				MarkDestroyed(go);
			}
			else if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted.");
			}
			else if (obj is Component c)
			{
				if (c is Behaviour b)
				{
					if (b.onEnableCalled) DisableBehaviour(b);
					if (b.awoken) Message(b, "OnDestroy");
				}
				c.gameObject.components.Remove(c);
				MarkDestroyed(c);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		static void CallOnDestroy(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b && b.awoken && !b.destroyed) Message(b, "OnDestroy");
			foreach (Transform child in go.transform) CallOnDestroy(child.gameObject);
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (Transform child in go.transform) MarkDestroyed(child.gameObject);
			foreach (Component c in go.components.ToArray()) MarkDestroyed(c);
			go.destroyed = true;
			objects.Remove(go);
		}

		static void MarkDestroyed(Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour mb)
			{
				StopCoroutines(mb, co => true);
				CancelInvokes(mb, null);
				behaviours.Remove(mb);
			}
		}

		#endregion
	}

	/// <summary>Engine components that follow their own messages (not Unity API).</summary>
	internal interface IEngineMessages
	{
		void EngineMessage(string message);
	}
}
