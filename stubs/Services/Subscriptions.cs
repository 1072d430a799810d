// Stands in for the subscriptions feature (a daily reward collected through the game server) and its
// window. The server runs in-process: a collect goes through unless the host made it unreachable.
using UnityEngine;

public class SubscriptionHandler : MonoSingleton<SubscriptionHandler>
{
	public int collected;

	public void ForceCollectWithServer()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) collected++;
	}
}

public class SubscriptionWindow : MonoBehaviour
{
}
