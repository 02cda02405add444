/*
 * Exercises the ad, rating, feedback and analytics helpers in ConsoliPELDERIXUtills, the
 * PELDERIXInAppPurchases store and its purchase callbacks, and the Invector event types. Platform
 * and service calls are observed as lines the host writes to Play.Log. Store outcomes reach a test
 * buyer that records each callback. Store state is static, so the tests that create a store
 * destroy it at the end, and one test resets the store controller through reflection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Invector;
using Invector.ItemManager;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ServiceTests
{
	/// <summary>
	/// Records each callback as "paid" or "unpaid" plus the SKU, so both outcome and order can be
	/// asserted.
	/// </summary>
	class Buyer : MonoBehaviour, IGSSInAppPurchases
	{
		public readonly List<string> Heard = new List<string>();
		public void PurchaseSuccessful(string sku) => Heard.Add("paid " + sku);
		public void PurchaseFailed(string sku) => Heard.Add("unpaid " + sku);
	}

	/// <summary>
	/// An empty subclass, used only to put vActionListener's OnDoAction event on a component.
	/// </summary>
	class Listener : vActionListener
	{
	}

	[Fact]
	public void UtilsReachTheAdServiceThePhoneAndBothAnalytics()
	{
		Play.Level(1);
		// Play.Level steps one more frame after clearing the log, so the log is cleared again to
		// keep only the lines from these helper calls.
		Play.Log.Clear();
		ConsoliPELDERIXUtills.showAd(2);
		ConsoliPELDERIXUtills.showBanner();
		ConsoliPELDERIXUtills.hideBanner();
		ConsoliPELDERIXUtills.showExitAd();
		ConsoliPELDERIXUtills.showRewardedVideo();
		ConsoliPELDERIXUtills.openRateApp();
		ConsoliPELDERIXUtills.sendFeedbackEmail();
		ConsoliPELDERIXUtills.logScreen("Level 3");
		// The ad service must see exactly these four calls, in this order.
		Assert.Equal(new[] { "ConsoliAds.Show 2", "ConsoliAds.ShowBanner 0", "ConsoliAds.HideBanner", "ConsoliAds.Show 0" }, Play.Log.Where(line => line.StartsWith("ConsoliAds")));
		// The exit dialog and the no-video toast are reached through AndroidJavaClass calls.
		Assert.Contains(Play.Log, line => line.StartsWith("AndroidJavaClass") && line.EndsWith(".showExitDialog()"));
		Assert.Contains(Play.Log, line => line.StartsWith("AndroidJavaClass") && line.EndsWith(".showToast(No Video is Availble, Please Try Later.)"));
		// The feedback link joins the support address with a percent-encoded subject that names
		// the running platform, LinuxPlayer here.
		Assert.Equal(new[] { "Application.OpenURL " + ConsoliAds.Instance.RateUsURL(), "Application.OpenURL mailto:" + ConsoliAds.Instance.SupportEmail()
			+ "?subject=Issues%20With%3A%20Farm%20Platform%3A%20LinuxPlayer&body=Please%20Type%20Your%20Feedback%20Below" }, Play.Log.Where(line => line.StartsWith("Application")));
		// One logScreen call reaches both analytics services.
		Assert.Equal(new[] { "GameAnalytics.NewDesignEvent Level 3 1", "Analytics.CustomEvent Level 3" }, Play.Log.Where(line => line.Contains("Analytics.")));
	}

	[Fact]
	public void RemovedAdsAreHiddenAndNeverShownAgain()
	{
		Play.Level(1);
		Play.Log.Clear();
		ConsoliPELDERIXUtills.removeAds();
		ConsoliPELDERIXUtills.showAd(2);
		ConsoliPELDERIXUtills.showBanner();
		// Removal is stored as a RemoveAds pref of 1.
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		// After removal, showAd adds no ad line, and the only other line is a banner hide.
		Assert.Equal(new[] { "ConsoliAds.hideAllAds", "ConsoliAds.HideBanner" }, Play.Log.Where(line => line.StartsWith("ConsoliAds")));
	}

	static PELDERIXInAppPurchases Store()
	{
		// Made inactive so that SKUS is set before the store's scripts wake; activating it then
		// starts the store with both products.
		var store = Play.Make("Store").AddComponent<PELDERIXInAppPurchases>();
		store.SKUS = new List<SKU> { new SKU { ID = "coins", productType = ProductType.Consumable }, new SKU { ID = "noads", productType = ProductType.NonConsumable } };
		store.gameObject.SetActive(true);
		return store;
	}

	[Fact]
	public void OneStoreSurvivesSceneLoadsAndASecondIsDestroyed()
	{
		Play.Level(1);
		var first = Store();
		Play.Level(1);
		var second = Store();
		// One frame lets the second store wake and find the first.
		Play.Do("wait 0.02");
		// The first store outlived the scene load while the second was destroyed, and the static
		// instance still points at the first.
		Assert.True(first && second == null && PELDERIXInAppPurchases.instance == first);
		// Destroyed so that no surviving store leaks into later tests.
		Object.Destroy(first.gameObject);
	}

	[Fact]
	public void PurchasesReachTheCallerPaidOnlyWhenTheStorePays()
	{
		Play.Level(1);
		// Clears the private static controller so the store starts uninitialised.
		typeof(PELDERIXInAppPurchases).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		var buyer = Play.Make("Shopper").AddComponent<Buyer>();
		PELDERIXInAppPurchases.PurchaseItem("coins", buyer);
		// The attempt before any store exists fails with this log line and adds nothing to Heard,
		// as the final list of three shows.
		Assert.Contains("BuyProductID FAIL. Not initialized.", Play.Log);
		var store = Store();
		Play.Do("wait 0.02");
		// With the host store not paying, coins and noads report failure; gems is not among the
		// SKUs and gives no callback.
		foreach (var sku in new[] { "coins", "noads", "gems" })
			PELDERIXInAppPurchases.PurchaseItem(sku, buyer);
		UnityPurchasing.paysPurchases = true;
		PELDERIXInAppPurchases.PurchaseItem("noads", buyer);
		// Reset straight away, because the switch is static and later purchases should go back to
		// unpaid.
		UnityPurchasing.paysPurchases = false;
		Assert.Equal(new[] { "unpaid coins", "unpaid noads", "paid noads" }, buyer.Heard);
		Assert.Contains("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase", Play.Log);
		PELDERIXInAppPurchases.restorePurchases(buyer);
		Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = LinuxPlayer", Play.Log);
		// Restore is unsupported on LinuxPlayer and reaches the buyer with no callback.
		Assert.Equal(3, buyer.Heard.Count);
		Object.Destroy(store.gameObject);
	}

	[Fact]
	public void InvectorEventsCarryTheirArgumentsToListeners()
	{
		// Each Invector event must hand its arguments to listeners unchanged and in call order,
		// including a null equipment object.
		var (area, item, action, heard) = (new vEquipArea(), new vItem(), new vTriggerGenericAction(), new List<object>());
		var change = new OnChangeEquipmentEvent();
		change.AddListener((a, i) => heard.Add((a, i)));
		change.Invoke(area, item);
		var amount = new OnChangeItemAmount();
		amount.AddListener((i, n) => heard.Add((i, n)));
		amount.Invoke(item, 3);
		// onApplyAttribute is assigned here, because listeners are added to it next.
		var (handle, inventory, attribute) = (new OnHandleItemEvent(), new OnOpenCloseInventory(), new ApplyAttributeEvent { onApplyAttribute = new OnApplyAttribute() });
		handle.AddListener(heard.Add);
		inventory.AddListener(open => heard.Add(open));
		attribute.onApplyAttribute.AddListener(value => heard.Add(value));
		handle.Invoke(item);
		inventory.Invoke(true);
		attribute.onApplyAttribute.Invoke(7);
		var point = new EquipPoint();
		point.onInstantiateEquiment.AddListener(heard.Add);
		point.onInstantiateEquiment.Invoke(null);
		var listener = new GameObject("Listener").AddComponent<Listener>();
		// OnDoAction is assigned before a listener is added to it.
		listener.OnDoAction = new vActionListener.vOnActionHandle();
		listener.OnDoAction.AddListener(heard.Add);
		listener.OnDoAction.Invoke(action);
		Assert.Equal(new object[] { (area, item), (item, 3), item, true, 7, null, action }, heard);
	}
}
