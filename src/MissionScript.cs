/*
 * Runs the mission screen. Escape loads a scene by name, and the home and store buttons swap the
 * active panels. On enable it shows the next mission number with a 500-coin reward, or, once all
 * missions are flagged done, hides the centre panel and shows a completion message.
 */
using UnityEngine;

public class MissionScript : MonoBehaviour
{
	public GameObject MainMenu;
		public GameObject StoreMenu;
	public GameObject Bg;

	
		public UILabel MissionNoLabel;
		public UILabel RewardCoinsLabel;
		public GameObject CenterObj;
		public GameObject allmissionsdoneLabel;
	void Start () 
	{
		
	}

	void Update () 
	{
			
			if (Input.GetKeyDown (KeyCode.Escape)) {
					Application.LoadLevel ("JumpingKid");
			}
	}

	void HomeButtonClickOnMissionMenu()
	{
		MainMenu.SetActive (true);
		gameObject.SetActive (false);
		Bg.SetActive (false);
	}
		void StoreButtonClickOnMissionMenu()
		{
				StoreMenu.SetActive (true);
				gameObject.SetActive (false);
		}

		void OnEnable(){
				if (PlayerPrefs.GetInt ("AllMissionCompleted") == 0) {
						RewardCoinsLabel.text = "500";
						// The stored value is zero-based, so a saved 2 shows as "- 3".
						MissionNoLabel.text =  "- " +(PlayerPrefs.GetInt ("MissionJum") + 1) ;
				}else{
						CenterObj.SetActive (false);
						allmissionsdoneLabel.SetActive(true);
						allmissionsdoneLabel.GetComponent<UILabel>().text = "Congratulations!! \n All Missions completed.";
				}

		}
}
