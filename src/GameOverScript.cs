/*
 * Runs the game-over screen. On enable it hides the banner ad. For a player saved as logged in to
 * Facebook and online, it asks the Facebook manager for friend scores and rebuilds a leaderboard
 * grid from them. Each row gets its rank, shortened name and score at once, and its profile
 * picture later from a download coroutine. Buttons open the shop, switch to the global score tab,
 * log in, or post the saved best score to the player's feed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameOverScript : MonoBehaviour
{
	
	public GameObject ShopMenu;
	public GameObject Bg;
	
	public GameObject GlobalScoreHUD;
	public GameObject FaceBookScoreHUD;
	
	public GameObject FacebookScoreButton, GlobalScoreButton;
	public GameObject _logInHUD;
	
	
	public GameObject _leaderBoardHUD;
	public GameObject trytoreconnect;
	public GameObject loginimage;

	
	
	private UISlicedSprite FacebookScoreImage;
    private UISlicedSprite GlobalScoreImage;
	private UILabel FacebookButtonLabel, GlobalScoreLabel;
	public GameObject RootGrid;
	public GameObject prefab;
	public GameObject ShareScoreonFBBtn;
	public ScoreManagerScript scoremanagerRef;
	
	void Awake()
	{
		// Cached in Awake because OnEnable can run before Start.
		FacebookScoreImage = FacebookScoreButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		FacebookButtonLabel = FacebookScoreButton.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		GlobalScoreImage = GlobalScoreButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		GlobalScoreLabel = GlobalScoreButton.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		

	}
	void OnEnable()
	{
		
		if (InappPurchaseManager.manager)
		{
			InappPurchaseManager.manager.ToggleBannerAd(false);
		}

		
		NGUIDebug.Log("OnEnable GameOver");
		
		// The saved flag alone shows the share button, even offline; the leaderboard fetch also
		// needs a reachable network.
		if (PlayerPrefs.GetInt("IsFBLoggedIn") == 1)
		{ ShareScoreonFBBtn.SetActive(true);

			if (Application.internetReachability != NetworkReachability.NotReachable)
			{
				_logInHUD.SetActive(false);
				// SetFriendsData is passed as the callback that fills the grid.
				FaceBookAPI.fbmanager.GetAlldata(SetFriendsData);
			}
			else
			{
				EtceteraAndroid.showAlert("No Internet Connection", "Connect to internet to see leadeeboard", "OK");
			}
		}
	}
	
	
	
	
	void OnDisable()
	{

	}
    void Start()
	{
        // Counts every Start of this screen in "gameoverAd".
        PlayerPrefs.SetInt("gameoverAd", PlayerPrefs.GetInt("gameoverAd") + 1);
		
		if (PlayerPrefs.GetInt("gameoverAd") % 3 == 0)
		{
		}
	}
	
	
	void OnFBLoginClicked()
	{
		
		// Login is tried only with a network and a Facebook manager present, and SetFriendsData is
		// again passed as the callback.
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			if (FaceBookAPI.fbmanager)
				FaceBookAPI.fbmanager.OnFBLogin(SetFriendsData, false);
		}
		else
		{
			EtceteraAndroid.showAlert("No Internet Connection", "Connect to internet to see leadeeboard", "OK");
		}
	}
	
	void SetFriendsData(List<UserProperty> friendsdata)
	{
		// A null list leaves the current HUDs and rows untouched.
		if (friendsdata != null)
		{
			NGUIDebug.Log("set all data GameOver");
			_logInHUD.SetActive(false);
			_leaderBoardHUD.SetActive(true);
			NGUIDebug.Log("Count" + friendsdata[0].name + "" + friendsdata[0].score);
			GameObject clone = null;
			// The rows of an earlier fill are taken off first, so each re-enable shows each entry once.
			while (RootGrid.transform.childCount > 0)
			{
				GameObject row = RootGrid.transform.GetChild(0).gameObject;
				// Destroy takes effect only at the end of the frame, so the row is detached first.
				// Without that, childCount would never drop and this loop would not end.
				row.transform.parent = null;
				Destroy(row);
			}

			// Loops over the manager's list but indexes friendsdata, so both lists must have the
			// same length.
			for (int i = 0; i < FaceBookAPI.fbmanager.FriendScoreDataList.Count; i++)
			{

				clone = NGUITools.AddChild(RootGrid, prefab);

				clone.name = i.ToString();
				// Called after each add, so the grid lays out the rows added so far.
				RootGrid.GetComponent<UIGrid>().Reposition();
				// The prefab's children are read by position: 0 is rank, 1 name, 2 score and 3
				// picture.
				UILabel RankLabel = clone.transform.GetChild(0).GetComponent<UILabel>();
				RankLabel.text = (i + 1).ToString();
				UILabel NameLabel = clone.transform.GetChild(1).GetComponent<UILabel>();
				
				NGUIDebug.Log(friendsdata[i].name.Substring(0, System.Math.Min(2, friendsdata[i].name.Length)));

				// Names of 14 or more characters are cut to their first 14. For example, a
				// 20-character name shows 14 characters, and a 9-character name shows whole.
				if (friendsdata[i].name.Length >= 14){
					NameLabel.text = friendsdata[i].name.Substring(0, 14);}
				else {
					NameLabel.text = friendsdata[i].name;
				}
			

				NGUIDebug.Log("Count" + NameLabel.text.Length);


				UILabel ScoreLabel = clone.transform.GetChild(2).GetComponent<UILabel>();
				ScoreLabel.text = friendsdata[i].score.ToString();
				// Each row starts its own coroutine, so pictures appear in whatever order their
				// downloads finish.
				string url = "https://graph.facebook.com/" + friendsdata[i].userid + "/picture";
                StartCoroutine(SetFriendsPicture(clone, url));
			}
		}
		
	}
	
	
	
	IEnumerator SetFriendsPicture(GameObject go, string picture)
	{
		WWW www = new WWW(picture);
		Debug.Log(www.progress +"  "+www.ToString());


		// Waits for the download to finish before the texture is read.
		yield return www;
		// Each picture gets a new material, so the rows do not share one texture.
		Material mat = new Material(Shader.Find("Unlit/Transparent Colored"));
		mat.mainTexture = www.texture;
		go.transform.GetChild(3).GetComponent<UITexture>().material = mat;
	}
	
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("JumpingKid");
		}
        
	}
	
	
	public bool CheckInternet()
	{
		// Only carrier data or a local network counts as online; NotReachable gives false.
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			return true;
		}
		
		return false;
	}	
	
	void PurchaseCoinButtonClickOnGameOver()
	{
		ShopMenu.SetActive(true);
		Bg.SetActive(true);
		gameObject.SetActive(false);	
		
	}
	
	/// <summary>
	/// Switches to the global tab and swaps both buttons' sprites and label colors to show which
	/// tab is pressed.
	/// </summary>
	void DisplayGlobalScoreHUD()
	{
		  
		GlobalScoreHUD.SetActive(true);
		FaceBookScoreHUD.SetActive(false);
		
		
		FacebookScoreImage.spriteName = "Facebook_Normal";
		GlobalScoreImage.spriteName = "Global_Pressed";
		
		GlobalScoreLabel.text = "[aa980a]Score[-]";
		FacebookButtonLabel.text = "[f3da0e]Score[-]";
		
		
	}
    /// <summary>
    /// Called by FB.API when the feed post returns; it logs the response and shows the success
    /// alert.
    /// </summary>
    private void PostCallBack(FBResult response)
    {
        NGUIDebug.Log("postcallback" + response);
        EtceteraAndroid.showAlert("Score Posted", "Score successfully submitted on FB", "OK");
    }
	/// <summary>
	/// Posts the saved SCORE, with a store link, to the player's feed through FB.API. Offline it
	/// does nothing, and players not saved as logged in get an alert instead.
	/// </summary>
	void DisplayFacebookScoreHUD()
	{    
		if (Application.internetReachability != NetworkReachability.NotReachable){
			if (PlayerPrefs.GetInt("IsFBLoggedIn") == 1){
				Dictionary<string , string> feedparams = new Dictionary<string, string>();
				feedparams.Add("message",	"My Best Score Is " + PlayerPrefs.GetInt("SCORE") + " in Jungle Jumping Kid! Beat that if you can.");
                feedparams.Add("link", "https://play.google.com/store/apps/details?id=com.dordavo.junglejumpingkid");
				FB.API ("me/feed", Facebook.HttpMethod.POST, PostCallBack, feedparams);
			}
			else{
				EtceteraAndroid.showAlert("Login to fb", "Please login from fb to share your score", "OK");
			}
		}
		
	
	
}
	
}
