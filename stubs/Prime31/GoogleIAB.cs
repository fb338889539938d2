// Stand-in for Prime31's Google billing plug-in, a billing service. Billing is supported; the
// inventory lists those requested products that its data holds (product id to price:
// stubs/Prime31/products.json, or the file that BILLING_PRODUCTS_FILE names); a purchase is never
// paid for here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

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
	internal static Dictionary<string, string> catalogue;

	/// <summary>Product id to price: what the store lists.</summary>
	static Dictionary<string, string> Catalogue {
		get {
			if (catalogue == null) {
				string file = Environment.GetEnvironmentVariable ("BILLING_PRODUCTS_FILE");
				using (var data = file != null ? File.OpenRead (file) : typeof(GoogleIAB).Assembly.GetManifestResourceStream ("products.json"))
					catalogue = JsonSerializer.Deserialize<Dictionary<string, string>> (data);
			}
			return catalogue;
		}
	}

	public static void init (string publicKey)
	{
		Console.WriteLine ("[billing] set up");
		GoogleIABManager.Raise (GoogleIABManager.billingSupportedEvent);
	}

	public static void queryInventory (string[] skus)
	{
		var listed = skus.Where (Catalogue.ContainsKey).Select (s => new GoogleSkuInfo { productId = s, price = Catalogue [s] }).ToList ();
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
		GoogleIAB.catalogue = null;
	}
}
