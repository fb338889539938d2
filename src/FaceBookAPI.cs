/*
 * Signs the player in to Facebook, reads their profile, posts their saved score and turns friends'
 * scores into a ranked list for a waiting callback. Start claims the static fbmanager slot and
 * resumes a saved session when the IsFBLoggedIn preference is 1; otherwise OnFBLogin starts it.
 * After FB.Init, a fresh login passes through LoginCallBack, while a saved one goes straight to
 * WaitAndCall; both reach DownloadUserFBData, whose callback fills GameConstants, raises
 * OnDataRecieved, posts the score and fetches friends. GetFbFriendsCallBack parses the reply with
 * fbjson and hands the list to the stored callback once. GameConstants keeps fixed ids and keys
 * plus profile fields that write through to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System;
using Facebook;
using System.Collections.Generic;
using System.Linq;
using Facebook.MiniJSON;

/// <summary>
/// Facebook API implementation and this is the major class for all game data and any type of manipulation with
/// Facebook like login,post
/// </summary>

public class FaceBookAPI : MonoBehaviour {
	/// <summary>
	/// Raised with no arguments once the profile fields are stored; Start adds SetUserView to it.
	/// </summary>
	public static FacebookMyData OnDataRecieved;
	public static FaceBookAPI fbmanager;
	public static bool IsFbInitDone = false;
	public static bool confirm = false;
	public static bool isFBDataCollected = false;
	public static string[] fids;
	public static List<UserProperty> UserList = null;

	private Action<List<UserProperty>> callback;
	public bool checkdata;

	void Start () {
		// The handler is added before the singleton check, so every instance that starts adds it,
		// not only the one kept as fbmanager.
		OnDataRecieved += SetUserView;
		if (fbmanager == null)  {
			fbmanager = this;
			DontDestroyOnLoad (this.gameObject);
			// LoginCallBack saves 1 here, so a returning player is reconnected without pressing
			// login; with no network nothing happens until OnFBLogin is called.
			if(PlayerPrefs.GetInt("IsFBLoggedIn") == 1)
			{
				Debug.Log("data initialized");
				if(Application.internetReachability != NetworkReachability.NotReachable)
				{

					InitializeFB();
				}
			}

		} 
	}
	/// <summary>
	/// Keeps the callback that receives the friends' score list; it is invoked later from
	/// GetFbFriendsCallBack, not here.
	/// </summary>
	public void OnFBLogin (Action<List<UserProperty>> callback ,bool check)
	{
		checkdata =check;
		this.callback = callback;
		InitializeFB ();
	}
	public static fbjson friendsJson;
	//If Login button is pressed then FB will be intilised
	public void InitializeFB() {
		if(Application.internetReachability != NetworkReachability.NotReachable) {
			
			FB.Init(OnInitComplete, OnHideUnity);
		}
	}
	/// <summary>
	/// Runs after FB.Init; IsFbInitDone is set whichever branch follows.
	/// </summary>
	private void OnInitComplete() {
		Debug.Log("OnInitCompleteinside" + PlayerPrefs.GetInt("IsFBLoggedIn"));
		IsFbInitDone = true;
		// A value of 0, or no saved value, means no earlier login, so the permission dialog is
		// shown; otherwise the saved session is reused and the profile is fetched directly.
		if(PlayerPrefs.GetInt("IsFBLoggedIn") == 0) {
			FB.Login("email,public_profile,user_friends,publish_actions",LoginCallBack);
		}
			
		else {
			StartCoroutine (WaitAndCall ());
		}
		Debug.Log("OnInitCompleteOutside");
	}
	public List<UserProperty> FriendScoreDataList;
	/// <summary>
	/// Freezes game time while the SDK hides the game and restores normal speed when it is shown
	/// again.
	/// </summary>
	private void OnHideUnity(bool isGameShown) {
		Debug.Log ("OnHideUnity");
		if (!isGameShown) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}
	//For login
	private void LoginCallBack(FBResult result)
	{
		// A failed or cancelled login ends here, so the stored callback is not called for that
		// attempt.
		if(FB.IsLoggedIn)
		{
			
			
			// The FirstLogin flag makes the 5000 bonus one-time: with 1200 coins saved the total
			// becomes 6200, and later logins skip this block.
			if(PlayerPrefs.GetInt("FirstLogin") == 0) {
				PlayerPrefs.SetInt("TotalGameCoins", PlayerPrefs.GetInt("TotalGameCoins") + 5000);
				
				PlayerPrefs.SetInt("FirstLogin", 1);
				EtceteraAndroid.showToast("You have recieved 5000 Candies",true);
				
				
			}

			PlayerPrefs.SetInt("IsFBLoggedIn", 1);                 
				// Passes the callback stored by OnFBLogin, so GetAlldata assigns the same value
				// back.
				GetAlldata (callback);
		}
	}
	//Getting the userdata
	public void GetAlldata(Action<System.Collections.Generic.List<UserProperty>> callback = null)
	{
		this.callback = callback;
		StartCoroutine (WaitAndCall ());
	}
	
	/// <summary>
	/// Saves the user id and starts the profile request; the request answers asynchronously, so the
	/// single yield only ends the coroutine.
	/// </summary>
	IEnumerator WaitAndCall()
	{
		PlayerPrefs.SetString("PlayerFBId", FB.UserId);
		Debug.Log ("WaitAndCall");
		
		DownloadUserFBData();
		yield return null;
	}
	
	//For FB API
	public void DownloadUserFBData() {
		Debug.Log ("DownloadUserFBData");
		FB.API("me?fields=id,first_name,picture.width(500).height(500),email", HttpMethod.GET, GetUserFBDataCallBack);
	}
	
	
	private void GetUserFBDataCallBack(FBResult result)
	{
		// Keys are matched one by one; a key that is absent leaves its GameConstants value as it
		// was, and each assignment is written to PlayerPrefs by its setter.
		var dict = Json.Deserialize (result.Text) as Dictionary<string, object>;
		UnityEngine.Debug.Log("DownloadUserFBData" + result.Text);
		foreach (var key in dict.Keys)
		{
			if(key.Equals("first_name"))
			{
				GameConstants.Name = (string)dict[key];
			}
			if(key.Equals("id"))
			{
				GameConstants.Fb_id = (string)dict[key];
				
			}
			if(key.Equals("email"))
			{
				GameConstants.Email = (string)dict[key];
				
			}
			// The picture URL sits two levels down, under picture.data.url.
			if(key.Equals("picture"))
			{
				Dictionary<string, object> picture = dict[key] as Dictionary<string, object>;
				Dictionary<string, object> pictureData = picture["data"] as Dictionary<string, object>;
				
				foreach (var key2 in pictureData.Keys)
				{
					
					if(key2.Equals("url"))
					{
						
						GameConstants.Picture = pictureData[key2].ToString();
						UnityEngine.Debug.Log("url " + pictureData[key2].ToString());
					}
				}
				
			}
		}
		
		// Listeners run before the score post and friend request, so the high score panel can take
		// the new profile before the friend list arrives.
		OnDataRecieved();

		if(FB.IsLoggedIn) {
			var parameters = new Dictionary<string, string>();
			// Posts the score saved under SCORE; the reply is only logged, and the friend request
			// below does not wait for it.
			parameters["score"] = PlayerPrefs.GetInt("SCORE").ToString();


			// post the player's score to Facebook
			FB.API("/me/scores", HttpMethod.POST, r => {
				UnityEngine.Debug.Log("Result: " + r.Text);
			}, parameters);
			// IsLoggedIn is a separate key from the IsFBLoggedIn flag that Start and
			// OnInitComplete read.
			PlayerPrefs.SetInt("IsLoggedIn", 1);
		}
		GetUserFriendsFBData ();
	}
	public void UserLogout() {
		FB.Logout();
	}
	private static void SetUserView() {
				// DontRequireReceiver keeps SendMessage from reporting an error when nothing on
				// the panel handles SetUserData; with no panel in the scene nothing is sent.
				if (GameObject.Find ("HighScorePanel") != null) {
						GameObject.Find ("HighScorePanel").SendMessage ("SetUserData", SendMessageOptions.DontRequireReceiver);
				}
		}

	//Get Friendlist from FB
	public void GetUserFriendsFBData() {
		FB.API("me/friends?fields=scores{score}", HttpMethod.GET, GetFbFriendsCallBack);
	}

	/// <summary>
	/// Both the normal and the error path call the stored callback at most once and then clear it.
	/// On a parse error the callback receives FriendScoreDataList as it already was.
	/// </summary>
	private void GetFbFriendsCallBack(FBResult result) {
		try {
			Debug.Log("data" + result.Text);

			// The action given to fbjson runs after parsing and does nothing.
			friendsJson = new fbjson (result.Text, () => {
				
				
			});
			FriendScoreDataList = friendsJson.getUserPropertyListById ("YOUR_FACEBOOK_APP_ID");

			if(callback != null)
			{
				callback(FriendScoreDataList);
				callback = null;
			}

		}
		catch (Exception) {
			Debug.Log("GetFbFriendsCallBack");

			if(callback != null){
				callback(FriendScoreDataList);
				callback = null;
			}

		}
	}

	void Update () {

	}
	
}
/// <summary>
/// Shared ids, product names and preference keys, plus profile values filled from the Facebook
/// reply.
/// </summary>
public static class GameConstants {
	public const string APNSID = "YOUR_APNS_APP_ID";
	public const string AppleId = "YOUR_APPLE_APP_ID";
	public const string PNS_MODE = "sandbox";
	public const string ActiveVersion = "1.0";
	
	public const string IAP_PACKOFCOINS_A = "candies_10k";
	
	
	public const string IAP_PACKOFCOINS_B = "candies_25k";
	
	
	public const string IAP_PACKOFCOINS_C = "candies_55k";
	
	
	public const string IAP_PACKOFCOINS_D = "candies_100k";
	
	public const string IAP_PACKOFCOINS_E = "candies_300k";
	
	public const string IAP_SPECIAL_POWERUP = "special_powerup";
	
	public const string IAP_REMOVE_AD = "no_adverts";
	
	public static class PlayerPrefsKeys{
		
		public const string PLAYER_ID = "PLAYER_ID";
		public const string NAME = "NAME";
		public const string EMAIL = "EMAIL";
		public const string PICTURE = "PICTURE";
		public const string FB_ID = "FB_ID";

	}
	
	public static string GAMECENTER_LEADERBOARD_ID = "PF001";
	public static string FLURRY_ID = "YOUR_FLURRY_API_KEY";
	public static string ADMOB_BANNER_ID = "YOUR_ADMOB_BANNER_ID";
	public static string ADMOB_INTERSETITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_ID";
	public static string ADMOB_VIDEO_ID = "YOUR_ADMOB_VIDEO_ID";

	public static string KEY_ISLEVELUNLOCKED = "islevelunlocked_";
	public static string KEY_LEVELSCORE = "levelscore_";
	public static string KEY_LEVELSTARS = "levelstars_";
	public static string KEY_ISREMOVEADSPURCHASED = "ISREMOVEADSPURCHASED";
	public static string KEY_ISSOUNDENABLED = "ISSOUNDENABLED";
	public static bool isURLOpened = false;
	
	/// <summary>
	/// Each setter writes the value to PlayerPrefs and saves at once; each getter returns only the
	/// static copy that these setters fill.
	/// </summary>
	public static int Gamecount
	{
		get { return gamecount; }
		set {
			PlayerPrefs.SetInt("GAMECOUNT",value);
			PlayerPrefs.Save();
			gamecount = value;
		}
	}
	
	public static string Picture
	{
		get { return picture; }
		set {
			PlayerPrefs.SetString("PICTURE",value);
			PlayerPrefs.Save();
			picture = value;
		}
	}
	public static string Email
	{
		get { return email; }
		set {
			PlayerPrefs.SetString("EMAIL",value);
			PlayerPrefs.Save();
			email = value;
		}
	}
	public static string Fb_id
	{
		get { return fb_id; }
		set {
			PlayerPrefs.SetString("FB_ID",value.ToString());
			PlayerPrefs.Save();
			fb_id = value;
		}
	}
	public static string Name
	{
		get { return name; }
		set {
			PlayerPrefs.SetString("NAME",value.ToString());
			PlayerPrefs.Save();
			name = value;
		}
	}
	
	
	static string email;
	static string picture;
	static string name;
	static string fb_id;
	static int gamecount;





}
