/*
 * Keeps one persistent object that runs AdMob ads, Google Play billing and Flurry analytics. Start
 * lets only the first instance become manager: it prepares the lists, sets the interstitial
 * frequency to 6, creates the top banner, and starts billing and Flurry, while later copies
 * destroy themselves. Billing is a chain of events: init leads to billingSupportedEvent, which
 * queries the inventory, and the success handler stores purchases and prices. The interstitial,
 * video and billing handlers shown detach themselves and their partner when they fire, so each
 * request is answered once. The interstitial counter lives in PlayerPrefs, so its count carries
 * across launches.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Prime31;
using Facebook.MiniJSON;



public class InappPurchaseManager : MonoBehaviour {
	public static InappPurchaseManager manager;
	static List<GooglePurchase> purchaseList;
	public static List<string> purchasecurrencyList;
	static bool productListFetched = false;
	/// <summary>
	/// Every read and write goes to PlayerPrefs, so interstitialCounter++ is a read followed by a
	/// saved write.
	/// </summary>
	public int interstitialCounter {
		set {
			PlayerPrefs.SetInt("interstitialCounter",value);
			PlayerPrefs.Save();
		}
		get{
			return PlayerPrefs.GetInt("interstitialCounter");
		}
	}
	
	static bool isRestoring = false;
	static bool isPurchasing = false;
	static bool fetchingWhilePurchasing = false;
	static string productToPurchase;
	public static bool isBillingSupported;
	bool flurrySessionStarted = false;
	bool bannerAdState = false;
	bool interstitialLoaded = false;
	private int interstitialFrequency;
	void Start () {
		
		if (manager == null)  {
			manager = this;
			DontDestroyOnLoad (this.gameObject);
			purchaseList = new List<GooglePurchase> ();
			purchasecurrencyList = new List<string>();
			interstitialFrequency = 6;
			
			interstitialLoaded = false;
			bannerAdState = false;
			CreateBannerAd();
			
			flurrySessionStarted = false;
			InitializeIAB();
			ToggleFlurryLogging(true);
			// AdsEnabled is set to 1 each time the manager starts, and both banner toggling and
			// interstitials check it.
			PlayerPrefs.SetInt("AdsEnabled",1);
		}
		else {
			Destroy(this.gameObject);
		}
	}
	
	//////----------------------Admob integration------------------------///
	public void CreateBannerAd () {

		// Adds the banner load handlers, which only log.
		AdMobAndroidManager.failedToReceiveAdEvent += failedToReceiveAdEvent;
		AdMobAndroidManager.receivedAdEvent += receivedAdEvent;
		AdMobAndroid.createBanner (GameConstants.ADMOB_BANNER_ID, AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter);
	}
	private void failedToReceiveAdEvent (string error)
	{
		NGUIDebug.Log("failedToReceiveAdEvent");
	}
	private void receivedAdEvent()
	{
		NGUIDebug.Log("receivedAdEvent");
	}

	/// <summary>
	/// hideBanner receives the opposite of state, so true shows the banner; bannerAdState is stored
	/// even when ads are disabled.
	/// </summary>
	public void ToggleBannerAd(bool state){
		bannerAdState = state;
		if(PlayerPrefs.GetInt("AdsEnabled") == 1){
			AdMobAndroid.hideBanner (!state);
		}
	}
	
	/// <summary>
	/// Marks the interstitial ready for ShowInterstitialAd after removing both handlers added by
	/// RequestInterstitialAd.
	/// </summary>
	void onInterstitialLoadedEvent()
	{
		AdMobAndroidManager.interstitialReceivedAdEvent -= onInterstitialLoadedEvent;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= onInterstitialFailedEvent;
		NGUIDebug.Log("onInterstitialLoadedEvent");
		
		interstitialLoaded = true;
		
		
	}
	void onInterstitialFailedEvent(string error)
	{
		AdMobAndroidManager.interstitialReceivedAdEvent -= onInterstitialLoadedEvent;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= onInterstitialFailedEvent;
		NGUIDebug.Log("onInterstitialFailedEvent");
		interstitialLoaded = false;
		
	}
	
	/// <summary>
	/// Adds the handlers before the request so the load result is caught; each handler removes both
	/// when it fires.
	/// </summary>
	public void RequestInterstitialAd()
	{
		AdMobAndroidManager.interstitialReceivedAdEvent += onInterstitialLoadedEvent;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent += onInterstitialFailedEvent;
		AdMobAndroid.requestInterstital (GameConstants.ADMOB_INTERSETITIAL_ID);
	}
	
	/// <summary>
	/// The reward is given only if an interstitial is already loaded. The load handlers added here
	/// replace those of an earlier request and are removed when a later load event fires.
	/// </summary>
	public void RequestVideoAd()
	{
		NGUIDebug.Log ("RequestVideoAd");
		AdMobAndroidManager.interstitialReceivedAdEvent -= onVideoLoadedEvent;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= onVideoFailedEvent;
		AdMobAndroidManager.interstitialReceivedAdEvent += onVideoLoadedEvent;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent += onVideoFailedEvent;
		if(AdMobAndroid.isInterstitalReady())
		{
			// The reward is saved before the ad is displayed, so a saved 3 becomes 5 whether or
			// not the ad is watched.
			PlayerPrefs.SetInt ("KeyReamining", PlayerPrefs.GetInt ("KeyReamining") + 2);
			AdMobAndroid.displayInterstital();
			EtceteraAndroid.showToast ("You won 2 diamonds.", false);
		}
		else
		{
			EtceteraAndroid.showToast ("Try again later.No Ads available", false);
		}
	}
	
	/// <summary>
	/// Only detaches the video handlers; the reward is already given in RequestVideoAd.
	/// </summary>
	void onVideoLoadedEvent()
	{
		AdMobAndroidManager.interstitialReceivedAdEvent -= onVideoLoadedEvent;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= onVideoFailedEvent;
		
	}
	
	void onVideoFailedEvent(string error)
	{
		AdMobAndroidManager.interstitialReceivedAdEvent -= onVideoLoadedEvent;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= onVideoFailedEvent;
		NGUIDebug.Log("onVideoFailedEvent");
	}
	
	/// <summary>
	/// With frequency 6, calls move the counter from 4 to 5, which requests an ad, then from 5 to
	/// 6, which resets it to 0 and shows the ad if one loaded. If none is ready at that point the
	/// counter still resets, so the next try is six calls later. A counter above 6 left in
	/// PlayerPrefs also takes the reset branch.
	/// </summary>
	public void ShowInterstitialAd(){

		if(PlayerPrefs.GetInt("AdsEnabled") == 1){
			interstitialCounter ++;
			NGUIDebug.Log("interstitial counter increased to" + interstitialCounter + " " + interstitialLoaded + "" + interstitialFrequency);
			Debug.Log("interstitial counter increased to" + interstitialCounter + " " + interstitialLoaded + "" + interstitialFrequency);
			if(interstitialCounter == interstitialFrequency - 1 )
			{
				NGUIDebug.Log("RequestInterstitialAd");
				Debug.Log ("RequestInterstitialAd");
				RequestInterstitialAd();
			}
			else if(interstitialCounter >=interstitialFrequency)
			{

				interstitialCounter = 0;

				NGUIDebug.Log("isInterstitalReady"  +AdMobAndroid.isInterstitalReady());
				Debug.Log("isInterstitalReady"  +AdMobAndroid.isInterstitalReady());
				// Either the load event flag or the SDK's own ready check allows the display; the
				// flag is cleared after showing, so the next cycle needs a new load.
				if(interstitialLoaded || AdMobAndroid.isInterstitalReady())
				{
					NGUIDebug.Log("showInterstitialAd IPAD");
					Debug.Log ("showInterstitialAd IPAD");
					AdMobAndroid.displayInterstital();
					interstitialLoaded = false;
				}



			}
		}

	}
	///////--------------------------------Admob------------------------///
	/// <summary>
	/// Initializes the in-app billing.
	/// </summary>
	static void InitializeIAB()
	{
		// Both handlers are removed by whichever fires, so set-up answers once, and products are
		// queried only when billing is supported.
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		
		var key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		
		GoogleIAB.init( key );
	}
	
	/// <summary>
	/// Gets the product data.
	/// </summary>
	static void GetProductData()
	{
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		
		// Asks for these product ids; the prices that come back are stored under SKU_ plus each
		// id.
		GoogleIAB.queryInventory( new string[] { "candies_10k", "candies_25k", "candies_55k", "candies_100k", "no_adverts" ,"candies_300k"} );
	}
	
	
	//Listeners to events are added
	static void billingSupportedEvent()
	{
		NGUIDebug.Log("billingSupportedEvent");
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		
		GetProductData();
	}
	//if billing is not supported then below call will be triggerd
	static void billingNotSupportedEvent( string error )
	{
		NGUIDebug.Log("billingNotSupportedEvent: " + error);
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		
		
	}
	/// <summary>
	/// Queries the inventory succeeded event and Getting price Details.
	/// </summary>
	/// <param name='purchases'>
	/// Purchases.
	/// </param>
	/// <param name='skus'>
	/// Skus.
	/// </param>
	static void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		
		// Saves the owned purchases and appends each price to purchasecurrencyList in the order of
		// the returned skus; for example, the price of candies_10k is also saved under the key
		// SKU_candies_10k.
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		
		NGUIDebug.Log("PRODUCT LIST FETCHED");
		purchaseList = purchases;
		productListFetched = true;
	
		NGUIDebug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
		foreach( var skuInfo in skus ){
			
			NGUIDebug.Log(skuInfo.price + "_" + skuInfo.productId + "\n");
			purchasecurrencyList.Add(skuInfo.price);
			
			PlayerPrefs.SetString("SKU_"+skuInfo.productId , skuInfo.price);
		}
		
	}
	
	//while failing to fetch teh data
	static void queryInventoryFailedEvent( string error )
	{
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		
		NGUIDebug.Log("queryInventoryFailedEvent: " + error);
		
		NGUIDebug.Log("PRODUCT LIST  Fetch FAILED");
		productListFetched = false;
		
		// Only a fetch tied to a pending purchase shows an alert, and it also sets the product to
		// buy to none.
		if(fetchingWhilePurchasing) {
			
			fetchingWhilePurchasing = false;
			productToPurchase = "none";
			
			EtceteraAndroid.showAlert("Purchase Failed!", "Item could not be purchased", "OK");
		}
	}



	public void ShowEtceteraMessage(string heading, string message, string buttonLabel){
		
		EtceteraAndroid.showAlert (heading, message, buttonLabel);
		
	}

	/// <summary>
	/// Starts one Flurry session per object; the flag blocks repeats, and a false state does
	/// nothing.
	/// </summary>
	public void  ToggleFlurryLogging ( bool state  ){
		if (state)
		{
			if (!flurrySessionStarted)
			{
					FlurryAndroid.onStartSession (GameConstants.FLURRY_ID,false, false);
					FlurryAndroid.setLogEnabled (false ); 
				
				
				flurrySessionStarted = true;
			}
		}
	}


	/// <summary>
	/// Sends the event to Flurry and echoes it to the Unity log.
	/// </summary>
	public void AddFlurryLog(string log)
	{

			FlurryAndroid.logEvent (log, false);
		
		Debug.Log ("Flurry Event: " + log);
	}

	public void AddFlurryLogWithParameters(string log, Dictionary<string,string> parameters)
	{


			FlurryAndroid.logEvent (log, parameters);

		
		Debug.Log ("Flurry Event: " + log + "properties: " + parameters.toJson());
	}

	/// <summary>
	/// Asks the app to quit, then ends the Flurry session.
	/// </summary>
	public void FlurryEndsession(){
		Application.Quit ();

			FlurryAndroid.onEndSession ();
	}

}
