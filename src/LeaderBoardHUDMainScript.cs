/*
 * Holds inspector references to leaderboard, login and menu objects; its only behaviour is setting
 * the screen never to sleep when it starts.
 */
using UnityEngine;

public class LeaderBoardHUDMainScript : MonoBehaviour {
    public GameObject loadingSprite;
	public GameObject _facebookLeaderBoardHUD;
	public GameObject _centerLogInHUD;
	UISlicedSprite facebook_sprite;
	public GameObject logInImage;
	public GameObject tryToReconnectImage;
	
	public GameObject LeaderBoardHUD;
	public GameObject MenuScreenHUD;
	bool pass = false;
	
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

}
