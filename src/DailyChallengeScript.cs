/*
 * Drives the daily challenge panel. Each time it is enabled it starts a once-per-second countdown
 * to local midnight and marks today's weekday label. It also swaps in a filled sprite for every
 * weekday whose saved flag is 1, sets the reward label, and colors the finished prefix of the
 * saved challenge text. All progress is read from PlayerPrefs keys; apart from the button handlers
 * that switch which menu objects are active, the script only displays what it reads. Disabling the
 * panel cancels the repeating countdown.
 */
using UnityEngine;
using System;

public class DailyChallengeScript : MonoBehaviour
{
    public UILabel DailyChallengeMissionLabel;
    public UILabel DailyCoinLabel;
    public UILabel CompletedLabel;
    public UILabel NextChallengeTimeLabel;

    public UILabel MondayLabel;
    public UILabel TuesdayLabel;
    public UILabel WednesdayLabel;
    public UILabel ThursdayLabel;
    public UILabel FridayLabel;
    public UILabel SaturdayLabel;
    public UILabel SundayLabel;

    public UISprite MondayDailyMission;
    public UISprite TuesdayDailyMission;
    public UISprite WednesdayDailyMission;
    public UISprite ThursdayDailyMission;
    public UISprite FridayDailyMission;
    public UISprite SaturdayDailyMission;
    public UISprite SundayDailyMission;

    private string TimeLeft;
    private TimeSpan ChallengeTime;

    public GameObject MainMenu;
    public GameObject Bg;
    public GameObject StoreMenu;

    // Use this for initialization
    void Start()
    {
    }

