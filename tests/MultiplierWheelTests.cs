/*
 * Tests MultiplierWheelWindow from offer to spin to close. Open builds the window by giving every
 * public UILabel and GameObject field a new child, then adds the wheel, purchase button, coin
 * effects and the managers that place coin stacks. The constructor resets the player, the cached
 * store and VIP handlers, the wheel weights and the bound feature, a 1,000,000 "BIG WIN". It also
 * routes the spin and close reports into lists that the test reads.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MultiplierWheelTests : SceneTest
{
	/// <summary>
	/// A copy of the weights is taken once when the class loads, so a test that swaps in its own
	/// weights cannot affect later tests.
	/// </summary>
	static readonly int[] weights = (int[])Economy.multiplierWheelWeights.Clone();
	readonly List<Hashtable> spun = new List<Hashtable>(), closed = new List<Hashtable>();
	Transform coinSpawn;

	public MultiplierWheelTests()
	{
		App.Player = new Player();
		Handlers.Reset<InAppPurchasesManager>();
		Handlers.Reset<VipHandler>();
		Economy.multiplierWheelWeights = weights;
		MultiplierWheelWindow.HandlePurchased = delegate { };
		MultiplierWheelWindow.HandlePurchaseFailed = delegate { };
		MultiplierWheelManager.boundFeatureWin = "BIG WIN";
		MultiplierWheelManager.boundFeatureName = "Big Win";
		MultiplierWheelManager.boundFeatureAmount = 1000000m;
		MultiplierWheelManager.boundFeatureCollects = true;
		// The manager's spin and close hooks append their hashtables to these lists.
		MultiplierWheelManager.onMultiplierSpun = spun.Add;
		MultiplierWheelManager.onMultiplierClosed = closed.Add;
		BigWinCollectionsManager.lastMachineName = "Vampire";
		BigWinCollectionsManager.SavedWins.Clear();
		ChallengeTracker.Instance = new ChallengeTracker();
		ChainBonusHandler.isBonusEnabled = false;
	}

	MultiplierWheelWindow Open() => Load(() =>
	{
		var root = Make("MultiplierWheelWindow");
		var w = root.AddComponent<MultiplierWheelWindow>();
		foreach (var f in typeof(MultiplierWheelWindow).GetFields())
		{
			if (f.FieldType == typeof(UILabel)) f.SetValue(w, Make(f.Name, root).AddComponent<UILabel>());
			if (f.FieldType == typeof(GameObject)) f.SetValue(w, Make(f.Name, root));
		}
		w.spinnableWheel = Make("wheel", root).AddComponent<SpinnableWheelManager>();
		// One wedge label is made for each Economy.multiplierWheelValues entry.
		w.spinnableWheel.wedgeLabels = Economy.multiplierWheelValues.Select(v => Make("wedge", root).AddComponent<UILabel>()).ToArray();
		w.spinButton.AddComponent<BoxCollider>();
		w.purchaseButton.AddComponent<BoxCollider>();
		w.purchaseButton.AddComponent<UIButton>();
		w.purchaseButton.AddComponent<ButtonOpenStore>();
		w.winAmountCountup = Make("count", root).AddComponent<TickUpLabel>();
		w.collectionDisplay = Make("collection", root).AddComponent<BigWinCollectionDisplay>();
		w.collectionDisplay.winsLabel = w.collectionDisplay.gameObject.AddComponent<UILabel>();
		var lights = Make("lights");
		foreach (var clip in new[] { "idle", "travelingEveryFive", "allOff" }) lights.AddComponent<Animation>().AddClip(new AnimationClip(), clip);
		w.lightEffects = lights.AddComponent<LightEffectsAnim>();
		w.fallingCoinsEffect = Make("coins", root).AddComponent<ParticleSystem>();
		var managers = Make("managers");
		managers.AddComponent<CoinStackManager>().coinStackPrefab = EngineHost.Prefab("stack");
		var positions = managers.AddComponent<TransformPositionManager>();
		coinSpawn = Make("spawn").transform;
		// The coin spawn sits at 3,1,0 under the name BASE_COIN_STACK_SPAWNS, and closing the
		// window is expected to place the first coin stack there.
		coinSpawn.position = new Vector3(3, 1, 0);
		positions.names = new[] { "BASE_COIN_STACK_SPAWNS" };
		positions.transforms = new[] { coinSpawn };
		return w;
	});

	static string Amount(MultiplierWheelWindow w) => w.winAmountCountup.GetComponent<UILabel>().text;

	[Fact]
	public void OpeningBuildsTheWheelOnceAndOffersAPackageAtOrAboveTheLastPurchase()
	{
		App.Player.LastPurchasePrice = 50f;
		App.Player.VipPonts = 100;
		var w = Open();
		EngineHost.StepSeconds(2f);
		// Wedges 0, 1 and 6 read 1, 1.5 and 10, each followed by "X".
		Assert.Equal(new[] { "1\nX", "1.5\nX", "10\nX" }, w.spinnableWheel.wedgeLabels.Where((l, i) => i < 2 || i == 6).Select(l => l.text));
		Assert.Equal(("BIG WIN", "MULTIPLY YOUR BIG WIN"), (w.winTypeText.text, w.multiplyYourWinTypeText.text));
		// With a 50 last purchase and 100 VIP points, the offer is the 99.99 package showing 1,540
		// credits.
		Assert.Equal(("$99.99", "1,540", "1,000,000"), (w.packagePriceText.text, w.packageCreditsAmountText.text, Amount(w)));
		Assert.StartsWith("Make a $99.99 purchase", w.purchaseDescriptionText.text);
		Assert.True(w.wheelSpinPopup.activeSelf && w.cancelButton.activeSelf);
		Assert.False(w.wheelPurchasePopup.activeSelf || w.leftSpinsCounterText.gameObject.activeSelf);
		w.spinnableWheel.wedgeLabels[0].text = "kept";
		w.gameObject.SetActive(false);
		w.gameObject.SetActive(true);
		// Re-enabling the window keeps the edited wedge text, so the wheel is only built once.
		Assert.Equal("kept", w.spinnableWheel.wedgeLabels[0].text);
	}

	[Fact]
	public void BelowNineNinetyNineTheOfferFallsBackToIt()
	{
		var w = Open();
		Assert.Equal(("$9.99", "120"), (w.packagePriceText.text, w.packageCreditsAmountText.text));
		// With no last purchase, the offer is 9.99 for 120 credits at priceIndex 2.
		Assert.Equal(2, MultiplierWheelWindow.priceIndex);
	}

	[Fact]
	public void APaidPurchaseGrantsASpinThatMultipliesTheWinAndCloseReportsIt()
	{
		App.Player.LastPurchasePrice = 50f;
		var w = Open();
		Click(w.spinButton);
		// Without a paid spin, the spin button opens the purchase popup.
		Assert.True(w.wheelPurchasePopup.activeSelf);
		Assert.False(w.wheelSpinPopup.activeSelf);
		var buy = w.purchaseButton.GetComponent<UIButton>();
		Click(w.purchaseButton);
		Assert.False(buy.isEnabled);
		// Clicking buy disables the button until the store answers, and the pending SKU is
		// slots_credits6.
		Assert.Equal("slots_credits6", PlatformStore.PendingSku);
		PlatformStore.Decline("canceled");
		MultiplierWheelWindow.HandlePurchased(49.99f);
		// After the decline and a purchase report of 49.99, the buy button is enabled again and
		// cancel is still shown.
		Assert.True(buy.isEnabled && w.cancelButton.activeSelf);
		Click(w.purchaseButton);
		Click(w.closePurchaseButton);
		Click(w.spinButton);
		Click(w.purchaseButton);
		PlatformStore.Pay();
		Assert.True(w.wheelSpinPopup.activeSelf && buy.isEnabled);
		Assert.False(w.cancelButton.activeSelf);
		Assert.Equal("1 SPIN REMAINING", w.leftSpinsCounterText.text);
		// A paid purchase gives one spin, hides cancel and leaves the player with 1400 credits.
		Assert.Equal(1400m, App.Player.credits);

		// All weight is on wedge 6, the 10 wedge, so the spin must land there: 1,000,000 × 10 =
		// 10,000,000.
		Economy.multiplierWheelWeights = new[] { 0, 0, 0, 0, 0, 0, 1 };
		int saves = EngineHost.PrefsSaves;
		Click(w.spinButton);
		// The spin button's collider is off while the wheel turns and comes back within five
		// seconds.
		Assert.False(w.spinButton.GetComponent<Collider>().enabled);
		EngineHost.StepSeconds(5f);
		Assert.True(w.spinButton.GetComponent<Collider>().enabled && w.cancelButton.activeSelf);
		var report = Assert.Single(spun);
		Assert.Equal((10000000m, 10m), ((decimal)report["newreward"], (decimal)report["multiplier"]));
		Assert.Equal("10,000,000", Amount(w));
		Assert.Equal(new[] { 10000000m }, ChallengeTracker.Instance.BigWins);
		Assert.Equal(1, ChallengeTracker.Instance.MultiplierWheel10xWins);
		// The spin saves prefs, plays falling coins and adds one win to the collection display.
		Assert.True(EngineHost.PrefsSaves > saves && w.fallingCoinsEffect.isPlaying);
		Assert.Equal("1", w.collectionDisplay.winsLabel.text);

		Click(w.cancelButton);
		var close = Assert.Single(closed);
		// Cancel reports the multiplied amount and the last multiplier.
		Assert.Equal((10000000m, 10m), ((decimal)close["currentAmount"], (decimal)close["last_multiplier"]));
		Assert.Equal(coinSpawn.position, CoinStackManager.Instance.transform.GetChild(0).position);
		int chainWindows = StoreViewUI.GetInstance().ChainBonusWindowsShown;
		ChainBonusHandler.isBonusEnabled = true;
		w.gameObject.SetActive(false);
		// With chain bonuses enabled, hiding the window shows one more chain bonus window.
		Assert.Equal(chainWindows + 1, StoreViewUI.GetInstance().ChainBonusWindowsShown);
	}
}

static class Handlers
{
	/// <summary>Drops the handler DefaultHandler keeps, so the next use makes a new one.</summary>
	public static void Reset<T>() where T : class, new()
	{
		// Nulls the private static instance field of DefaultHandler<T>.
		typeof(DefaultHandler<T>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}
}
