/*
 * Runs the character selection screen. While the centered list of three characters is moving, the
 * matching character object is shown. The first character is free. The other two must be bought
 * once with saved coins; after that their buttons read "Select", and picking them only switches
 * the active character. The choice is saved as the int "PlayerTexture" (0, 1 or 2), ownership as
 * the strings "purchaseBoogy" and "purchaseOozie", and coins as "TotalGameCoins". Each purchase
 * also adds to "SpendCoin" and asks the GameManager's MissionManageMent to check missions.
 */
using UnityEngine;

public class DetectCentralObject : MonoBehaviour
{
    public GameObject OogaBugaSelectedCheckedImage;
    public GameObject OozieSelectedCheckedImage;
    public GameObject BoogySelectedCheckedImage;
    public UILabel TotalCoinLabel;
    public UILabel BoogyCoinLabel;
    public UILabel BoogyPurchaseButtonLabel;
    public UILabel OozieCoinLabel;
    public UILabel OoziePurchaseButtonLabel;
    public GameObject BoogyCoinImg;
    public GameObject OozieCoinImg;
    public GameObject PurchaseCoinsPanel;
    public GameObject OurGangHUD;
    public GameObject StoreMenu;
    public GameObject MainMenu;
    
    private PurchaseCoinsPanelScript purchaseScript;
    public GameObject SpringPanelObject;
    private SpringPanel SpringPanelPosition;
    public GameObject MiddleYellowBar;
    public GameObject[] CharacterSelectionArray;

    public GameObject CentralObjectPanel;
    private GameObject CenteredCharacter;
    public GameObject OogaBugaCharacter;
    public GameObject BoggyCharacter;
    public GameObject OozieCharacter;
    /// <summary>
    /// Prices in coins; each is compared against TotalGameCoins and subtracted from it on purchase.
    /// </summary>
    int BoogyPrice = 20000;
    int OozyPrice = 30000;

    private MissionManageMent missionManagement;
    public ClickManager clickManagerHUD;
    public GameObject NotEnough_Candies_HUD;

    // Use this for initialization
    void Start()
    {
        // Shows the saved coin total; a missing key reads as 0.
        TotalCoinLabel.text = PlayerPrefs.GetInt("TotalGameCoins").ToString();
        purchaseScript = PurchaseCoinsPanel.GetComponent<PurchaseCoinsPanelScript>();
        // The if on this line restores an owned Boogy by hiding its price and relabeling the
        // button "Select".
        SpringPanelPosition = SpringPanelObject.GetComponent<SpringPanel>(); if (PlayerPrefs.GetString("purchaseBoogy").Equals("purchased"))
        {
            BoogyCoinImg.SetActive(false);
            BoogyCoinLabel.text = string.Empty;
            BoogyPurchaseButtonLabel.text = "Select";
        }
        // The lookup is by object name, so the scene needs an object named "GameManager" that
        // carries MissionManageMent.
        missionManagement = GameObject.Find("GameManager").GetComponent<MissionManageMent>();
         if (PlayerPrefs.GetString("purchaseOozie").Equals("purchased"))
        {
            OozieCoinImg.SetActive(false);
            OozieCoinLabel.text = string.Empty;
            OoziePurchaseButtonLabel.text = "Select";
        }

        // Marks the saved character: 0 is Ooga Buga, 1 is Oozie and 2 is Boogy. Any other value
        // leaves all three check images as they are.
        if (PlayerPrefs.GetInt("PlayerTexture") == 0)
        {
            OogaBugaSelectedCheckedImage.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("PlayerTexture") == 1)
        {
            OozieSelectedCheckedImage.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("PlayerTexture") == 2)
        {
            BoogySelectedCheckedImage.SetActive(true);
        }
    }

    /// <summary>
    /// Forwards an event string to InappPurchaseManager.manager, and does nothing when no such
    /// manager exists.
    /// </summary>
    void AddFlurryLog(string log) {
    
        if (InappPurchaseManager.manager){
            InappPurchaseManager.manager.AddFlurryLog(log);
        }
    }

    // Update is called once per frame
    void Update()
    {
          // NGUI's SpringPanel stays enabled while it moves the list to center a child. The shown
          // character therefore follows the list only during that movement, and the middle bar is
          // hidden meanwhile and shown again once it stops.
          if (SpringPanelPosition.enabled)
        {
            CenteredCharacter = CentralObjectPanel.GetComponent<UICenterOnChild>().centeredObject;
            // Array slot 0 shows Ooga Buga, slot 1 Boggy and slot 2 Oozie. A centered object
            // outside these three slots changes no character.
            if (CenteredCharacter.Equals(CharacterSelectionArray[0]))
            {
                OogaBugaCharacter.SetActive(true);
                BoggyCharacter.SetActive(false);
                OozieCharacter.SetActive(false);
            }
            else if (CenteredCharacter.Equals(CharacterSelectionArray[1]))
            {
                OogaBugaCharacter.SetActive(false);
                BoggyCharacter.SetActive(true);
                OozieCharacter.SetActive(false);
            }
            else if (CenteredCharacter.Equals(CharacterSelectionArray[2]))
            {
                OogaBugaCharacter.SetActive(false);
                BoggyCharacter.SetActive(false);
                OozieCharacter.SetActive(true);
            }
            MiddleYellowBar.SetActive(false);
        }
        else if (!SpringPanelPosition.enabled)
        {
            MiddleYellowBar.SetActive(true);
        }
        // Back is ignored while the coin purchase panel is open.
        if (Input.GetKeyDown("escape") && !PurchaseCoinsPanel.activeSelf)
        {
            Application.LoadLevel("JumpingKid");
        }
    }

