/*
 * Drives the shop screen: it shows coin prices and level bars for six power-ups, spends the coin
 * balance on upgrades, a special power and mission skips, grants one-time rewards for two like
 * buttons, and starts real-money purchases. OnEnable caches the GameManager components and fills
 * every price label, then Start binds the sliders and sets them from the stored levels, so
 * OnEnable must have run first. Each upgrade follows one path: a ShowRequiredCoinsFor method
 * writes the price into a label, and the matching DeductCoinsFor method reads that label back to
 * check the balance, asks PurchaseStoreScript to deduct, then refreshes the slider, price and
 * total. Balance checks and spends read the PlayerPrefs key TotalGameCoins directly, while the
 * total label is filled from ScoreManagerScript.GetCoins.
 */
using UnityEngine;

/// <summary>
/// Public references must be set before the object is enabled, because OnEnable and Start
/// dereference them without null checks.
/// </summary>
public class StoreScript : MonoBehaviour {
	 #region Variables

		//for Facebook
	
	public UILabel FacebookOtherLabel;	// Used for "ShareButton/Facebook" label.
	public UILabel TwitterLabel;		// Used for "LikeButton/Twitter" label.
	public UILabel FacebookLabel;		// Used for "LikeButton/Facebook" label
	
	/// <summary>
	/// Used only by the three mission-skip handlers; the CheckMission call goes through
	/// missionManagement, which Start looks up by name.
	/// </summary>
	public MissionManageMent MissionManageScript;
	
	// HUD Reference.
	
	public GameObject MainMenuHUD;
	public GameObject ShopHUD;
	public GameObject PurchaseCoinsPanel;
	public GameObject FirstSkipMission;
	public GameObject SecondSkipMission;
	public GameObject ThirdSkipMission;
	public GameObject SpecialPowerPanel;
	public GameObject TutorialHUD;
	
	// Storing pointing arrow GameObject
	public GameObject ArrowPointObject;
 
	private PurchaseCoinsPanelScript purchaseScript;
	/// <summary>
	/// Filled by UpdateCurrencValues: indexes 0 to 4 hold the candy packs from smallest to largest,
	/// and index 5 holds the no-ads item, so the array needs at least six entries.
	/// </summary>
	public UILabel[] dynamicCurrencyLabel;
    public UILabel BoostScoreLabel;
    public UILabel CoinDoublerScoreLabel;
    public UILabel MagnetScoreLabel;
    public UILabel MultiplyerScoreLabel;
    public UILabel ShieldScoreLabel;
    public UILabel DaddyCandyScoreLabel;
    public UILabel TotalUserCoins;
    public UILabel ShowMissionCoins;
    public UILabel CurrentMissionLabel;

    public GameObject GameManager;
    public GameObject PurchaseCoinHUD;

    /// <summary>
    /// Source of every power-up level and the component that performs upgrade deductions; assigned
    /// in OnEnable, before Start reads it.
    /// </summary>
    PurchaseStoreScript purchaseValue;
    ScoreManagerScript scoreScript;

    public GameObject _progressbarMagnet;
    public GameObject _progressbarBoost;
    
    public GameObject _progressbarCoindoubler;
    public GameObject _progressbarMultiplyer;
    public GameObject _progressbarShield;
    public GameObject _progressbarDaddyCandy;

    public GameObject FacebookButton;
    public GameObject FacebookOtherButton;
    public GameObject TwitterButton;

    /// <summary>
    /// Background sprites of the like buttons, found in Start and switched to the pressed sprite
    /// once a like reward is granted.
    /// </summary>
    private UISlicedSprite FacebookImage;
    private UISlicedSprite FacebookOtherImage;
    private UISlicedSprite TwitterImage;

    /// <summary>
    /// Slider components taken from the _progressbar objects in Start; each SliderUpdate method
    /// writes to one of them.
    /// </summary>
    private UISlider sliderMagnet;
    private UISlider sliderBoost;
    
    private UISlider sliderCoindoubler;
    private UISlider sliderMultiplyer;
    private UISlider sliderShield;
    private UISlider sliderDaddyCandy;

	private MainScript MainScriptScriptReff;
	
	
	
		//Variables for Power Count

	private int magnetCount = 0;
	private int shildCount = 0;
	private int dublejumpCount = 0;
	private int coindublerCount =0;
	private int distancedublerCount = 0;
	private int boostCount = 0;
	private int powerJumboCount = 0;
	/// <summary>
	/// Result of GetjamboTime, derived from powerJumboCount.
	/// </summary>
	private int powerJumboCountNew = 0;
	private MissionManageMent missionManagement;
	
	
	#endregion

