using UnityEngine;

/// <summary>
/// The window with the club's report of the day before, opened after a club day rolls over. Its
/// content is its prefab's.
/// </summary>
public class UIClubsDailyReport : MonoBehaviour
{
}
