using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PurchaseTests : SceneTest
{
	readonly InAppPurchasesManager manager = new InAppPurchasesManager();
	readonly List<NativePurchase> paid = new List<NativePurchase>(), failed = new List<NativePurchase>();

	public PurchaseTests()
	{
		App.Player = new Player { credits = 1000m };
		Handlers.Reset<InAppPurchasesManager>();
		Handlers.Reset<VipHandler>();
		manager.PurchaseNotified += Record;
	}

	/// <summary>The game's manager, made on the platform the test set; it reports to the test's lists too.</summary>
	InAppPurchasesManager GamesManager
	{
		get
		{
			var game = DefaultHandler<InAppPurchasesManager>.Instance;
			// Removing before adding keeps a single subscription however often the property is
			// read, so each purchase lands in the lists once.
			game.PurchaseNotified -= Record;
			game.PurchaseNotified += Record;
			return game;
		}
	}

	/// <summary>
	/// The bool picks the list: true appends to paid, false to failed.
	/// </summary>
	void Record(bool success, NativePurchase p) => (success ? paid : failed).Add(p);

	public override void Dispose()
	{
		Handlers.Reset<InAppPurchasesManager>();
		base.Dispose();
	}

	[Fact]
	public void TheGamesFacebookPurchaseGoesThroughTheWebBridgeAndGrantsTheCreditsOnceCompleted()
	{
		EngineHost.SetPlatform(RuntimePlatform.WebGLPlayer);
		Assert.IsType<FacebookPurchaseBridge>(GamesManager.Bridge);
		Assert.True(GamesManager.Initialized);
		PurchaseProxy.Purchase("slots_credits3");
		Assert.Equal("slots_credits3", UnityBridge.PendingSku);
		Assert.Empty(paid.Concat(failed));
		UnityBridge.Pay();
		var p = Assert.Single(paid);
		Assert.Equal(("slots_credits3", "signed.slots_credits3"), (p.Sku, p.Signature));
		Assert.Contains("\"status\":\"completed\"", p.OriginalJson);
		// The package's price is kept both on the player and in the stored running total.
		Assert.Equal(9.99f, App.Player.LastPurchasePrice);
		Assert.Equal(9.99f, PlayerPrefs.GetFloat("player_total_purchase"));
		// 1000 starting credits plus 120 from slots_credits3 gives 1120.
		Assert.Equal(1120m, App.Player.credits);
	}

	[Fact]
	public void AnyOtherFacebookAnswerIsAUserCancelledFailure()
	{
		var bridge = new FacebookPurchaseBridge(manager);
		bridge.Purchase("slots_credits3");
		UnityBridge.Decline("canceled", "User canceled the order");
		// A response without a completed status and an empty response both count as user-cancelled
		// failures with an empty message, after the decline's own message.
		bridge.OnPurchaseResponse("{\"package_tag\":\"slots_credits3\"}");
		bridge.OnPurchaseResponse("");
		Assert.Empty(paid);
		Assert.Equal(new[] { "User canceled the order", "", "" }, failed.Select(f => f.ErrorMessage));
		Assert.All(failed, f => Assert.Equal(NativePurchaseErrorCode.User_Cancelled, f.ErrorCode));
		Assert.Equal(0f, App.Player.TotalPurchase);
	}

	[Theory]
	[InlineData(RuntimePlatform.OSXPlayer, typeof(MacPurchasesBridge))]
	[InlineData(RuntimePlatform.WSAPlayerARM, typeof(MetroPurchasesBridge))]
	[InlineData(RuntimePlatform.WindowsEditor, typeof(PurchasesBridge))]
	public void APurchaseWaitsAtThePlatformStoreUntilPaidThenGrantsThePackageWithItsVipBonus(RuntimePlatform platform, Type bridge)
	{
		EngineHost.SetPlatform(platform);
		// With 500 VIP points the package grants 66 credits, and with the points cleared below it
		// grants 55.
		App.Player.VipPonts = 500;
		var score = Make("score").AddComponent<PlayerScore>();
		score.creditsLabel = Make("credits").AddComponent<UILabel>();
		Assert.IsType(bridge, GamesManager.Bridge);
		PurchaseProxy.Purchase("slots_credits2");
		Assert.Equal("slots_credits2", PlatformStore.PendingSku);
		// A decline records one failure and leaves credits and the purchase total unchanged; the
		// second purchase stays pending until Pay.
		PlatformStore.Decline("canceled");
		Assert.Equal("canceled", Assert.Single(failed).ErrorMessage);
		Assert.Equal((1000m, 0f), (App.Player.credits, App.Player.TotalPurchase));
		PurchaseProxy.Purchase("slots_credits2");
		Assert.Empty(paid);
		PlatformStore.Pay();
		Assert.Equal("slots_credits2", Assert.Single(paid).Sku);
		// The score label follows the credits with digit grouping, 1066 becoming "1,066" under the
		// invariant culture SceneTest sets.
		Assert.Equal((1066m, "1,066"), (App.Player.credits, score.creditsLabel.text));
		Assert.Equal("slots_credits2: 66", App.Player.DebugTracedCreditGains.Last());
		App.Player.VipPonts = 0;
		PurchaseProxy.Purchase("slots_credits2");
		PlatformStore.Pay();
		Assert.Equal("slots_credits2: 55", App.Player.DebugTracedCreditGains.Last());
	}
}