    public UILabel TutorialTaglineLabel;
    /// <summary>
    /// Price step for every upgrade, set to 500 in OnEnable; the price is level * 500 + 500.
    /// </summary>
    int intialScoreValue;
    public GameObject NoInternetHUD;
    public GameObject LoadingHUD;

    public ShopScript shopScriptReff;


    void Awake()
    {
    }
	// Use this for initialization
	void Start () 
	{
		// Looks the manager up by name instead of using the GameManager field; if no object has
		// that name, Find returns null and GetComponent throws.
		missionManagement = GameObject.Find("GameManager").GetComponent<MissionManageMent>();

		sliderMagnet = _progressbarMagnet.GetComponent<UISlider>();

        sliderBoost = _progressbarBoost.GetComponent<UISlider>();

		
        sliderCoindoubler = _progressbarCoindoubler.GetComponent<UISlider>();
        sliderMultiplyer = _progressbarMultiplyer.GetComponent<UISlider>();
        sliderShield = _progressbarShield.GetComponent<UISlider>();
        sliderDaddyCandy = _progressbarDaddyCandy.GetComponent<UISlider>();

        // Relies on purchaseValue from OnEnable, which Unity runs before Start when the object
        // starts out active.
        MagnetProgressSliderUpdate(purchaseValue.GetMagnetTimeLevel());

        BoostProgressSliderUpdate(purchaseValue.GetBoostTimeLevel());

        CoinDoublerProgressSliderUpdate(purchaseValue.GetCoinDoubleTimeLevel());

        MultiplyerProgressSliderUpdate(purchaseValue.GetScoreMultiplierTimeLevel());

        ShieldProgressSliderUpdate(purchaseValue.GetShieldTimeLevel());

        DaddyCandySliderUpdate(purchaseValue.GetScoreJumbopowerLevel());
        // Fetched here and held only for later use; nothing in this class reads it yet.
        purchaseScript = PurchaseCoinsPanel.GetComponent<PurchaseCoinsPanelScript>();
		
        // Each button needs a child named "Background" carrying a UISlicedSprite, or the chain
        // throws.
        FacebookImage =FacebookButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
        FacebookOtherImage =FacebookOtherButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
        TwitterImage =TwitterButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();

		// Same call ShowTotalCoins makes, so the power timers are set even if no purchase happens.
		MainScriptScriptReff.SetPowersTime();
    }

    /// <summary>
    /// Writes a display price into each purchase label from the store prices kept in PlayerPrefs
    /// under SKU_ keys, falling back to fixed text when a key is absent.
    /// </summary>
    void UpdateCurrencValues()
    {
        NGUIDebug.Log("currency" + PlayerPrefs.GetString("SKU_candies_100k"));
        // The empty default makes a missing key and an empty stored value take the same fallback
        // branch.
        if (PlayerPrefs.GetString("SKU_candies_10k", string.Empty) == string.Empty)
        {
            dynamicCurrencyLabel[0].text = "1.20$";
        }
        else
        {
            dynamicCurrencyLabel[0].text = PlayerPrefs.GetString("SKU_candies_10k");
        }
        if (PlayerPrefs.GetString("SKU_candies_25k", string.Empty) == string.Empty)
        {
            dynamicCurrencyLabel[1].text = "2.25$";
        }
        else
        {
            dynamicCurrencyLabel[1].text = PlayerPrefs.GetString("SKU_candies_25k");
        }
        if (PlayerPrefs.GetString("SKU_candies_55k", string.Empty) == string.Empty)
        {
            dynamicCurrencyLabel[2].text = "4.49$";
        }
        else
        {
            dynamicCurrencyLabel[2].text = PlayerPrefs.GetString("SKU_candies_55k");
        }
        if (PlayerPrefs.GetString("SKU_candies_100k", string.Empty) == string.Empty)
        {
            dynamicCurrencyLabel[3].text = "8.00$";
        }
        else
        {
            dynamicCurrencyLabel[3].text = PlayerPrefs.GetString("SKU_candies_100k");
        }
        if (PlayerPrefs.GetString("SKU_candies_300k", string.Empty) == string.Empty)
        {
            dynamicCurrencyLabel[4].text = "19.99$";
        }
        else
        {
            dynamicCurrencyLabel[4].text = PlayerPrefs.GetString("SKU_candies_300k");
        }
        // The no-ads item goes to index 5, after the five candy packs.
        if (PlayerPrefs.GetString("SKU_no_adverts", string.Empty) == string.Empty)
        {
            dynamicCurrencyLabel[5].text = "6.99$";
        }
        else
        {
            dynamicCurrencyLabel[5].text = PlayerPrefs.GetString("SKU_no_adverts");
        }

    }
    /// <summary>
    /// Runs every time the shop object is activated, so all price labels, the total and the
    /// currency prices are refreshed on each opening.
    /// </summary>
    void OnEnable()
    {
        intialScoreValue = 500;
        // Component references are fetched here rather than in Start because the ShowRequiredCoins
        // calls below already need purchaseValue.
        shopScriptReff = ShopHUD.GetComponent<ShopScript>();
        MainScriptScriptReff = GameManager.GetComponent<MainScript>();
        scoreScript = GameManager.GetComponent<ScoreManagerScript>();
        purchaseValue = GameManager.GetComponent<PurchaseStoreScript>();
        // ShowTotalCoins needs scoreScript and MainScriptScriptReff, so it must follow the
        // assignments above.
        ShowTotalCoins();
        
        // The price labels must be filled before any DeductCoinsFor handler runs, since each one
        // parses its label to check the balance.
        ShowRequiredCoinsForBoost();
        ShowRequiredCoinsForCoindoubler();
        ShowRequiredCoinsForMagnet();
        ShowRequiredCoinsForMultiplyer();
        ShowRequiredCoinsForShield();
        ShowRequiredCoinsForDadyCandy();
        UpdateCurrencValues();
    }

