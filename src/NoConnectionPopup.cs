using System.Collections;
using UnityEngine;

/// <summary>
/// Tells the player a request did not reach the server. Its retry and main-menu buttons post
/// "OnNoConnectionPopupEvent" with the screen that opened it ("origin") and the answer ("event": 1 retry,
/// 0 main menu), and close it. One is open at a time; a later failure reuses it.
/// </summary>
public class NoConnectionPopup : MonoBehaviour
{
	public UILabel messageLabel;
	public GameObject retryButton;
	public GameObject mainMenuButton;
	public string origin;

	private static NoConnectionPopup openPopup;

	public static void ShowPopup(string origin, string message = null)
	{
		if (openPopup == null)
			openPopup = ConnectionlessPopupManager.EnableWindow<NoConnectionPopup>();
		openPopup.origin = origin;
		openPopup.messageLabel.text = message ?? Localization.Localize("no_connection", "Connection failed. Please try again.");
	}

	void Awake()
	{
		UIEventListener.Get(retryButton).onClick += go => Answer(1);
		UIEventListener.Get(mainMenuButton).onClick += go => Answer(0);
	}

	private void Answer(int which)
	{
		Destroy(gameObject);
		NotificationCenter.DefaultCenter.PostNotification(this, "OnNoConnectionPopupEvent", new Hashtable { { "origin", origin }, { "event", which } });
	}
}
