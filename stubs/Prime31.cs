// Stand-in for Prime31's Google Play billing plug-in (the store is not rebuilt).
// It answers as the store does for a player who has bought nothing: only a test's own call adds to ownedPurchases
// or sends a purchase's success or failure through GoogleIABManager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId { get; set; }
	}

	public class GoogleSkuInfo
	{
		public string productId { get; set; }
	}

	public class GoogleIAB
	{
		public static List<GooglePurchase> ownedPurchases = new List<GooglePurchase>();

		// The key is not checked here.
		public static void init(string publicKey)
		{
			Debug.Log("GoogleIAB.init");
		}

		public static void queryInventory(string[] skus)
		{
			// Answers at once, inside this call, with the owned purchases whose ids are among the
			// requested SKUs; the Prime31 plug-in answers later, through GoogleIABManager's
			// events, once the store replies.
			GoogleIABManager.queryInventorySucceeded(ownedPurchases.FindAll(purchase => skus.Contains(purchase.productId)),
				skus.Select(sku => new GoogleSkuInfo { productId = sku }).ToList());
		}
	}

	public class GoogleIABManager
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;

		public static void purchaseSucceeded(GooglePurchase purchase)
		{
			purchaseSucceededEvent?.Invoke(purchase);
		}

		public static void purchaseFailed(string error, int response)
		{
			purchaseFailedEvent?.Invoke(error, response);
		}

		public static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
		{
			queryInventorySucceededEvent?.Invoke(purchases, skus);
		}
	}

	public class Utils
	{
		public static void logObject(object obj)
		{
			foreach (object item in (IEnumerable)obj)
			{
				Debug.Log(JsonSerializer.Serialize(item));
			}
		}
	}
}
