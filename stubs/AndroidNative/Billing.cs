// Stand-in for the Android native plug-in's Google Play billing: setup and product lookup succeed, nothing is owned, a purchase goes unpaid unless a test says pay.
using System.Collections.Generic;

public class GoogleProductTemplate
{
	public string title;
}

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class BillingResult
{
	internal BillingResult(int response, string message, GooglePurchaseTemplate purchase = null)
	{
		this.response = response;
		this.message = message;
		this.purchase = purchase;
	}

	public int response { get; }
	public string message { get; }
	public GooglePurchaseTemplate purchase { get; }
	public bool isSuccess => response == 0;
}

public class AndroidInventory
{
	internal readonly List<string> purchased = new List<string>();

	public List<GoogleProductTemplate> products { get; } = new List<GoogleProductTemplate>();

	public bool IsProductPurchased(string SKU) => purchased.Contains(SKU);
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	public const string ON_PRODUCT_PURCHASED = "on_product_purchased";
	public const string ON_PRODUCT_CONSUMED = "on_product_consumed";
	public const string ON_BILLING_SETUP_FINISHED = "on_billing_setup_finished";
	public const string ON_RETRIEVE_PRODUC_FINISHED = "on_retrieve_produc_finished";

	// Set only by tests: purchases are then paid.
	public static bool payForTests;

	readonly List<string> skus = new List<string>();

	public AndroidInventory inventory { get; } = new AndroidInventory();

	public void addProduct(string SKU) { skus.Add(SKU); }

	public void loadStore(string base64EncodedPublicKey)
	{
		// The key is ignored and setup succeeds at once, whereas the plug-in first connects to
		// Google Play billing.
		dispatch(ON_BILLING_SETUP_FINISHED, new BillingResult(0, "Setup successful."));
	}

	public void retrieveProducDetails()
	{
		inventory.products.Clear();
		foreach (var sku in skus)
			inventory.products.Add(new GoogleProductTemplate { title = sku });
		dispatch(ON_RETRIEVE_PRODUC_FINISHED, new BillingResult(0, "Products retrieved."));
	}

	public void purchase(string SKU)
	{
		var template = new GooglePurchaseTemplate { SKU = SKU };
		// No Google Play purchase dialog opens; the result is dispatched before purchase returns.
		if (!payForTests)
		{
			dispatch(ON_PRODUCT_PURCHASED, new BillingResult(1, "Not paid: there is no payment service here.", template));
			return;
		}
		inventory.purchased.Add(SKU);
		dispatch(ON_PRODUCT_PURCHASED, new BillingResult(0, "Purchase successful.", template));
	}

	public void consume(string SKU)
	{
		var template = new GooglePurchaseTemplate { SKU = SKU };
		if (inventory.purchased.Remove(SKU))
			dispatch(ON_PRODUCT_CONSUMED, new BillingResult(0, "Consume successful.", template));
		else
			dispatch(ON_PRODUCT_CONSUMED, new BillingResult(8, "Item not owned.", template));
	}
}
