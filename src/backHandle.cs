/*
 * Runs the main menu. On first launch it seeds the starting keys, powerups and rate-dialog flag.
 * On each enable it shows total coins, may show the rate dialog, requests and shows an
 * interstitial and shows the banner ad. While enabled it subscribes to the Android alert event so
 * the answer to Escape's quit prompt reaches alertButtonClickedEvent, and it unsubscribes on
 * disable.
 */
using UnityEngine;

using Prime31;


public class backHandle : MonoBehaviour
{
		public UILabel TotalCoinsLabel;
		public GameObject ArrowPointObject;



		public GameObject TutorialHUD;
		UILabel TutorialTaglineLabel;

		public GameObject RateThisAppHUD;


		void Awake ()
		{
				// ProvideInstailKey gates the seeding so it runs once; later launches keep the
				// saved values.
				if (PlayerPrefs.GetInt ("ProvideInstailKey") == 0) {
						PlayerPrefs.SetInt ("KeyReamining", 5);
						PlayerPrefs.SetInt ("RateAppDialog", 1);
						PlayerPrefs.SetInt ("SpecialPowerupCount", 4);

						PlayerPrefs.SetInt ("ProvideInstailKey", 1);
				}
				TutorialTaglineLabel = TutorialHUD.transform.FindChild ("TopAnchorObject").FindChild ("Label").GetComponent<UILabel> ();
				
		}

		void Start ()
		{
				
		}
	
		void Update ()
		{
		
				if (Input.GetKeyDown (KeyCode.Escape) && InappPurchaseManager.manager) {
						EtceteraAndroid.showAlert ("Jungle Jumping Kid", "Do you want to quit the game?", "Yes", "No");
				}
	
		}

		void alertButtonClickedEvent (string obj)
		{
				// Only a Yes answer calls FlurryEndsession; any other answer leaves the game
				// running.
				if (obj == "Yes") {
						InappPurchaseManager.manager.FlurryEndsession ();
				}
		
		}

		void RateThisAppButtonClick ()
		{
				RateThisAppHUD.SetActive (false);
				Application.OpenURL ("https://www.facebook.com/melrilin?ref=hl");
				PlayerPrefs.SetInt ("RateButtonClick", 1);

		}

		void LaterButtonClick ()
		{
				RateThisAppHUD.SetActive (false);
		}

		void OnEnable ()
		{

				// Paired with the removal in OnDisable, so repeated enables do not add the handler
				// twice.
				EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClickedEvent;

				TotalCoinsLabel.text = PlayerPrefs.GetInt ("TotalGameCoins").ToString ();

				// The rate dialog shows until its rate button has been pressed.
				if (PlayerPrefs.GetInt ("RateAppDialog") == 1 && PlayerPrefs.GetInt ("RateButtonClick") != 1) {
						RateThisAppHUD.SetActive (true);
				}

				Prime31.AdMobAndroid.requestInterstital (GameConstants.ADMOB_VIDEO_ID);

				if (InappPurchaseManager.manager) {
						InappPurchaseManager.manager.ShowInterstitialAd ();
				}

				if (InappPurchaseManager.manager) {
						InappPurchaseManager.manager.ToggleBannerAd (true);
				}
		

		}

		void OnDisable()
		{
				EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClickedEvent;
				if (InappPurchaseManager.manager) {
						InappPurchaseManager.manager.ToggleBannerAd (false);
				}
		}

		public void WinDiamondButton ()
		{
				if (InappPurchaseManager.manager) {
						InappPurchaseManager.manager.RequestVideoAd ();

				}
		}
}
