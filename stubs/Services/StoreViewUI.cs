// Stand-in for the store's user interface. It counts the times it was asked to show the chain bonus window
// and to refresh its tabs.
public class StoreViewUI
{
	private static StoreViewUI instance = new StoreViewUI();

	public int ChainBonusWindowsShown;
	public int TabsRefreshed;

	public static StoreViewUI GetInstance() { return instance; }

	public void ShowChainBonusWindow() { ChainBonusWindowsShown++; }

	public void RefreshTabs() { TabsRefreshed++; }
}
