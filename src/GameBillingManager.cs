/*
 * Connects to Android in-app billing through AndroidInAppPurchaseManager and turns purchases into
 * game rewards. init registers every SKU and three listeners, then loads the store. When setup
 * finishes, the code asks for product details. When they arrive, it consumes any gem or coin pack
 * still owned and marks isInited. A successful purchase of a pack is sent for consumption, and the
 * consume event is what adds gems or coins, scaled by Gamecontroller.cl.maxCote, before
 * sparkscontroller.sp.SendData pushes the new totals. Remove-ads and reset-price purchases are
 * handled directly on the purchase event.
 */
using UnityEngine;
using UnionAssets.FLE;
using GameSparks;

public class GameBillingManager : MonoBehaviour
{
	const string base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY";

	/// <summary>
	/// These SKU strings are registered in init and matched in both switch statements, so a renamed
	/// product has to change here in one place.
	/// </summary>
	public const string cowfish_buy100gem = "cowfish_buy100gemver10";
	public const string cowfish_buy250gem = "cowfish_buy250gemver10";
	public const string cowfish_buy600gem = "cowfish_buy600gemver10";
	public const string cowfish_buy1500gem = "cowfish_buy1500gemver10";
	public const string cowfish_buy3500gem = "cowfish_buy3500gemver10";
	public const string cowfish_removeads = "cowfish_removeads";
	public const string cowfish_resetprice ="cowfish_resetprice";
	public const string cowfish_buy20000coin = "cowfish_buy20000coinver13";
	public const string cowfish_buy100000coin = "cowfish_buy100000coinver13";
	public const string cowfish_buy250000coin = "cowfish_buy250000coinver13";
	public const string cowfish_buy1000000coin = "cowfish_buy1000000coinver13";
	public const string cowfish_buy2500000coin = "cowfish_buy2500000coinver13";
	public const string cowfish_buy5000000coin = "cowfish_buy5000000coinver13";
	public const string cowfish_buy10000000coin = "cowfish_buy10000000coinver13";

	/// <summary>
	/// Static, so the guard holds across every instance: init registers SKUs and listeners only on
	/// its first call.
	/// </summary>
	private static bool ListnersAdded = false;
	public static string delog= "";
	/// <summary>
	/// Set only after product details arrive successfully; it stays false if setup or retrieval
	/// fails.
	/// </summary>
	private static bool _isInited = false;
	void Start()
	{
		init();
	}
	/// <summary>
	/// Sends a server event recording ad removal. On an error response it resends the same request
	/// from inside its own callback, so it keeps retrying until one succeeds. On success it sets
	/// startAppInit.isremovead and reports on stt_log.
	/// </summary>
	static void Removeads()
	{   
		new GameSparks.Api.Requests.LogEventRequest_DisableAds ().Send((response) => {
			if(response.HasErrors){
				sparkscontroller.sp.stt_log.text = "Remove ads failed!";
				Removeads();
			}else{
				startAppInit.isremovead = true;
				sparkscontroller.sp.stt_log.text="Remove ads successful!";
			}
		});
	}

	
	public static void init()
	{
		//load local inventory and start service connection
		if(ListnersAdded)
		{
			return;
		}

		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(cowfish_buy100gem);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(cowfish_buy250gem);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(cowfish_buy600gem);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(cowfish_buy1500gem);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(cowfish_buy3500gem);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(cowfish_removeads);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(cowfish_resetprice);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(cowfish_buy20000coin);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(cowfish_buy100000coin);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(cowfish_buy250000coin);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(cowfish_buy1000000coin);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(cowfish_buy2500000coin);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(cowfish_buy5000000coin);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(cowfish_buy10000000coin);
		
		
		// Listeners are attached before loadStore runs, so they are in place when the store starts
		// reporting results.
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener(AndroidInAppPurchaseManager.ON_PRODUCT_PURCHASED, OnProductPurchased);
		
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener(AndroidInAppPurchaseManager.ON_PRODUCT_CONSUMED, OnProductConsumed);

		SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener(AndroidInAppPurchaseManager.ON_BILLING_SETUP_FINISHED, OnBillingConnected);
		
		
		ListnersAdded = true;
		
		//init IAP store with your public key
		SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore(base64EncodedPublicKey);
	}

	/// <summary>
	/// Returns at once; the outcome arrives later through OnProductPurchased.
	/// </summary>
	public static void purchase(string SKU)
	{
		SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(SKU);
	}

	public static void consume(string SKU)
	{
		SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(SKU);
	}

	public static bool isInited
	{
		get {return _isInited;}
	}


	
	/// <summary>
	/// Called only for successful purchase events. Remove-ads is recorded on the server, and
	/// reset-price resets coins and saves immediately. Every other SKU is sent for consumption, and
	/// its reward is granted later in OnProcessingConsumeProduct.
	/// </summary>
	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
	
