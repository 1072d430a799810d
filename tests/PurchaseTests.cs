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
		App.Player = new Player();
		manager.PurchaseNotified += (success, p) => (success ? paid : failed).Add(p);
	}

	[Fact]
	public void FacebookPurchaseIsConsumedOnceCompletedAndKeptOnThePlayer()
	{
		var bridge = new FacebookPurchaseBridge(manager);
		Assert.True(manager.Initialized);
		bridge.Purchase("slots_credits3");
		Assert.Equal("slots_credits3", UnityBridge.PendingSku);
		Assert.Empty(paid.Concat(failed));
		UnityBridge.Pay();
		var p = Assert.Single(paid);
		Assert.Equal(("slots_credits3", "signed.slots_credits3"), (p.Sku, p.Signature));
		Assert.Contains("\"status\":\"completed\"", p.OriginalJson);
		Assert.Equal(9.99f, App.Player.LastPurchasePrice);
		Assert.Equal(9.99f, PlayerPrefs.GetFloat("player_total_purchase"));
	}

	[Fact]
	public void AnyOtherFacebookAnswerIsAUserCancelledFailure()
	{
		var bridge = new FacebookPurchaseBridge(manager);
		bridge.Purchase("slots_credits3");
		UnityBridge.Decline("canceled", "User canceled the order");
		bridge.OnPurchaseResponse("{\"package_tag\":\"slots_credits3\"}");
		bridge.OnPurchaseResponse("");
		Assert.Empty(paid);
		Assert.Equal(new[] { "User canceled the order", "", "" }, failed.Select(f => f.ErrorMessage));
		Assert.All(failed, f => Assert.Equal(NativePurchaseErrorCode.User_Cancelled, f.ErrorCode));
		Assert.Equal(0f, App.Player.TotalPurchase);
	}

	[Fact]
	public void MacAndMetroBridgesReachNoStore()
	{
		new MacPurchasesBridge(manager).Purchase("slots_credits3");
		new MetroPurchasesBridge(manager).Purchase("slots_credits3");
		Assert.False(manager.Initialized);
		Assert.Empty(paid.Concat(failed));
		Assert.Null(UnityBridge.PendingSku);
	}
}