	// Update is called once per frame
	void Update () 
	{ 
	}
	
	
	#region Boost bar
	
	/// <summary>
	/// Shows the Boost upgrade price; at level 2 it computes 2 * 500 + 500 = 1500.
	/// </summary>
	public void ShowRequiredCoinsForBoost()
	{
		


        int Bein = (purchaseValue.GetBoostTimeLevel() * intialScoreValue) + intialScoreValue;
        // Any result of 4000 or more is shown as 3500, so level 6 (3500) and level 7 (4000) both
        // display 3500.
        if (Bein >= 4000)
        {
            BoostScoreLabel.text = "3500";
        }
        else
        {
            BoostScoreLabel.text = Bein.ToString();
        }
		
	}
	
	
	
	/// <summary>
	/// Upgrades Boost if the balance covers the price shown in its label, otherwise opens the coin
	/// store.
	/// </summary>
	public void DeductCoinsForBoost()
	{
		 // int.Parse throws if the label does not hold a plain integer, so
		 // ShowRequiredCoinsForBoost must have written it first.
		 if(int.Parse(BoostScoreLabel.text) > PlayerPrefs.GetInt("TotalGameCoins"))
        {
            ShowBuyCoinScreen();
        }
        else
        {
		 // The level is read before the deduction, so the charge is the price of the current
		 // level.
		 purchaseValue.DeductCoinsBoost((purchaseValue.GetBoostTimeLevel() *intialScoreValue) + intialScoreValue);
		// The level is read again after the deduction to move the bar to the new level.
		BoostProgressSliderUpdate(purchaseValue.GetBoostTimeLevel());
		// update the required coin
		ShowRequiredCoinsForBoost();
        }
		// Runs on both branches, so the total label and power timers refresh even when the
		// purchase is refused.
		ShowTotalCoins();
	}
	#endregion
	#region Coin_Dubler bar
	/// <summary>
	/// Same formula and 3500 display cap as Boost, using the coin doubler level.
	/// </summary>
	public void ShowRequiredCoinsForCoindoubler()
	{ 
            int Bein = (purchaseValue.GetCoinDoubleTimeLevel() * intialScoreValue) + intialScoreValue;
            if (Bein >= 4000)
            {
                CoinDoublerScoreLabel.text = "3500";
            }
            else
            {
                CoinDoublerScoreLabel.text = Bein.ToString();
            }
	}
	
	/// <summary>
	/// Same check, deduct and refresh sequence as DeductCoinsForBoost, for the coin doubler.
	/// </summary>
	public void DeductCoinsForCoindoubler()
	{
		 if(int.Parse(CoinDoublerScoreLabel.text) > PlayerPrefs.GetInt("TotalGameCoins"))
        {
            ShowBuyCoinScreen();
        }
        else
        {
		 purchaseValue.DeductCoinDoubler((purchaseValue.GetCoinDoubleTimeLevel() *intialScoreValue) + intialScoreValue);
		CoinDoublerProgressSliderUpdate(purchaseValue.GetCoinDoubleTimeLevel());
		// update the required coin
		ShowRequiredCoinsForCoindoubler();
        }
		ShowTotalCoins();
	}
	#endregion
		
