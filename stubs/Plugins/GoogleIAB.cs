// Stand-in for the Google Play billing plug-in (no store): purchases answer unpaid unless a test grants one; results come through GoogleIABManager's events on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
}

public static class GoogleIAB
{
	public static readonly List<string> owned = new List<string>(); // product ids bought and not consumed
	static readonly List<string> granted = new List<string>();
	static bool logging;

	// Test hooks only: no game or host code calls them.
	public static void TestGrantNextPurchase(string sku) { granted.Add(sku); }
	public static void TestReset() { owned.Clear(); granted.Clear(); GoogleIABManager.Unsubscribe(); }

	/// <summary>
	/// publicKey is ignored here; on a device, the plug-in uses it to check the signatures of
	/// Google Play purchases.
	/// </summary>
	public static void init(string publicKey)
	{
		Log("init");
		PluginDispatcher.Later(GoogleIABManager.OnBillingSupported);
	}

	public static void enableLogging(bool shouldEnable) { logging = shouldEnable; }

	public static void queryInventory(string[] skus)
	{
		Log("queryInventory " + string.Join(",", skus));
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		foreach (string sku in owned)
			if (Array.IndexOf(skus, sku) != -1) purchases.Add(new GooglePurchase { productId = sku });
		// The sku details list is always empty here, whereas on a device it carries Google Play's
		// product details for the requested skus.
		PluginDispatcher.Later(() => GoogleIABManager.OnQueryInventory(purchases, new List<GoogleSkuInfo>()));
	}

	public static void purchaseProduct(string sku)
	{
		Log("purchaseProduct " + sku);
		string error = owned.Contains(sku) ? sku + ": item already owned"
			: !granted.Remove(sku) ? sku + ": purchase cancelled, it was not paid" : null;
		if (error == null) owned.Add(sku);
		PluginDispatcher.Later(() => GoogleIABManager.OnPurchase(sku, error));
	}

	public static void consumeProduct(string sku)
	{
		Log("consumeProduct " + sku);
		string error = owned.Remove(sku) ? null : sku + ": cannot consume, it has not been purchased";
		PluginDispatcher.Later(() => GoogleIABManager.OnConsume(sku, error));
	}

	static void Log(string call)
	{
		if (logging) Debug.Log("GoogleIAB: " + call);
	}
}

#pragma warning disable 67, 414 // the unsupported, failed-query and awaiting-verification answers never happen here
public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	// A fresh plug-in has no listeners: those of an earlier game's store control go with it.
	internal static void Unsubscribe()
	{
		billingSupportedEvent = null; billingNotSupportedEvent = null; queryInventorySucceededEvent = null; queryInventoryFailedEvent = null;
		purchaseCompleteAwaitingVerificationEvent = null; purchaseSucceededEvent = null; purchaseFailedEvent = null;
		consumePurchaseSucceededEvent = null; consumePurchaseFailedEvent = null;
	}

	internal static void OnBillingSupported() { billingSupportedEvent?.Invoke(); }

	internal static void OnQueryInventory(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		queryInventorySucceededEvent?.Invoke(purchases, skus);
	}

	internal static void OnPurchase(string sku, string error)
	{
		if (error == null) purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
		else purchaseFailedEvent?.Invoke(error);
	}

	internal static void OnConsume(string sku, string error)
	{
		if (error == null) consumePurchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
		else consumePurchaseFailedEvent?.Invoke(error);
	}
}
