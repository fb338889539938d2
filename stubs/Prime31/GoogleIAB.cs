// Stand-in for Prime31's Google billing plug-in, a billing service. Billing is supported; the
// inventory lists those requested products that the catalogue holds (empty unless a test fills it);
// a purchase is never paid for here.
using System;
using System.Collections.Generic;
using System.Linq;

public class GooglePurchase
{
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

public static class GoogleIAB
{
	/// <summary>Product id to price: what the store lists.</summary>
	public static readonly Dictionary<string, string> catalogue = new Dictionary<string, string> ();

	public static void init (string publicKey)
	{
		Console.WriteLine ("[billing] set up");
		GoogleIABManager.Raise (GoogleIABManager.billingSupportedEvent);
	}

	public static void queryInventory (string[] skus)
	{
		var listed = skus.Where (catalogue.ContainsKey).Select (s => new GoogleSkuInfo { productId = s, price = catalogue [s] }).ToList ();
		Console.WriteLine ("[billing] " + listed.Count + " of " + skus.Length + " products listed");
		if (GoogleIABManager.queryInventorySucceededEvent != null)
			GoogleIABManager.queryInventorySucceededEvent (new List<GooglePurchase> (), listed);
	}

	public static void purchaseProduct (string sku)
	{
		Console.WriteLine ("[billing] " + sku + ": not paid for");
	}
}

public static class GoogleIABManager
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;

	internal static void Raise (Action e)
	{
		if (e != null)
			e ();
	}

	internal static void Reset ()
	{
		billingSupportedEvent = null;
		billingNotSupportedEvent = null;
		queryInventorySucceededEvent = null;
		queryInventoryFailedEvent = null;
		GoogleIAB.catalogue.Clear ();
	}
}