	#region Magnet bar
	/// <summary>
	/// Same formula and cap as Boost, using the magnet level.
	/// </summary>
	public void ShowRequiredCoinsForMagnet()
	{
        int Bein = (purchaseValue.GetMagnetTimeLevel() * intialScoreValue) + intialScoreValue;
        if (Bein >= 4000)
        {
            MagnetScoreLabel.text = "3500";
        }
        else
        {
            MagnetScoreLabel.text = Bein.ToString();
        }	
	}
	
	/// <summary>
	/// Like DeductCoinsForBoost, but also sends an analytics entry once the labels are refreshed.
	/// </summary>
	public void DeductCoinsForMagnet()
	{
		 if(int.Parse(MagnetScoreLabel.text) > PlayerPrefs.GetInt("TotalGameCoins"))
        {
            ShowBuyCoinScreen();
        }
        else
        {
		 purchaseValue.DeductCoinsMagnet((purchaseValue.GetMagnetTimeLevel() *intialScoreValue) + intialScoreValue);
		MagnetProgressSliderUpdate(purchaseValue.GetMagnetTimeLevel());
		// update the required coin
		ShowRequiredCoinsForMagnet();
		// Logged only on a successful upgrade, after the slider and price have been updated.
		AddFlurryLog("DeductCoinsForMagnet");

        }
		ShowTotalCoins();
	}
	
	#endregion
	#region Multiplyer bar
	/// <summary>
	/// Same formula and cap as Boost, using the score multiplier level.
	/// </summary>
	public void ShowRequiredCoinsForMultiplyer()
	{
        int Bein = (purchaseValue.GetScoreMultiplierTimeLevel() * intialScoreValue) + intialScoreValue;
        if (Bein >= 4000)
        {
            MultiplyerScoreLabel.text = "3500";
        }
        else
        {
            MultiplyerScoreLabel.text = Bein.ToString();
        }
	}
	
	/// <summary>
	/// Logs the upgrade before deducting, unlike the magnet handler, which logs afterwards.
	/// </summary>
	public void DeductCoinsForMultiplyer()
	{
		 if(int.Parse(MultiplyerScoreLabel.text) > PlayerPrefs.GetInt("TotalGameCoins"))
        {
            ShowBuyCoinScreen();
        }
        else
        {
		AddFlurryLog("DeductCoinsForMultiplyer");
		 purchaseValue.DeductCoinsScoreMultiplier((purchaseValue.GetScoreMultiplierTimeLevel() *intialScoreValue) + intialScoreValue);
		MultiplyerProgressSliderUpdate(purchaseValue.GetScoreMultiplierTimeLevel());
		// update the required coin
		ShowRequiredCoinsForMultiplyer();
        }
		ShowTotalCoins();
		
	}
	#endregion
	
	
	#region Shield bar
	/// <summary>
	/// Same formula and cap as Boost, using the shield level.
	/// </summary>
	public void ShowRequiredCoinsForShield()
	{
        int Bein = (purchaseValue.GetShieldTimeLevel() * intialScoreValue) + intialScoreValue;
        if (Bein >= 4000)
        {
            ShieldScoreLabel.text = "3500";
        }
        else
        {
            ShieldScoreLabel.text = Bein.ToString();
        }
		
	}
	
	/// <summary>
	/// Logs, deducts through DeductCoinsShield, then refreshes the shield bar and price.
	/// </summary>
	public void DeductCoinsForShield()
	{
		 if(int.Parse(ShieldScoreLabel.text) > PlayerPrefs.GetInt("TotalGameCoins"))
        {
            ShowBuyCoinScreen();
        }
        else
        {
		AddFlurryLog("DeductCoinsForShield");
		 purchaseValue.DeductCoinsShield((purchaseValue.GetShieldTimeLevel() *intialScoreValue) + intialScoreValue);
		ShieldProgressSliderUpdate(purchaseValue.GetShieldTimeLevel());
		// update the required coin
		ShowRequiredCoinsForShield();
        }
		ShowTotalCoins();
	}
	
	#endregion
	
	
	#region jambo power bar
	