    /// <summary>
    /// Free choice: always saves 0 and moves the check mark, with no coin test.
    /// </summary>
    public void SelectOogaBugaCharacter()
    {
		PlayerPrefs.SetInt("PlayerTexture", 0);
         AddFlurryLog("Ooga Character Purcahsed");
        OogaBugaSelectedCheckedImage.SetActive(true);
        OozieSelectedCheckedImage.SetActive(false);
        BoogySelectedCheckedImage.SetActive(false);
    }

    public void SelectBoogyCharacter()
    {

        // Buys only when coins cover the price and the purchase flag is still empty. For example,
        // 25000 coins leaves 5000 and adds 20000 to SpendCoin. With 15000 coins and no purchase,
        // control falls through to the last branch.
        if (PlayerPrefs.GetInt("TotalGameCoins") >= BoogyPrice && PlayerPrefs.GetString("purchaseBoogy").Equals(string.Empty))
        {
            AddFlurryLog("Boogy Character Purcahsed");
            int totalcoin = PlayerPrefs.GetInt("TotalGameCoins") - BoogyPrice;

            // SpendCoin grows and CheckMission runs before the reduced coin total is written.
            PlayerPrefs.SetInt("SpendCoin", PlayerPrefs.GetInt("SpendCoin") + BoogyPrice);
            missionManagement.CheckMission();
            PlayerPrefs.SetInt("TotalGameCoins", totalcoin);
			PlayerPrefs.SetInt("PlayerTexture", 2);
            TotalCoinLabel.text = totalcoin.ToString();
            BoogySelectedCheckedImage.SetActive(true);
            OogaBugaSelectedCheckedImage.SetActive(false);
            OozieSelectedCheckedImage.SetActive(false);
            BoogyCoinImg.SetActive(false);
            BoogyCoinLabel.text = " ";
            BoogyPurchaseButtonLabel.text = "Select";
            // Once this flag is saved, the first branch no longer matches, and later taps go to
            // the select branch.
            PlayerPrefs.SetString("purchaseBoogy", "purchased");
        }
        else if (PlayerPrefs.GetString("purchaseBoogy").Equals("purchased"))
        {
			PlayerPrefs.SetInt("PlayerTexture", 2);
            AddFlurryLog("Boogy Character Selected");
            BoogySelectedCheckedImage.SetActive(true);
            OogaBugaSelectedCheckedImage.SetActive(false);
            OozieSelectedCheckedImage.SetActive(false);
        }
        else
        {
            AddFlurryLog("Not Enough Candies for Boogy Character"); 
            // Passes OurGangHUD to the purchase panel's GetDeactiveHUD, then shows the
            // not-enough-candies HUD.
            purchaseScript.GetDeactiveHUD(OurGangHUD);
            NotEnough_Candies_HUD.SetActive(true);
        }
      
    }
    /// <summary>
    /// Same three-way flow as SelectBoogyCharacter, with price 30000 and saved value 1; for
    /// example, exactly 30000 coins buys it and leaves 0.
    /// </summary>
    public void SelectOozieCharacter()
    {
        if (PlayerPrefs.GetInt("TotalGameCoins") >= OozyPrice && PlayerPrefs.GetString("purchaseOozie").Equals(string.Empty))
        {
            int totalcoin = PlayerPrefs.GetInt("TotalGameCoins") - OozyPrice;

            PlayerPrefs.SetInt("SpendCoin", PlayerPrefs.GetInt("SpendCoin") + OozyPrice);
            missionManagement.CheckMission();
            AddFlurryLog("Oozie Character Purchased"); 
            PlayerPrefs.SetInt("TotalGameCoins", totalcoin);
			PlayerPrefs.SetInt("PlayerTexture", 1);
            TotalCoinLabel.text = totalcoin.ToString();
            OozieSelectedCheckedImage.SetActive(true);
            OogaBugaSelectedCheckedImage.SetActive(false);
            BoogySelectedCheckedImage.SetActive(false);
            OozieCoinImg.SetActive(false);
            OozieCoinLabel.text = " ";
            OoziePurchaseButtonLabel.text = "Select";
            PlayerPrefs.SetString("purchaseOozie","purchased");
          
        }
        else if (PlayerPrefs.GetString("purchaseOozie").Equals("purchased"))
        {
            PlayerPrefs.SetInt("PlayerTexture", 1);
            AddFlurryLog("Oozie Character Selected"); 

            BoogySelectedCheckedImage.SetActive(false);
            OogaBugaSelectedCheckedImage.SetActive(false);
            OozieSelectedCheckedImage.SetActive(true);
        }
        else
        {
            AddFlurryLog("Not Enough Candies for OOzie Character") ;
            purchaseScript.GetDeactiveHUD(OurGangHUD);
            NotEnough_Candies_HUD.SetActive(true);
        }
    }
    void HomeButton()
    {
        // Loads the scene at build index 1.
        Application.LoadLevel(1);
    }
}
