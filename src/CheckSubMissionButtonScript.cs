/*
 * Prepares the skip-submission list whenever it is shown. While AllMissionCompleted is 0, it
 * labels the three skip buttons with the current mission number and shows only those whose
 * submission flag is not 1. Once all missions are done, it hides every object in allmissions
 * instead.
 */
using UnityEngine;

public class CheckSubMissionButtonScript : MonoBehaviour {
	public GameObject SkipMissionFirst;
	public GameObject SkipMissionSecond;
	public GameObject SkipMissionThird;
	
	public UILabel FirstSkipMissionLabel;
	public UILabel SecondSkipMissionLabel;
	public UILabel ThirdSkipMissionLabel;
	public GameObject[] allmissions;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable()
	{ 
		if(PlayerPrefs.GetInt("AllMissionCompleted") == 0 )
		{
			// MissionJum is treated as zero-based, so a stored 2 reads as Mission 3.
			FirstSkipMissionLabel.text= "Skip Submission 1 of\nMission "+ (PlayerPrefs.GetInt("MissionJum")+1);
			SecondSkipMissionLabel.text= "Skip Submission 2 of\nMission "+ (PlayerPrefs.GetInt("MissionJum")+1);
			ThirdSkipMissionLabel.text= "Skip Submission 3 of\nMission "+ (PlayerPrefs.GetInt("MissionJum")+1);
			// Asks the UIGrid to lay out its children again, because the buttons below may be
			// switched on or off.
			this.gameObject.GetComponent<UIGrid>().repositionNow = true;
			
			if(PlayerPrefs.GetInt ("FirstSubMission") == 1)
			{
				SkipMissionFirst.SetActive(false);
			}
			else
			{
				SkipMissionFirst.SetActive(true);
			}
			
			if(PlayerPrefs.GetInt ("SecSubMission") == 1)
			{
				SkipMissionSecond.SetActive(false);
			}
			else
			{
				SkipMissionSecond.SetActive(true);
			}
			
			if(PlayerPrefs.GetInt ("ThirdSubMission") == 1)
			{
				SkipMissionThird.SetActive(false);
			}
			else
			{
				SkipMissionThird.SetActive(true);
			}
		}
		else
		{
			for(int i=0;i<allmissions.Length;i++)
			{
				Debug.Log ("OnEnable" + allmissions[i].name);
				allmissions[i].SetActive(false);
			}
		}
	}
}