		switch(purchase.SKU) {
			case cowfish_removeads:
				Removeads();
				break;
			case cowfish_resetprice:
				SA_Singleton<AndroidGoogleAnalytics>.instance.SendView(sparkscontroller.sp.User_name.text+"Buy reset coins by"+sparkscontroller.player_ID);
				Gamecontroller.cl.ResetCoin();
				sparkscontroller.sp.SendData();
				break;
			default:
				SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(purchase.SKU);
				break;
		}
		
		
	}
	

	private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
		// Bonus chosen by maxCote 0 to 6; any other value keeps the starting 0.4.
		float hssale = 0.4f;
		
		if(Gamecontroller.cl.maxCote == 0)
		{
			hssale = 0.4f;
		}else
		if(Gamecontroller.cl.maxCote ==1)
		{
			hssale = 0.7f;
		}else
		if(Gamecontroller.cl.maxCote == 2)
		{
			hssale=1.05f;
		}else
		if(Gamecontroller.cl.maxCote == 3)
		{
			hssale=1.6f;
		}
		else
		if(Gamecontroller.cl.maxCote==4)
		{
			hssale = 2.4f;
		}else
		if(Gamecontroller.cl.maxCote==5)
			{
			hssale=3.25f;
		}else
		if(Gamecontroller.cl.maxCote ==6)
			{
			hssale=4.45f;
			
		}

		// Adding one makes the multiplier 1 plus the bonus. With maxCote 5, hssale becomes 4.25.
		// The first gem pack then adds (int)(4.25*200) = 850 gems, and the 20000 coin pack adds
		// 85000 coins. The casts drop any fractional part.
		hssale++;

		// Each case logs a view with the player name and id to analytics, adds the scaled amount,
		// and saves through SendData. An SKU that is not listed grants nothing.
		switch(purchase.SKU) {
			case cowfish_buy100gem:
				SA_Singleton<AndroidGoogleAnalytics>.instance.SendView(sparkscontroller.sp.User_name.text+"Buy 200 "+sparkscontroller.player_ID);
		        Gamecontroller.cl.gem+=(int)(hssale*200);
				sparkscontroller.sp.SendData();
				break;
			case cowfish_buy250gem:
				SA_Singleton<AndroidGoogleAnalytics>.instance.SendView(sparkscontroller.sp.User_name.text+"Buy 500 "+sparkscontroller.player_ID);
		        Gamecontroller.cl.gem+=(int)(hssale*500);
				sparkscontroller.sp.SendData();
				break;
			case cowfish_buy600gem:
				SA_Singleton<AndroidGoogleAnalytics>.instance.SendView(sparkscontroller.sp.User_name.text+"Buy1200 "+sparkscontroller.player_ID);
			    Gamecontroller.cl.gem+=(int)(hssale*1200);
				sparkscontroller.sp.SendData();
				break;
			case cowfish_buy1500gem:
				Gamecontroller.cl.gem+=(int)(hssale*3000);
				SA_Singleton<AndroidGoogleAnalytics>.instance.SendView(sparkscontroller.sp.User_name.text+"Buy3000  "+sparkscontroller.player_ID);
				sparkscontroller.sp.SendData();
				break;
			case cowfish_buy3500gem:
				SA_Singleton<AndroidGoogleAnalytics>.instance.SendView(sparkscontroller.sp.User_name.text+"Buy7000  "+sparkscontroller.player_ID);
				Gamecontroller.cl.gem+=(int)(hssale*7000);
				sparkscontroller.sp.SendData();
				break;
			case cowfish_buy20000coin:
				SA_Singleton<AndroidGoogleAnalytics>.instance.SendView(sparkscontroller.sp.User_name.text+"Buy20k "+sparkscontroller.player_ID);
				Gamecontroller.cl.coin+=(long)(hssale*20000);
				sparkscontroller.sp.SendData();
			    break;
			case cowfish_buy100000coin:
				SA_Singleton<AndroidGoogleAnalytics>.instance.SendView(sparkscontroller.sp.User_name.text+"Buy100k "+sparkscontroller.player_ID);
				Gamecontroller.cl.coin+=(long)(hssale*100000);
				sparkscontroller.sp.SendData();
			    break;
			case cowfish_buy250000coin:
				Gamecontroller.cl.coin+=(long)(hssale*250000);
				SA_Singleton<AndroidGoogleAnalytics>.instance.SendView(sparkscontroller.sp.User_name.text+"Buy250k "+sparkscontroller.player_ID);
				sparkscontroller.sp.SendData();
			    break;
			case cowfish_buy1000000coin:
				Gamecontroller.cl.coin+=(long)(hssale*1000000);
				SA_Singleton<AndroidGoogleAnalytics>.instance.SendView(sparkscontroller.sp.User_name.text+"Buy1m "+sparkscontroller.player_ID);
				sparkscontroller.sp.SendData();
			    break;
			case cowfish_buy2500000coin:
				SA_Singleton<AndroidGoogleAnalytics>.instance.SendView(sparkscontroller.sp.User_name.text+"Buy2,5m "+sparkscontroller.player_ID);
				Gamecontroller.cl.coin+=(long)(hssale*2500000);
				sparkscontroller.sp.SendData();
			    break;
			case cowfish_buy5000000coin:
				SA_Singleton<AndroidGoogleAnalytics>.instance.SendView(sparkscontroller.sp.User_name.text+"Buy5m "+sparkscontroller.player_ID);
				Gamecontroller.cl.coin+=(long)(hssale*5000000);
				sparkscontroller.sp.SendData();
			    break;
			case cowfish_buy10000000coin:
				SA_Singleton<AndroidGoogleAnalytics>.instance.SendView(sparkscontroller.sp.User_name.text+"Buy10m "+sparkscontroller.player_ID);
				Gamecontroller.cl.coin+=(long)(hssale*10000000);
				sparkscontroller.sp.SendData();
			    break;
			
		}
	}

	
	//--------------------------------------
	// Events
	//--------------------------------------
	
	private static void OnProductPurchased (CEvent e) {
		
		// Only a successful result is processed; every response, successful or not, is appended to
		// delog.
		BillingResult result = e.data as BillingResult;
		
		if(result.isSuccess) {
			OnProcessingPurchasedProduct(result.purchase);
		} else {
		}
		
		delog += "Purchased Responce: " + result.response.ToString() + " " + result.message + "\n";
		
	}
	
	/// <summary>
	/// This is where pack rewards are actually granted, since OnProcessingPurchasedProduct only
	/// requests the consume.
	/// </summary>
	private static void OnProductConsumed(CEvent e) {
		
		BillingResult result = e.data as BillingResult;
		
		
		if(result.isSuccess) {
			OnProcessingConsumeProduct(result.purchase);
		} else {
		}
		
		delog += "Cousume Responce: " + result.response.ToString() + " " + result.message + "\n";
	}
	
	
	/// <summary>
	/// Runs once because it removes its own listener. Only a successful setup goes on to register
	/// the product-details listener and request the details.
	/// </summary>
	private static void OnBillingConnected(CEvent e) {
		//----------------------------------------
		// Billing service connected
		//----------------------------------------
		
		
		BillingResult result = e.data as BillingResult;
		SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener(AndroidInAppPurchaseManager.ON_BILLING_SETUP_FINISHED, OnBillingConnected);
		
		if(result.isSuccess) {
			SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener(AndroidInAppPurchaseManager.ON_RETRIEVE_PRODUC_FINISHED, OnRetriveProductsFinised);
			//Loading store with item list
			SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
		}
		
		delog += "Connection Responce: " + result.response.ToString() + " " + result.message;
	}
	
	
	/// <summary>
	/// Detaches itself like OnBillingConnected. On failure, isInited stays false and owned packs
	/// are not consumed.
	/// </summary>
	private static void OnRetriveProductsFinised(CEvent e) {
        //----------------------------------------
        // Store connected, products received
        //
        // The "products" array in the store will be filled by now
        //----------------------------------------
        
        BillingResult result = e.data as BillingResult;
        SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener(AndroidInAppPurchaseManager.ON_RETRIEVE_PRODUC_FINISHED, OnRetriveProductsFinised);
        
        if (result.isSuccess)
        {
			delog+="|InitTrue|";
			UpdateStoreData();
			_isInited = true;
        }      
        else
        {
        }
    }
	
	private static void UpdateStoreData()
	{
		
		
		foreach(GoogleProductTemplate template in SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.products) {
			delog = "Loaded product: " + template.title + "\n";
		}

		// Any gem or coin pack the inventory still lists as purchased is consumed here. That
		// raises the consume event and grants its reward through OnProcessingConsumeProduct.
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(cowfish_buy100gem)) {
			consume(cowfish_buy100gem);
			delog+="|isow200gem|";
		}
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(cowfish_buy250gem)) {
            consume(cowfish_buy250gem);
		}
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(cowfish_buy600gem)) {
            consume(cowfish_buy600gem);
		}
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(cowfish_buy1500gem)) {
			consume(cowfish_buy1500gem);
		}
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(cowfish_buy3500gem)) {
			consume(cowfish_buy3500gem);
		}
        // Remove-ads is never consumed, so owning it sets the flag from inventory on every
        // successful store load.
        if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(cowfish_removeads)) {
			startAppInit.isremovead = true;
		}
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(cowfish_buy20000coin))
		{
			consume(cowfish_buy20000coin);
		}
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(cowfish_buy100000coin))
		{
			consume(cowfish_buy100000coin);
		}
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(cowfish_buy250000coin))
		{
			consume(cowfish_buy250000coin);
		}
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(cowfish_buy1000000coin))
		{
			consume(cowfish_buy1000000coin);
		}
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(cowfish_buy2500000coin))
		{
			consume(cowfish_buy2500000coin);
		}
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(cowfish_buy5000000coin))
		{
			consume(cowfish_buy5000000coin);
		}
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(cowfish_buy10000000coin))
		{
			consume(cowfish_buy10000000coin);
		}
		
	}
	
	
}
