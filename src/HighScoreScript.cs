/*
 * Runs the high score screen. It always shows the locally saved score. When a login is stored and
 * the network is reachable, it asks the Facebook API wrapper for friends' scores and fills a grid
 * with one row per entry. The tab handlers switch between the global and friends panels by
 * swapping sprite names and colour-coded labels. The login button either starts a login or
 * re-initializes and refetches, and SetFriendsData is the callback for both paths. Each row's
 * picture loads later in its own coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;


public class HighScoreScript : MonoBehaviour
{
		public GameObject MainMenu;
		public GameObject StoreMenu;
		public GameObject Bg;
		public GameObject GlobalScoreHUD;
		public GameObject FaceBookScoreHUD;
		public GameObject FacebookScoreButton;
		public GameObject GlobalScoreButton;
		/// <summary>
		/// Cached in Awake from each button's children named Background and Label, so both buttons
		/// need children with exactly those names.
		/// </summary>
		UISlicedSprite FacebookScoreImage;
		UISlicedSprite GlobalScoreImage;
		UILabel FacebookButtonLabel;
		UILabel GlobalScoreLabel;

		public GameObject FBLeaderBoardHUD;
		public GameObject RootGrid;
		public GameObject prefab;

		public GameObject FBLoginHUD;
		public GameObject FBLoginButton;
		public GameObject FBRetryButton;
		public UILabel userHighScore;
		public UILabel joinfriendsText;




		void Awake ()
		{
				FacebookScoreImage = FacebookScoreButton.transform.FindChild ("Background").gameObject.GetComponent<UISlicedSprite> ();
				GlobalScoreImage = GlobalScoreButton.transform.FindChild ("Background").gameObject.GetComponent<UISlicedSprite> ();
				FacebookButtonLabel = FacebookScoreButton.transform.FindChild ("Label").gameObject.GetComponent<UILabel> ();
				GlobalScoreLabel = GlobalScoreButton.transform.FindChild ("Label").gameObject.GetComponent<UILabel> ();
		}

		void OnEnable ()
		{
				// With a stored login and network, the login panel is hidden and friends are
				// requested; offline, the login panel stays up beside the local score; without a
				// login only the local score shows.
				if (PlayerPrefs.GetInt ("IsFBLoggedIn") == 1) {
						if (Application.internetReachability != NetworkReachability.NotReachable) {

								SetUserData ();
								FaceBookAPI.fbmanager.GetAlldata (SetFriendsData);
						} else {
								NGUIDebug.Log (("Net is not available = " + PlayerPrefs.GetInt ("SCORE")));
								FBLoginHUD.SetActive (true);
								userHighScore.text = PlayerPrefs.GetInt ("SCORE").ToString ();
						}
				} else {
						userHighScore.text = PlayerPrefs.GetInt ("SCORE").ToString ();
				}
		}

		void Update ()
		{
		
				if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel ("JumpingKid");
				}
		}

		void HomeButtonClickOnHighScoreMenu ()
		{
				Application.LoadLevel ("JumpingKid");
		}

		void StoreButtonClickOnHighScoreMenu ()
		{
				StoreMenu.SetActive (true);
				gameObject.SetActive (false);
		}

		void DisplayGlobalScoreHUD ()
		{
				GlobalScoreHUD.SetActive (true);
				FaceBookScoreHUD.SetActive (false);

				FacebookScoreImage.spriteName = "Facebook_Normal";
				GlobalScoreImage.spriteName = "Global_Pressed";

				// NGUI colour tags: the pressed tab's label gets [aa980a] and the other gets
				// [f3da0e], the reverse of DisplayFacebookScoreHUD.
				GlobalScoreLabel.text = "[aa980a]Score[-]";
				FacebookButtonLabel.text = "[f3da0e]Score[-]";
		}

		void DisplayFacebookScoreHUD ()
		{
				GlobalScoreHUD.SetActive (false);
				FaceBookScoreHUD.SetActive (true);

				FacebookScoreImage.spriteName = "Facebook_Pressed";
				GlobalScoreImage.spriteName = "Global_Normal";

				FacebookButtonLabel.text = "[aa980a]Score[-]";
				GlobalScoreLabel.text = "[f3da0e]Score[-]";
				

		}
		void AddFlurryLog (string log)
		{
				if (InappPurchaseManager.manager) {
						InappPurchaseManager.manager.AddFlurryLog (log);
				}
		}

		void OnFBLoginClicked ()
		{
				if (FaceBookAPI.fbmanager) {
						if (Application.internetReachability != NetworkReachability.NotReachable) {
								// A saved flag of 0 starts a login whose callback fills the board;
								// any other value re-initializes and refetches through RetryData.
								if (PlayerPrefs.GetInt ("IsFBLoggedIn") == 0) {
										AddFlurryLog ("FBLoginClicked_GameOver");
										FaceBookAPI.fbmanager.OnFBLogin (SetFriendsData, true);
								} else {
										RetryData ();   
								}
						} else {
								if (InappPurchaseManager.manager) {
										InappPurchaseManager.manager.ShowEtceteraMessage ("Not Connected", "Network not available!", "OK");
								}
						}
				}
		}
		void RetryData ()
		{
				FaceBookAPI.fbmanager.InitializeFB ();
				FaceBookAPI.fbmanager.GetAlldata (SetFriendsData);
		}

		void SetUserData ()
		{
				joinfriendsText.text = "Leaderboard";

				FBLoginHUD.SetActive (false);
		}

		void SetFriendsData (List<UserProperty> friendsdata)
		{
				// A failed friends request hands back null when no list was read before.
				if (friendsdata == null)
						return;
				FBLeaderBoardHUD.SetActive (true);
				NGUIDebug.Log ("Count" + friendsdata [0].name + "" + friendsdata [0].score);
				GameObject PositionObject = null;
				// The rows of an earlier fill are taken off first, so each entry shows once.
				while (RootGrid.transform.childCount > 0) {
						GameObject row = RootGrid.transform.GetChild (0).gameObject;
						// Detached before Destroy because Destroy only takes effect at frame end;
						// without this, childCount would never drop and the loop would not end.
						row.transform.parent = null;
						Destroy (row);
				}
				for (int i = 0; i < FaceBookAPI.fbmanager.FriendScoreDataList.Count; i++) {
						PositionObject = NGUITools.AddChild (RootGrid, prefab);
						PositionObject.name = i.ToString ();
						// Reposition runs after each added row so the grid keeps the rows laid out
						// in order.
						RootGrid.GetComponent<UIGrid> ().Reposition ();
			

						// The prefab's children are read by index: 0 rank, 1 name, 2 score, 3
						// picture texture, so reordering them in the prefab shifts every field.
						UILabel PositionLabel = PositionObject.transform.GetChild (0).GetComponent<UILabel> ();
						PositionLabel.text = (i + 1).ToString ();

						UILabel PersonNameLabel = PositionObject.transform.GetChild (1).GetComponent<UILabel> ();
						NGUIDebug.Log (friendsdata [i].name.Substring (0, System.Math.Min (2, friendsdata [i].name.Length)));
						// Names of 14 or more characters are cut to their first 14, e.g. a
						// 20-character name shows 14 characters; shorter names show whole.
						if (friendsdata [i].name.Length >= 14) {
								PersonNameLabel.text = friendsdata [i].name.Substring (0, 14);
						} else {
								PersonNameLabel.text = friendsdata [i].name;
						}
						NGUIDebug.Log ("Count" + PersonNameLabel.text.Length);
			


						UILabel PersonScoreLabel = PositionObject.transform.GetChild (2).GetComponent<UILabel> ();
						PersonScoreLabel.text = friendsdata [i].score.ToString ();



			
						// Each row gets its own coroutine, so pictures can arrive in any order
						// after the board is built.
						StartCoroutine (SetFriendsPicture (PositionObject, "https://graph.facebook.com/" + friendsdata [i].userid + "/picture"));
				}
		}
		IEnumerator SetFriendsPicture (GameObject go, string picture)
		{
				WWW www = new WWW (picture);


				Debug.Log (www.progress + "  " + www.ToString ());
				// Yielding the WWW resumes once the download finishes; the texture is then wrapped
				// in a new material with an unlit transparent shader and set on the row's fourth
				// child.
				yield return www;

				Material mat = new Material (Shader.Find ("Unlit/Transparent Colored"));
				mat.mainTexture = www.texture;
				go.transform.GetChild (3).GetComponent<UITexture> ().material = mat;
			

		}
}
