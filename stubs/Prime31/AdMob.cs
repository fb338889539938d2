// Stand-in for Prime31's AdMob plug-in, an ad service: it prints what the device would show. A
// requested interstitial is ready at once and is used up when shown.
using System;

namespace Prime31
{
	public enum AdMobAndroidAd
	{
		smartBanner
	}

	public enum AdMobAdPlacement
	{
		TopCenter
	}

	public static class AdMobAndroid
	{
		internal static bool interstitialReady;

		public static void createBanner (string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
		{
			Console.WriteLine ("[ad] banner created");
		}

		public static void hideBanner (bool shouldHide)
		{
			Console.WriteLine (shouldHide ? "[ad] banner hidden" : "[ad] banner shown");
		}

		public static void requestInterstital (string adUnitId)
		{
			Console.WriteLine ("[ad] interstitial requested");
			// The real plug-in loads the ad over the network and reports later; here it is ready
			// and announced before this call returns.
			interstitialReady = true;
			if (AdMobAndroidManager.interstitialReceivedAdEvent != null)
				AdMobAndroidManager.interstitialReceivedAdEvent ();
		}

		public static bool isInterstitalReady ()
		{
			return interstitialReady;
		}

		public static void displayInterstital ()
		{
			if (interstitialReady)
				Console.WriteLine ("[ad] interstitial shown");
			interstitialReady = false;
		}
	}

	public static class AdMobAndroidManager
	{
		public static Action receivedAdEvent;
		public static Action<string> failedToReceiveAdEvent;
		public static Action interstitialReceivedAdEvent;
		public static Action<string> interstitialFailedToReceiveAdEvent;

		internal static void Reset ()
		{
			receivedAdEvent = null;
			failedToReceiveAdEvent = null;
			interstitialReceivedAdEvent = null;
			interstitialFailedToReceiveAdEvent = null;
			AdMobAndroid.interstitialReady = false;
		}
	}
}
