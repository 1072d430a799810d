using UnityEngine;

public class OnDisableRefreshKeys : MonoBehaviour
{
    public OnDisableRefreshKeys()
    {
    }

    // Posting a notification so stats are refreshed when returning to main menu
    void OnDisable()
    {
        // Fires on every disable, including when the object is destroyed or its scene unloads.
        NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
    }
}