	/// <summary>
	/// Prices the DaddyCandy upgrade from the Jumbopower level with the same formula and cap.
	/// </summary>
	public void ShowRequiredCoinsForDadyCandy()
	{
        int Bein = (purchaseValue.GetScoreJumbopowerLevel() * intialScoreValue) + intialScoreValue;
        if (Bein >= 4000)
        {
            DaddyCandyScoreLabel.text = "3500";
        }
        else
        {
            DaddyCandyScoreLabel.text = Bein.ToString();
        }
	}

    /// <summary>
    /// Shared by every handler whose price exceeds the balance; it hands control to ShopScript to
    /// show the coin store.
    /// </summary>
    void ShowBuyCoinScreen()
    {
        shopScriptReff.StoreButtonClickOnStoreShop();
        Debug.Log("Open coin Buy screen");
    }
	
	/// <summary>
	/// Same flow as the other upgrades, using the Jumbopower level and DeductCoinsJumbopower.
	/// </summary>
	public void DeductCoinsForDadyCandy()
	{
        if (int.Parse(DaddyCandyScoreLabel.text) > PlayerPrefs.GetInt("TotalGameCoins"))
        {
            ShowBuyCoinScreen();
        }
        else
        {
            AddFlurryLog("DeductCoinsForDadyCandy");
            purchaseValue.DeductCoinsJumbopower((purchaseValue.GetScoreJumbopowerLevel() * intialScoreValue) + intialScoreValue);
            DaddyCandySliderUpdate(purchaseValue.GetScoreJumbopowerLevel());
            // update the required coin
            ShowRequiredCoinsForDadyCandy();
        }
		ShowTotalCoins();
	}
	
	#endregion
	
	
	#region General Function
	      // total Coins are showns here
	public void ShowTotalCoins()
	{
        // Takes the displayed total from ScoreManagerScript rather than from PlayerPrefs directly.
        int totalCoin = scoreScript.GetCoins();
        TotalUserCoins.text = totalCoin.ToString();
		// Called after every purchase attempt through this method, so the power timers follow the
		// latest levels.
		MainScriptScriptReff.SetPowersTime();
	}
	
    //	ON click to buy the SpecialPower
	void SpecialPowerupOnClick()
	{
        // Costs a flat 1000 coins; with 1200 coins the count rises by one and 200 coins remain.
        if (PlayerPrefs.GetInt("TotalGameCoins") >= 1000)
        {
            AddFlurryLog("SpecialPowerupOnClick");
            int newCount = PlayerPrefs.GetInt("SpecialPowerupCount") + 1;
            PlayerPrefs.SetInt("SpecialPowerupCount", newCount);
            // Keeps a running sum of coins spent, raised by 1000 for each special power.
            PlayerPrefs.SetInt("SpendCoin", PlayerPrefs.GetInt("SpendCoin") + 1000);

            // Mission progress is checked after the count and SpendCoin are updated but before the
            // balance is reduced.
            missionManagement.CheckMission();

            int inAppamount = PlayerPrefs.GetInt("TotalGameCoins") - 1000;
            PlayerPrefs.SetInt("TotalGameCoins", inAppamount);
            // Unlike the upgrade handlers, this writes the label from PlayerPrefs and does not
            // call ShowTotalCoins.
            TotalUserCoins.text = PlayerPrefs.GetInt("TotalGameCoins").ToString();

        }
        else
        {
            // call popup

            ShowBuyCoinScreen();
        }
		
	}

    /// <summary>
    /// Skips the third sub-mission for 2000 coins, or opens the coin store when the balance is
    /// lower.
    /// </summary>
    public void SkippedMission_ThreeOnClick()
    {
        // Logged on every click, before the balance check.
        AddFlurryLog("SkippedMission_ThreeOnClick");
        if (PlayerPrefs.GetInt("TotalGameCoins") >= 2000)
        {
            MissionManageScript.SkipSubMissionThird();

            int inAppamount = PlayerPrefs.GetInt("TotalGameCoins") - 2000;
            PlayerPrefs.SetInt("TotalGameCoins", inAppamount);
            TotalUserCoins.text = inAppamount.ToString();
            // Hides this skip button for good and asks the UIGrid to lay out the remaining entries
            // again, closing the gap.
            ThirdSkipMission.SetActive(false);
			SpecialPowerPanel.GetComponent<UIGrid>().repositionNow = true;

        }
        else
        {
            // call popup

            ShowBuyCoinScreen();
        }

    }

