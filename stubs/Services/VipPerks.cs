// Stands in for the VIP perks: the Friday gift for VIP players and the window of complimentary VIP
// perks. They keep whether the gift was collected and how often the perks were refreshed.
using UnityEngine;

public class VipFridayGift : MonoSingleton<VipFridayGift>
{
	public bool collected;

	public void QAHACK_CollectVipFridaGift()
	{
		collected = true;
	}
}

public class VIPComplimentaryPerkWindow : MonoBehaviour
{
	public int refreshes;

	public void HackRefreshPerks()
	{
		refreshes++;
	}
}
