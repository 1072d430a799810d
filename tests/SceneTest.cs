using System;
using System.Globalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with the engine's clock, prefs and log new, and fails if a
/// script threw while the host ran it (Unity would only log it).
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected SceneTest()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		EngineHost.Reset();
	}

	public virtual void Dispose()
	{
		var exceptions = EngineHost.Logged(LogType.Exception);
		EngineHost.Reset();
		Assert.Empty(exceptions);
	}

	/// <summary>A scene object, under parent when one is given.</summary>
	protected static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>Builds objects as a scene holds them: fields set before Awake and OnEnable.</summary>
	protected static T Load<T>(Func<T> build)
	{
		T result = default(T);
		EngineHost.LoadScene(() => result = build());
		return result;
	}

	protected static void Click(GameObject go) { go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver); }
}

/// <summary>Records the notifications the game posts, by the names it was registered for.</summary>
public class NotificationRecorder : MonoBehaviour
{
	public readonly System.Collections.Generic.List<Notification> received = new System.Collections.Generic.List<Notification>();

	public static NotificationRecorder Listen(params string[] names)
	{
		var recorder = new GameObject("recorder").AddComponent<NotificationRecorder>();
		foreach (var name in names) NotificationCenter.DefaultCenter.AddObserver(recorder, name);
		return recorder;
	}

	public System.Collections.Generic.List<string> Names => received.ConvertAll(n => n.name);

	void UpdatePlayerStats(Notification n) => received.Add(n);
	void ShowRespinCounter(Notification n) => received.Add(n);
	void OnHideBetControls(Notification n) => received.Add(n);
	void OnShowBetControls(Notification n) => received.Add(n);
}