    void Update()
    {
        // Unity reports the Android back key as Escape, so back leaves the panel by loading the
        // "JumpingKid" scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("JumpingKid");
        }
    }

    private void ShowNextChallengeTime()
    {
        // Tomorrow's midnight minus now is the time left in the local day; for example, at
        // 21:55:30 the span is 2:04:30.
        ChallengeTime = System.DateTime.Today.AddDays(1) - System.DateTime.Now;
       
        // The parts are not zero-padded, so that example prints "2 : 4 : 30". Days is ignored, and
        // it stays 0 because the span is always under a day.
        TimeLeft = ChallengeTime.Hours + " : " + ChallengeTime.Minutes + " : " + ChallengeTime.Seconds;
        // [f3da0e] ... [-] is NGUI color markup: the time is drawn in that color, and [-] returns
        // to the label's own color.
        NextChallengeTimeLabel.text = "Next Challenge in\nTime : [f3da0e]" + TimeLeft + "[-]";
    }

    void OnEnable()
    {
        // Runs ShowNextChallengeTime at once and then every second until CancelInvoke in OnDisable
        // stops it.
        InvokeRepeating("ShowNextChallengeTime", 0f, 1.0f);
        SetToday();
		CheckDailyMission();
        ChangeCoinValueBasedOnDays();
        
        Debug.Log("str lenght = " + PlayerPrefs.GetString("ChalangeString").Length);

        // DailyIndexVal counts how many leading characters of the saved challenge text are done. A
        // missing ChalangeString reads as "" with length 0.
        if (PlayerPrefs.GetInt("DailyIndexVal") != PlayerPrefs.GetString("ChalangeString").Length)
        {
            // Remove(n) keeps the first n characters and Substring(n) keeps the rest. With text
            // "JUMP" and index 1 the label gets "[f3da0e]J[-]UMP", which colors the done part and
            // leaves the remainder plain.
            DailyChallengeMissionLabel.text = "[f3da0e]" + (PlayerPrefs.GetString("ChalangeString")).Remove(PlayerPrefs.GetInt("DailyIndexVal")) + "[-]" + (PlayerPrefs.GetString("ChalangeString")).Substring(PlayerPrefs.GetInt("DailyIndexVal"));
            CompletedLabel.text = "";
       }
        else if (PlayerPrefs.GetInt("DailyIndexVal") == PlayerPrefs.GetString("ChalangeString").Length)
        {

            DailyChallengeMissionLabel.text = "[f3da0e]" + (PlayerPrefs.GetString("ChalangeString")) + "[-]";
            CompletedLabel.text = "Completed";
        }
      
    }

     void SetToday()
    {
        // Only today's label is changed; the other six keep whatever text they already had.
        if (System.DateTime.Now.DayOfWeek == DayOfWeek.Monday)
        {
            MondayLabel.text = "Today";
        }
        else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Tuesday)
        {
            TuesdayLabel.text = "Today";
        }
        else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Wednesday)
        {
            WednesdayLabel.text = "Today";
        }
        else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Thursday)
        {
            ThursdayLabel.text = "Today";
        }
        else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Friday)
        {
            FridayLabel.text = "Today";
        }
        else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Saturday)
        {
            SaturdayLabel.text = "Today";
        }
        else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
        {
            SundayLabel.text = "Today";
        }

    }

    void OnDisable()
    {
        CancelInvoke();
    }

    /// <summary>
    /// Deactivating this panel runs OnDisable, which stops the countdown while the store is open.
    /// </summary>
    void StoreButtonClickOnDailyChallengeMenu()
    {
        StoreMenu.SetActive(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns to the main menu and also hides the shared background object.
    /// </summary>
    void CrossButtonClickOnMissionHUD()
    {
        gameObject.SetActive(false);
        MainMenu.SetActive(true);
        Bg.SetActive(false);
    }

    /// <summary>
    /// Every weekday branch writes the same "500", so the reward label reads 500 whichever day it
    /// is.
    /// </summary>
    void ChangeCoinValueBasedOnDays()
    {
        if (System.DateTime.Now.DayOfWeek == DayOfWeek.Monday)
        {
            DailyCoinLabel.text = "500";
         }
        else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Tuesday)
        {
            DailyCoinLabel.text = "500";
         }
        else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Wednesday)
        {
            DailyCoinLabel.text = "500";
        }
        else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Thursday)
        {
            DailyCoinLabel.text = "500";
        }
        else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Friday)
        {
            DailyCoinLabel.text = "500";
         }
        else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Saturday)
        {
            DailyCoinLabel.text = "500";
        }
        else if (System.DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
        {
            DailyCoinLabel.text = "500";
         }

    }

    void CheckDailyMission()
    {
        // A day flag of 1 swaps in the filled sprite at a fixed 167 by 219 scale. Any other value
        // leaves that sprite as it is, so nothing here turns a filled day back.
        if (PlayerPrefs.GetInt("Monday") == 1)
        {
            MondayDailyMission.spriteName = "large-candy-bar";
            MondayDailyMission.transform.localScale = new Vector3(167, 219, 0);
        }
        if (PlayerPrefs.GetInt("Tuesday") == 1)
        {
            TuesdayDailyMission.spriteName = "large-candy-bar";
            TuesdayDailyMission.transform.localScale = new Vector3(167, 219, 0);
        }
        if (PlayerPrefs.GetInt("Wednesday") == 1)
        {
            WednesdayDailyMission.spriteName = "large-candy-bar";
            WednesdayDailyMission.transform.localScale = new Vector3(167, 219, 0);
        }

        if (PlayerPrefs.GetInt("Thursday") == 1)
        {
            Debug.Log("thur" + ThursdayDailyMission.spriteName);
            ThursdayDailyMission.spriteName = "large-candy-bar";
            ThursdayDailyMission.transform.localScale = new Vector3(167, 219, 0);
        }
        if (PlayerPrefs.GetInt("Friday") == 1)
        {
            FridayDailyMission.spriteName = "large-candy-bar";
            FridayDailyMission.transform.localScale = new Vector3(167, 219, 0);
        }
        if (PlayerPrefs.GetInt("Saturday") == 1)
        {
            SaturdayDailyMission.spriteName = "large-candy-bar";
            SaturdayDailyMission.transform.localScale = new Vector3(167, 219, 0);
        }
        if (PlayerPrefs.GetInt("Sunday") == 1)
        {
            SundayDailyMission.spriteName = "large-candy-bar";
            SundayDailyMission.transform.localScale = new Vector3(167, 219, 0);
        }
       
    }

}