    /// <summary>
    /// Same 2000-coin flow as the third skip, for the first sub-mission and its button.
    /// </summary>
    public void SkippedMission_FirstOnClick()
    {
        AddFlurryLog("SkippedMission_FirstOnClick");
        if (PlayerPrefs.GetInt("TotalGameCoins") >= 2000)
        {
            MissionManageScript.SkipSubMissionFirst();

            int inAppamount = PlayerPrefs.GetInt("TotalGameCoins") - 2000;
            PlayerPrefs.SetInt("TotalGameCoins", inAppamount);
            TotalUserCoins.text = inAppamount.ToString();
            FirstSkipMission.SetActive(false);
			SpecialPowerPanel.GetComponent<UIGrid>().repositionNow = true;
        }
        else
        {
            // call popup

            ShowBuyCoinScreen();
        }

    }
    /// <summary>
    /// Same 2000-coin flow, for the second sub-mission and its button.
    /// </summary>
    public void SkippedMission_SecondOnClick()
    {
        AddFlurryLog("SkippedMission_SecondOnClick");
        if (PlayerPrefs.GetInt("TotalGameCoins") >= 2000)
        {
            MissionManageScript.SkipSubMissionSec();

            int inAppamount = PlayerPrefs.GetInt("TotalGameCoins") - 2000;
            PlayerPrefs.SetInt("TotalGameCoins", inAppamount);
            TotalUserCoins.text = inAppamount.ToString();
            SecondSkipMission.SetActive(false);
			SpecialPowerPanel.GetComponent<UIGrid>().repositionNow = true;
        }
        else
        {
            // call popup
            ShowBuyCoinScreen();
        }
    }

	/// <summary>
	/// Grants a one-time reward of 1000 coins, opens the external page, and marks the button as
	/// liked.
	/// </summary>
	void FacebookLikeButtonOnClick()
	 {
        // The stored flag 1 blocks a second reward; a missing key reads as 0, so the first click
        // pays out.
        if (PlayerPrefs.GetInt("FacebookLikeButton") != 1)
        {
            int tempCoins = PlayerPrefs.GetInt("TotalGameCoins") + 1000;
            PlayerPrefs.SetInt("TotalGameCoins", tempCoins);
            AddFlurryLog("FacebookLikeButtonOnClick");
            Application.OpenURL("https://social.example/gamepage");
            // The flag is saved right after the page is opened, so a later click does nothing.
            PlayerPrefs.SetInt("FacebookLikeButton", 1);

            TotalUserCoins.text = PlayerPrefs.GetInt("TotalGameCoins").ToString();

            FacebookLabel.text = "Liked";
            FacebookImage.spriteName = "like-button_Pressed"; 
           

        }
	}

    void FacebookLikeOtherButtonOnClick()
   {

    }

	/// <summary>
	/// One-time 1000-coin reward for the second like button, gated by its own flag in the same way.
	/// </summary>
	void twitter_LikeButtonClick()
	 {
        if (PlayerPrefs.GetInt("TwitterLikeButton") != 1)
        {
            AddFlurryLog("twitter_LikeButtonClick");
            int tempCoins = PlayerPrefs.GetInt("TotalGameCoins") + 1000;
            // The label and sprite change before the coins are saved, whereas the other like
            // handler updates the balance first.
            TwitterLabel.text = "Liked";
            TwitterImage.spriteName = "like-button_Pressed";
            PlayerPrefs.SetInt("TotalGameCoins", tempCoins);
            Application.OpenURL("https://microblog.example/gamepage");
            PlayerPrefs.SetInt("TwitterLikeButton", 1);
            TotalUserCoins.text = PlayerPrefs.GetInt("TotalGameCoins").ToString();
        }
	}

    #endregion

    #region slider related things

    /// <summary>
    /// Maps an upgrade level from 1 to 7 onto a bar fill between 0.16 and 1; any other level leaves
    /// the bar as it was.
    /// </summary>
    public void MagnetProgressSliderUpdate(int barLevel)
    {
        switch (barLevel)
        {
            case 1:
                sliderMagnet.sliderValue = 0.16f;
                break;
            case 2:
                sliderMagnet.sliderValue = 0.3f;
                break;
            case 3:
                sliderMagnet.sliderValue = 0.43f;
                break;
            case 4:
                sliderMagnet.sliderValue = 0.57f;
                break;
            case 5:
                sliderMagnet.sliderValue = 0.7f;
                break;
            case 6:
                sliderMagnet.sliderValue = 0.85f;
                break;
            case 7:
                sliderMagnet.sliderValue = 1f;
                break;

        }
    }

