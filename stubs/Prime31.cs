// Stand-in for the Prime31 Google in-app billing plug-in: answers unpaid (no purchases, no products); only a test raises a purchase.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
		public override string ToString() => "<GooglePurchase> productId: " + productId;
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public string price;
	}

	public static class GoogleIAB
	{
		public static void init(string publicKey) => Host.Write("GoogleIAB.init");
		public static void setAutoVerifySignatures(bool shouldVerify) { }
		public static void queryInventory(string[] skus) => Host.Post(() => GoogleIABManager.InventoryQueried(new List<GooglePurchase>(), new List<GoogleSkuInfo>()));
		public static void purchaseProduct(string sku) => Host.Write("GoogleIAB.purchaseProduct " + sku + ": not bought (billing stand-in)");
	}

	public static class GoogleIABManager
	{
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
#pragma warning disable CS0414 // never raised: nothing is bought here
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
#pragma warning restore CS0414
		public static event Action<GooglePurchase> purchaseSucceededEvent;

		static GoogleIABManager()
		{
			Host.Resetting += () =>
			{
				queryInventorySucceededEvent = null;
				purchaseCompleteAwaitingVerificationEvent = null;
				purchaseSucceededEvent = null;
			};
		}

		// The stand-in answers with no purchases; a test's own call may answer with owned ones (a restore).
		public static void InventoryQueried(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) => queryInventorySucceededEvent?.Invoke(purchases, skus);

		// For tests only: a purchase the store has completed. Nothing in the stand-in calls it.
		public static void RaisePurchaseSucceeded(GooglePurchase purchase) => purchaseSucceededEvent?.Invoke(purchase);
	}

	public static class Utils
	{
		public static void logObject(object obj) => Host.Write(obj is IEnumerable list ? "[" + string.Join(", ", list.Cast<object>()) + "]" : "" + obj);
	}
}