    /// <summary>
    /// Same level-to-fill table as the magnet bar, applied to the Boost slider.
    /// </summary>
    public void BoostProgressSliderUpdate(int barLevel)
    {
        switch(barLevel)
        {
            case 1:
                sliderBoost.sliderValue = 0.16f;
                break;
            case 2:
                sliderBoost.sliderValue = 0.3f;
                break;
            case 3:
                sliderBoost.sliderValue = 0.43f;
                break;
            case 4:
                sliderBoost.sliderValue = 0.57f;
                break;
            case 5:
                sliderBoost.sliderValue = 0.7f;
                break;
            case 6:
                sliderBoost.sliderValue = 0.85f;
                break;
            case 7:
                sliderBoost.sliderValue = 1f;
                break;
        }
    }
    
    /// <summary>
    /// Same level-to-fill table, applied to the multiplier slider.
    /// </summary>
    public void MultiplyerProgressSliderUpdate(int barLevel)
    {
        switch (barLevel)
        {
            case 1:
                sliderMultiplyer.sliderValue = 0.16f;
                break;
            case 2:
                sliderMultiplyer.sliderValue = 0.3f;
                break;
            case 3:
                sliderMultiplyer.sliderValue = 0.43f;
                break;
            case 4:
                sliderMultiplyer.sliderValue = 0.57f;
                break;
            case 5:
                sliderMultiplyer.sliderValue = 0.7f;
                break;
            case 6:
                sliderMultiplyer.sliderValue = 0.85f;
                break;
            case 7:
                sliderMultiplyer.sliderValue = 1f;
                break;
        }
    }
    /// <summary>
    /// Same level-to-fill table, applied to the coin doubler slider.
    /// </summary>
    public void CoinDoublerProgressSliderUpdate(int barLevel)
    {
        switch (barLevel)
        {
            case 1:
                sliderCoindoubler.sliderValue = 0.16f;
                break;
            case 2:
                sliderCoindoubler.sliderValue = 0.3f;
                break;
            case 3:
                sliderCoindoubler.sliderValue = 0.43f;
                break;
            case 4:
                sliderCoindoubler.sliderValue = 0.57f;
                break;
            case 5:
                sliderCoindoubler.sliderValue = 0.7f;
                break;
            case 6:
                sliderCoindoubler.sliderValue = 0.85f;
                break;
            case 7:
                sliderCoindoubler.sliderValue = 1f;
                break;
        }
    }
    
    /// <summary>
    /// Same level-to-fill table, applied to the shield slider.
    /// </summary>
    public void ShieldProgressSliderUpdate(int barLevel)
    {
        switch (barLevel)
        {
            case 1:
                sliderShield.sliderValue = 0.16f;
                break;
            case 2:
                sliderShield.sliderValue = 0.3f;
                break;
            case 3:
                sliderShield.sliderValue = 0.43f;
                break;
            case 4:
                sliderShield.sliderValue = 0.57f;
                break;
            case 5:
                sliderShield.sliderValue = 0.7f;
                break;
            case 6:
                sliderShield.sliderValue = 0.85f;
                break;
            case 7:
                sliderShield.sliderValue = 1f;
                break;
        }
    }
    /// <summary>
    /// Same level-to-fill table, applied to the DaddyCandy slider.
    /// </summary>
    public void DaddyCandySliderUpdate(int barLevel)
    {
        switch (barLevel)
        {
            case 1:
                sliderDaddyCandy.sliderValue = 0.16f;
                break;
            case 2:
                sliderDaddyCandy.sliderValue = 0.3f;
                break;
            case 3:
                sliderDaddyCandy.sliderValue = 0.43f;
                break;
            case 4:
                sliderDaddyCandy.sliderValue = 0.57f;
                break;
            case 5:
                sliderDaddyCandy.sliderValue = 0.7f;
                break;
            case 6:
                sliderDaddyCandy.sliderValue = 0.85f;
                break;
            case 7:
                sliderDaddyCandy.sliderValue = 1f;
                break;
        }
    }

    #endregion
    /// <summary>
    /// Turns powerJumboCount into a value that doubles with each level: 1 gives 30 and 3 gives 120,
    /// up to 1920 at 7. Any other count leaves powerJumboCountNew unchanged.
    /// </summary>
    public void GetjamboTime()
    {
        switch (powerJumboCount)
        {
            case 1:
                powerJumboCountNew = 30;
                break;
            case 2:
                powerJumboCountNew = 60;
                break;
            case 3:
                powerJumboCountNew = 120;
                break;
            case 4:
                powerJumboCountNew = 240;
                break;

            case 5:
                powerJumboCountNew = 480;
                break;
            case 6:
                powerJumboCountNew = 960;
                break;

            case 7:
                powerJumboCountNew = 1920;
                break;
        }
    }

    #region
    //watch this property from outside//
    public int PowerCountMagnet
    {
        // Each of these properties reads its PlayerPrefs key on every access; a missing key reads
        // as 0.
        get { return PlayerPrefs.GetInt("MAGNET"); }
    }
    public int PowerCountShild
    {
        get { return PlayerPrefs.GetInt("SHIELD"); }
    }
    public int PowerCountBoost
    {
        get { return PlayerPrefs.GetInt("Boost"); }
    }
    public int PowerCountCoinDubler
    {
        get { return PlayerPrefs.GetInt("CoinDoubler"); }
    }
    public int PowerCountDistanceDubler
    {
        // The distance doubler count comes from the MULTIPLIER key.
        get { return PlayerPrefs.GetInt("MULTIPLIER"); }
    }
    public int PowerJumboCount
    {
        get { return PlayerPrefs.GetInt("Giantcandy"); }
    }
    #endregion
    /// <summary>
    /// Starts the no-ads purchase only when the device reports a network connection, otherwise
    /// shows the no-internet panel.
    /// </summary>
    void removeAds_BuyButtonOnClick()
    {
        if (CheckInternet())
        {
            AddFlurryLog("removeAds_BuyButtonOnClick");
            GoogleIAB.purchaseProduct("no_adverts");
            // Set after the purchase request, for the no-ads and 10k handlers.
            ClickManager.IsLoadingHudActive = true;
        }
        else
        {
            NoInternetHUD.SetActive(true);
        }
    }

    /// <summary>
    /// Starts the 10k candy purchase; the product ids match the SKU_ keys read in
    /// UpdateCurrencValues without their prefix.
    /// </summary>
    void stackofcandies_BuyButtonOnClick()
    {
        if (CheckInternet())
        {
        AddFlurryLog("stackofcandies_BuyButtonOnClick");
            GoogleIAB.purchaseProduct("candies_10k");
            ClickManager.IsLoadingHudActive = true;

        }
        else
        {
            NoInternetHUD.SetActive(true);
        }
    }
    /// <summary>
    /// Same reachability check and purchase request, for the 25k product.
    /// </summary>
    void bunchofcandies_BuyButtonClick()
    {
        if (CheckInternet())
        {
            AddFlurryLog("bunchofcandies_BuyButtonClick");
            GoogleIAB.purchaseProduct("candies_25k");
        }
        else
        {
            NoInternetHUD.SetActive(true);
        }
    }
    /// <summary>
    /// Same flow for the 55k product.
    /// </summary>
    void heapofcandies_BuyButtonClick()
    {
        if (CheckInternet())
        {
            AddFlurryLog("heapofcandies_BuyButtonClick");
            GoogleIAB.purchaseProduct("candies_55k");
        }
        else
        {
            NoInternetHUD.SetActive(true);
        }
    }
    /// <summary>
    /// Same flow for the 100k product.
    /// </summary>
    void plethoraofcandies_BuyButtonClick()
    {
        if (CheckInternet())
        {
            AddFlurryLog("plethoraofcandies_BuyButtonClick");
            GoogleIAB.purchaseProduct("candies_100k");
        }
        else
        {
            NoInternetHUD.SetActive(true);
        }
    }
    /// <summary>
    /// Same flow for the 300k product.
    /// </summary>
    void towerofcandies_BuyButtonClick()
    {
        if (CheckInternet())
        {
            AddFlurryLog("towerofcandies_BuyButtonClick");
            GoogleIAB.purchaseProduct("candies_300k");
        }
        else
        {
            NoInternetHUD.SetActive(true);
        }
    }
    void DeactiveTutorialHUD()
    {
    }

    /// <summary>
    /// Forwards an analytics event through the shared InappPurchaseManager and silently drops it
    /// when no manager exists.
    /// </summary>
    public void AddFlurryLog(string log)
    {
        // The Unity object check also counts a destroyed manager as absent.
        if (InappPurchaseManager.manager)
        {
            InappPurchaseManager.manager.AddFlurryLog(log);
        }

    }

    /// <summary>
    /// Reports only the reachability mode the platform gives, not whether a request would actually
    /// succeed.
    /// </summary>
    public bool CheckInternet()
    {
        // Both LAN and carrier data count as online; NotReachable falls through and returns false.
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            return true;

        }
        return false;
    }
}
