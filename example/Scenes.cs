// The engine's part that a Unity scene file plays: the two scenes' objects, named and nested as the
// scripts find them, with their public fields wired and each one active or not as at the scene's start.
using UnityEngine;

/// <summary>
/// Builds both scenes in code. Register hands Engine one builder per scene name. Each builder
/// creates GameObjects through the small helpers Go, Panel, Label, Sprite, Slider and Button, adds
/// the game's scripts and assigns their public fields directly. Panel hides a menu unless told
/// otherwise, so SplashScreen and MainMenu are the only panels that start active. Objects that
/// several scripts share are made once and passed around: the GameManager components, the camera's
/// AudioSource, Bg and the click manager. The cross-references between the game scripts are set
/// last, once every object they point to exists.
/// </summary>
public static class Scenes
{
	/// <summary>Build index 0 is the splash, 1 the scene the game loads by name.</summary>
	public static void Register ()
	{
		// The builders are passed here without being called. Host.Boot calls Register before its
		// first Engine.LoadLevel.
		Engine.AddScene ("Splash", BuildSplash);
		Engine.AddScene ("JumpingKid", BuildMain);
	}

	/// <summary>
	/// The parent is set before SetActive. A child made active under an inactive parent keeps
	/// activeSelf true but is not active in the hierarchy; Host.PrintWidgets checks the first and
	/// Host.Panels the second. A null parent makes a root object.
	/// </summary>
	static GameObject Go (string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// Unlike Go, a panel defaults to inactive, so every menu starts hidden unless its call passes
	/// true.
	/// </summary>
	static GameObject Panel (string name, GameObject parent = null, bool active = false)
	{
		var go = Go (name, parent, active);
		go.AddComponent<UIPanel> ();
		return go;
	}

	static UILabel Label (string name, GameObject parent, string text = "", bool active = true)
	{
		var label = Go (name, parent, active).AddComponent<UILabel> ();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Generic so that Button can add a UISlicedSprite while the other callers add a plain
	/// UISprite.
	/// </summary>
	static T Sprite<T> (string name, GameObject parent, string sprite, bool active = true) where T : UISprite, new()
	{
		var s = Go (name, parent, active).AddComponent<T> ();
		s.spriteName = sprite;
		return s;
	}

	static UISlider Slider (string name, GameObject parent, float value, bool active = true)
	{
		var slider = Go (name, parent, active).AddComponent<UISlider> ();
		slider.sliderValue = value;
		return slider;
	}

	/// <summary>A button: children Background (a sliced sprite) and Label.</summary>
	static GameObject Button (string name, GameObject parent, string sprite, string text, bool active = true)
	{
		// Callers later look up these children with FindChild("Label") and
		// FindChild("Background"), so the shop, store and settings wiring depends on these two
		// names.
		var button = Go (name, parent, active);
		Sprite<UISlicedSprite> ("Background", button, sprite);
		Label ("Label", button, text);
		return button;
	}

	static void BuildSplash ()
	{
		// SplashScreen is the splash scene's only panel and starts active, so Boot's first Report
		// shows it.
		Panel ("SplashScreen", null, true).AddComponent<SplashScript> ();
		Go ("InappPurchaseManager").AddComponent<InappPurchaseManager> ();
		Go ("FaceBookAPI").AddComponent<FaceBookAPI> ();
	}

	static void BuildMain ()
	{
		// Game objects
		var gameManager = Go ("GameManager");
		// MainScript finds PurchaseStoreScript and ObstacleSpawnNew with GetComponent on its own
		// object, so these components have to stay together on GameManager.
		var main = gameManager.AddComponent<MainScript> ();
		var spawner = gameManager.AddComponent<ObstacleSpawnNew> ();
		var powers = gameManager.AddComponent<PowerUpGenerationNew> ();
		var missions = gameManager.AddComponent<MissionManageMent> ();
		var scoreManager = gameManager.AddComponent<ScoreManagerScript> ();
		gameManager.AddComponent<PurchaseStoreScript> ();

		var player = Go ("Player");
		// Host's hit command sends the touch to the object with this tag, where NinjaJumpScript
		// handles it.
		player.tag = "Player";
		var ninja = player.AddComponent<NinjaJumpScript> ();
		var camera = Go ("Main Camera");
		camera.tag = "MainCamera";
		// This one AudioSource is the music that the pause menu, the settings and the click
		// manager all receive.
		var music = camera.AddComponent<AudioSource> ();
		Go ("TextCounrPos", camera);

		// Pickups is inactive, so its children are templates. GameObject.FindGameObjectWithTag
		// returns only active objects, so Host's hit command does not find them.
		var pickups = Go ("Pickups", null, false);
		// SpawnObjects[i] gets tags[i] as both its name and its tag: Coin sits at 0, 3 and 6,
		// Obstacle at 5 and Rocket at 7.
		string[] tags = { "Coin", "Token", "Magnet", "Coin", "Shield", "Obstacle", "Coin", "Rocket" };
		spawner.SpawnObjects = new GameObject[tags.Length];
		for (int i = 0; i < tags.Length; i++) {
			spawner.SpawnObjects [i] = Go (tags [i], pickups);
			spawner.SpawnObjects [i].tag = tags [i];
			// Host's hit passes this Collider to OnTriggerEnter, where NinjaJumpScript reads its
			// object's tag and then destroys the object.
			spawner.SpawnObjects [i].AddComponent<Collider> ();
		}
		spawner.SpawnPoint = Go ("SpawnPoint").transform;
		// Prefabs is inactive. The LeaderboardRow under it holds Rank, Name and Score labels and a
		// Picture texture, and it becomes the prefab of both HighScoreScript and GameOverScript.
		var prefabs = Go ("Prefabs", null, false);
		var row = Go ("LeaderboardRow", prefabs);
		Label ("Rank", row);
		Label ("Name", row);
		Label ("Score", row);
		Go ("Picture", row).AddComponent<UITexture> ();

		var click = Go ("ClickManager").AddComponent<ClickManager> ();
		// Bg starts inactive. It is a single object shared by the shop, high score, mission,
		// setting, daily challenge, game over and click manager scripts.
		var bg = Go ("Bg", null, false);

		// Main menu
		var mainMenu = Panel ("MainMenu", null, true);
		var menu = mainMenu.AddComponent<backHandle> ();
		menu.TotalCoinsLabel = Label ("TotalCoinsLabel", mainMenu);
		menu.ArrowPointObject = Go ("ArrowPointObject", mainMenu, false);
		// A panel nested in MainMenu. PrintWidgets skips nested panels, so this label shows under
		// RateThisAppHUD's own name once it is active.
		menu.RateThisAppHUD = Panel ("RateThisAppHUD", mainMenu);
		Label ("Label", menu.RateThisAppHUD, "Enjoying the game? Rate us!");
		// TutorialHUD is a root panel even though backHandle holds it. StoreScript and
		// ClickManager receive the same object.
		var tutorial = Panel ("TutorialHUD");
		Label ("Label", Go ("TopAnchorObject", tutorial), "Jump over the obstacles and collect the candies");
		menu.TutorialHUD = tutorial;

		var gift = Panel ("GiftDailyCoinHUD");
		Label ("Label", gift, "Daily gift: 500 candies");
		var token = Panel ("DailyMissionTokenHUD");
		var noInternet = Panel ("NoInternetHUD");
		Label ("Label", noInternet, "No internet connection");

		// Play screen, pause, countdown, save me
		var gamePlay = Panel ("GamePlayMenu");
		var play = gamePlay.AddComponent<GamePlayScript> ();
		play.PowerupGenerationScriptRef = powers;
		play.NinjaJumpScriptRef = ninja;
		play.ClickManagerRef = click;
		play.mainscriptRef = main;
		play.PowerupCountLabel = Label ("PowerupCountLabel", gamePlay);
		play.PowerupLabel = Label ("PowerupLabel", gamePlay);
		scoreManager.ScoreLabel = Label ("ScoreLabel", gamePlay);
		scoreManager.CoinsLabel = Label ("CoinsLabel", gamePlay);
		// Both power-up bars start inactive at value 1, as do their icons. The click manager
		// receives FirstProgressBar with _multiplyerIcon and SecondProgressBar with
		// _secondMultiplyerIcon.
		var firstBar = Slider ("FirstProgressBar", gamePlay, 1, false);
		var firstIcon = Sprite<UISprite> ("FirstPowerIcon", gamePlay, "", false);
		var secondBar = Slider ("SecondProgressBar", gamePlay, 1, false);
		var secondIcon = Sprite<UISprite> ("SecondPowerIcon", gamePlay, "", false);

		var pauseMenu = Panel ("GamePauseMenu");
		play.PauseHUD = pauseMenu;
		var pause = pauseMenu.AddComponent<GamePauseScript> ();
		pause.maincameraaudioref = music;
		pause.soundBtn = Button ("SoundButton", pauseMenu, "sound", "Sound");
		pause.MissionNoLabel = Label ("MissionNoLabel", pauseMenu);
		pause.DailyChallengeMissionLabel = Label ("DailyChallengeMissionLabel", pauseMenu);
		pause.NextChallengeTimeLabel = Label ("NextChallengeTimeLabel", pauseMenu);
		// FirstSubMission gets No before Icon, while the other two get Icon before No. The Box
		// sprite comes third in all three, so the child order differs even though the child names
		// match.
		pause.FirstSubMissionGamePauseObject = Go ("FirstSubMission", pauseMenu);
		Label ("No", pause.FirstSubMissionGamePauseObject);
		Go ("Icon", pause.FirstSubMissionGamePauseObject);
		pause.SecondSubMissionGamePauseObject = Go ("SecondSubMission", pauseMenu);
		pause.ThirdSubMissionGamePauseObject = Go ("ThirdSubMission", pauseMenu);
		foreach (var box in new[] { pause.SecondSubMissionGamePauseObject, pause.ThirdSubMissionGamePauseObject }) {
			Go ("Icon", box);
			Label ("No", box);
		}
		foreach (var box in new[] { pause.FirstSubMissionGamePauseObject, pause.SecondSubMissionGamePauseObject, pause.ThirdSubMissionGamePauseObject })
			Sprite<UISprite> ("Box", box, "number-box--empty");

		var countDown = Panel ("CountDownWindow");
		var counter = countDown.AddComponent<CountDownScript> ();
		string[] finished = { "ActivateLabelTwo", "ActivateLabelThree", "DeactiveObject" };
		var tweens = new UITweener[3];
		for (int i = 0; i < 3; i++) {
			// For i = 0 the label is Label3 showing 3; its tween calls ActivateLabelTwo on
			// CountDownWindow when it finishes, and it becomes OneLabelTweener. For i = 2 the
			// label is Label1 showing 1, with DeactiveObject and ThreeLabelTweener. All three
			// labels start inactive.
			var label = Label ("Label" + (3 - i), countDown, (3 - i).ToString (), false);
			tweens [i] = label.gameObject.AddComponent<UITweener> ();
			tweens [i].eventReceiver = countDown;
			tweens [i].callWhenFinished = finished [i];
		}
		counter.OneLabelTweener = tweens [0];
		counter.TwoLabelTweener = tweens [1];
		counter.ThreeLabelTweener = tweens [2];

		var saveMeHUD = Panel ("SaveMeHUD");
		var saveMe = saveMeHUD.AddComponent<SaveMeScript> ();
		saveMe.TotalKeysLabel = Label ("TotalKeysLabel", saveMeHUD);
		saveMe.ButtonFaceKeysLabel = Label ("ButtonFaceKeysLabel", saveMeHUD);
		// SaveMeScript holds the slider's GameObject, not the UISlider, and the slider starts full
		// at 1.
		saveMe.SaveMeProgressbar = Slider ("SaveMeProgressbar", saveMeHUD, 1).gameObject;
		saveMe.NinjaJumpScriptRef = ninja;

		var buyDiamondHUD = Panel ("BuyDiamondHUD");
		var buyDiamond = buyDiamondHUD.AddComponent<BuyDiamondScript> ();
		// BuyDiamondScript and TestBuyScript both reference SaveMeHUD, and AfterSaveHUD's script
		// references BuyDiamondHUD.
		buyDiamond.SaveMeHUD = saveMeHUD;
		buyDiamond.totalcoinsLabel = Label ("TotalCoinsLabel", buyDiamondHUD);
		buyDiamond.Not_Enough_Candies_HUD = Panel ("NotEnoughCandiesHUD");
		Label ("Label", buyDiamond.Not_Enough_Candies_HUD, "Not enough candies");
		var afterSave = Panel ("AfterSaveHUD");
		afterSave.AddComponent<AfterSaveBackhandelScript> ().BuyDiamondHUD = buyDiamondHUD;
		var testBuy = Panel ("TestBuyHUD");
		testBuy.AddComponent<TestBuyScript> ().SaveMeHUD = saveMeHUD;

		// Shop: four tabs in a grid, the store's power-ups, packs, likes, special power-up and skips
		var shopMenu = Panel ("ShopMenu");
		var shop = shopMenu.AddComponent<ShopScript> ();
		// ShopScript and StoreScript share the ShopMenu object, and StoreScript reaches ShopScript
		// through shopScriptReff.
		var store = shopMenu.AddComponent<StoreScript> ();
		shop.ShopMenu = shopMenu;
		shop.MainMenu = mainMenu;
		shop.Bg = bg;
		shop.Buy_Diamond_HUD = buyDiamondHUD;
		shop.TopTextLabel = Label ("TopTextLabel", shopMenu, "Power Ups");
		shop.BoostButton = Button ("PowerupsButton", shopMenu, "BoostPressed", "");
		shop.GetCandiesButton = Button ("GetCandiesButton", shopMenu, "get-coin", "");
		shop.StoreButton = Button ("StoreButton", shopMenu, "store", "");
		// The tab labels are the Label children that Button created.
		shop.PowerupsLabel = shop.BoostButton.transform.FindChild ("Label").GetComponent<UILabel> ();
		shop.GetCandiesLabel = shop.GetCandiesButton.transform.FindChild ("Label").GetComponent<UILabel> ();
		shop.StoreLabel = shop.StoreButton.transform.FindChild ("Label").GetComponent<UILabel> ();
		shop.StoreGrid = Go ("StoreGrid", shopMenu);
		shop.StoreGrid.AddComponent<SpringPosition> ();
		shop.BoostShop = Go ("BoostShop", shop.StoreGrid);
		// Of the four shops only BoostShop starts active, matching the top text Power Ups.
		shop.GetCandiesShop = Go ("GetCandiesShop", shop.StoreGrid, false);
		shop.StoreShop = Go ("StoreShop", shop.StoreGrid, false);
		shop.ExtraShop = Go ("ExtraShop", shop.StoreGrid, false);

		store.ShopHUD = shopMenu;
		store.MainMenuHUD = mainMenu;
		store.GameManager = gameManager;
		store.MissionManageScript = missions;
		store.TutorialHUD = tutorial;
		store.NoInternetHUD = noInternet;
		store.shopScriptReff = shop;
		store.TotalUserCoins = Label ("TotalUserCoins", shopMenu);
		string[] powerNames = { "Boost", "CoinDoubler", "Magnet", "Multiplier", "Shield", "DaddyCandy" };
		var prices = new UILabel[6];
		var levels = new GameObject[6];
		// Index i links each power's Price label and Level slider to StoreScript fields: index 3,
		// Multiplier, gives MultiplyerScoreLabel and _progressbarMultiplyer. Every Level slider
		// starts at 0.
		for (int i = 0; i < 6; i++) {
			var power = Go (powerNames [i], shop.BoostShop);
			prices [i] = Label ("Price", power);
			levels [i] = Slider ("Level", power, 0).gameObject;
		}
		store.BoostScoreLabel = prices [0];
		store.CoinDoublerScoreLabel = prices [1];
		store.MagnetScoreLabel = prices [2];
		store.MultiplyerScoreLabel = prices [3];
		store.ShieldScoreLabel = prices [4];
		store.DaddyCandyScoreLabel = prices [5];
		store._progressbarBoost = levels [0];
		store._progressbarCoindoubler = levels [1];
		store._progressbarMagnet = levels [2];
		store._progressbarMultiplyer = levels [3];
		store._progressbarShield = levels [4];
		store._progressbarDaddyCandy = levels [5];

		store.FacebookButton = Button ("FacebookLikeButton", shop.GetCandiesShop, "like-button", "Like");
		store.TwitterButton = Button ("TwitterLikeButton", shop.GetCandiesShop, "like-button", "Follow");
		store.FacebookOtherButton = Button ("FacebookShareButton", shop.GetCandiesShop, "share-button", "Share");
		store.FacebookLabel = store.FacebookButton.transform.FindChild ("Label").GetComponent<UILabel> ();
		store.TwitterLabel = store.TwitterButton.transform.FindChild ("Label").GetComponent<UILabel> ();
		store.FacebookOtherLabel = store.FacebookOtherButton.transform.FindChild ("Label").GetComponent<UILabel> ();

		string[] packs = { "StackOfCandies", "BunchOfCandies", "HeapOfCandies", "PlethoraOfCandies", "TowerOfCandies", "RemoveAds" };
		store.dynamicCurrencyLabel = new UILabel[6];
		// dynamicCurrencyLabel follows the order of packs, so index 0 is StackOfCandies and index
		// 5 is RemoveAds.
		for (int i = 0; i < 6; i++)
			store.dynamicCurrencyLabel [i] = Label ("Price", Go (packs [i], shop.StoreShop));

		var skipGrid = Go ("SpecialPowerPanel", shop.ExtraShop);
		skipGrid.AddComponent<UIGrid> ();
		var skips = skipGrid.AddComponent<CheckSubMissionButtonScript> ();
		Label ("Price", Go ("SpecialPowerup", skipGrid), "1000");
		store.SpecialPowerPanel = skipGrid;
		// Each chained assignment gives StoreScript and CheckSubMissionButtonScript the same
		// object, and allmissions lists the three in the same order.
		store.FirstSkipMission = skips.SkipMissionFirst = Go ("FirstSkipMission", skipGrid);
		store.SecondSkipMission = skips.SkipMissionSecond = Go ("SecondSkipMission", skipGrid);
		store.ThirdSkipMission = skips.SkipMissionThird = Go ("ThirdSkipMission", skipGrid);
		skips.FirstSkipMissionLabel = Label ("Label", skips.SkipMissionFirst);
		skips.SecondSkipMissionLabel = Label ("Label", skips.SkipMissionSecond);
		skips.ThirdSkipMissionLabel = Label ("Label", skips.SkipMissionThird);
		skips.allmissions = new[] { skips.SkipMissionFirst, skips.SkipMissionSecond, skips.SkipMissionThird };

		// This one panel serves the store and also both of DetectCentralObject's purchase-coin
		// fields.
		var purchaseCoinsPanel = Panel ("PurchaseCoinsPanel");
		purchaseCoinsPanel.AddComponent<PurchaseCoinsPanelScript> ().ShopMenu = shopMenu;
		Label ("Label", purchaseCoinsPanel, "Not enough candies. Buy some?");
		store.PurchaseCoinsPanel = purchaseCoinsPanel;

		// High scores, with the Facebook leaderboard
		var highScorePanel = Panel ("HighScorePanel");
		var highScore = highScorePanel.AddComponent<HighScoreScript> ();
		highScore.MainMenu = mainMenu;
		highScore.StoreMenu = shopMenu;
		highScore.Bg = bg;
		highScore.prefab = row;
		highScore.userHighScore = Label ("BestScoreLabel", highScorePanel);
		highScore.joinfriendsText = Label ("JoinFriendsLabel", highScorePanel, "Join your friends");
		// The text carries NGUI colour tags, and Host's screen command prints it with the tags as
		// they are.
		highScore.GlobalScoreButton = Button ("GlobalScoreButton", highScorePanel, "Global_Normal", "[f3da0e]Score[-]");
		highScore.FacebookScoreButton = Button ("FacebookScoreButton", highScorePanel, "Facebook_Pressed", "[aa980a]Score[-]");
		// The Facebook view starts shown and the global view hidden, matching the Facebook_Pressed
		// and Global_Normal sprites. GameOverMenu repeats this layout with the same object names,
		// so Host's open and close act on whichever match comes first.
		highScore.GlobalScoreHUD = Go ("GlobalScoreHUD", highScorePanel, false);
		highScore.FaceBookScoreHUD = Go ("FaceBookScoreHUD", highScorePanel);
		highScore.FBLoginHUD = Go ("FBLoginHUD", highScore.FaceBookScoreHUD);
		highScore.FBLoginButton = Button ("FBLoginButton", highScore.FBLoginHUD, "facebook-login", "Login");
		highScore.FBRetryButton = Button ("FBRetryButton", highScore.FaceBookScoreHUD, "retry", "Retry");
		// A panel nested in FaceBookScoreHUD and hidden at first, so Panels lists it only once
		// both it and its parents are active.
		highScore.FBLeaderBoardHUD = Panel ("FBLeaderBoardHUD", highScore.FaceBookScoreHUD);
		highScore.FBLeaderBoardHUD.AddComponent<LeaderBoardHUDMainScript> ();
		highScore.RootGrid = Go ("RootGrid", highScore.FBLeaderBoardHUD);
		highScore.RootGrid.AddComponent<UIGrid> ();

		// Missions, characters, settings, language, daily challenge
		var missionMenu = Panel ("MissionMenu");
		var mission = missionMenu.AddComponent<MissionScript> ();
		mission.MainMenu = mainMenu;
		mission.StoreMenu = shopMenu;
		mission.Bg = bg;
		mission.CenterObj = Go ("CenterObj", missionMenu);
		mission.MissionNoLabel = Label ("MissionNoLabel", mission.CenterObj);
		mission.RewardCoinsLabel = Label ("RewardCoinsLabel", mission.CenterObj);
		// The field holds the label's GameObject, which starts hidden.
		mission.allmissionsdoneLabel = Label ("AllMissionsDoneLabel", missionMenu, "", false).gameObject;

		var ourGang = Panel ("OurGangMenu");
		var gang = ourGang.AddComponent<DetectCentralObject> ();
		gang.OurGangHUD = ourGang;
		gang.MainMenu = mainMenu;
		gang.StoreMenu = shopMenu;
		gang.clickManagerHUD = click;
		// Both fields point at PurchaseCoinsPanel.
		gang.PurchaseCoinsPanel = gang.NotEnough_Candies_HUD = purchaseCoinsPanel;
		gang.TotalCoinLabel = Label ("TotalCoinLabel", ourGang);
		gang.SpringPanelObject = Go ("CharacterScrollView", ourGang);
		// The spring starts disabled. Host's center command sets the carousel's centered object
		// and then enables this SpringPanel.
		gang.SpringPanelObject.AddComponent<SpringPanel> ().enabled = false;
		gang.CentralObjectPanel = Go ("CharacterGrid", gang.SpringPanelObject);
		var center = gang.CentralObjectPanel.AddComponent<UICenterOnChild> ();
		gang.CharacterSelectionArray = new[] { Go ("OogaBugaItem", gang.CentralObjectPanel), Go ("BoogyItem", gang.CentralObjectPanel), Go ("OozieItem", gang.CentralObjectPanel) };
		// The carousel starts on OogaBugaItem, matching OogaBugaCharacter being the only character
		// sprite that starts active.
		center.centeredObject = gang.CharacterSelectionArray [0];
		gang.OogaBugaSelectedCheckedImage = Sprite<UISprite> ("OogaBugaTick", gang.CharacterSelectionArray [0], "tick", false).gameObject;
		gang.BoogySelectedCheckedImage = Sprite<UISprite> ("BoogyTick", gang.CharacterSelectionArray [1], "tick", false).gameObject;
		gang.OozieSelectedCheckedImage = Sprite<UISprite> ("OozieTick", gang.CharacterSelectionArray [2], "tick", false).gameObject;
		// Only Boogy and Oozie get a candy icon, a price of 20000 or 30000, and a Buy label;
		// OogaBuga gets none.
		gang.BoogyCoinImg = Sprite<UISprite> ("BoogyCandy", gang.CharacterSelectionArray [1], "candy").gameObject;
		gang.BoogyCoinLabel = Label ("BoogyPrice", gang.CharacterSelectionArray [1], "20000");
		gang.BoogyPurchaseButtonLabel = Label ("BoogyButton", gang.CharacterSelectionArray [1], "Buy");
		gang.OozieCoinImg = Sprite<UISprite> ("OozieCandy", gang.CharacterSelectionArray [2], "candy").gameObject;
		gang.OozieCoinLabel = Label ("OoziePrice", gang.CharacterSelectionArray [2], "30000");
		gang.OoziePurchaseButtonLabel = Label ("OozieButton", gang.CharacterSelectionArray [2], "Buy");
		gang.MiddleYellowBar = Go ("MiddleYellowBar", ourGang);
		gang.OogaBugaCharacter = Sprite<UISprite> ("OogaBugaCharacter", ourGang, "OogaBuga").gameObject;
		gang.BoggyCharacter = Sprite<UISprite> ("BoogyCharacter", ourGang, "Boogy", false).gameObject;
		gang.OozieCharacter = Sprite<UISprite> ("OozieCharacter", ourGang, "Oozie", false).gameObject;

		var settingMenu = Panel ("SettingMenu");
		// LanguageMenu exists before SettingScript is wired, so each menu can point at the other.
		var languageMenu = Panel ("LanguageMenu");
		languageMenu.AddComponent<LanguageScript> ().SettingMenu = settingMenu;
		var setting = settingMenu.AddComponent<SettingScript> ();
		setting.MainMenu = mainMenu;
		setting.LanguageMenu = languageMenu;
		setting.StoreMenu = shopMenu;
		setting.Bg = bg;
		setting.maincameraaudioref = music;
		setting.soundBtn = Button ("SoundButton", settingMenu, "sound", "Sound On");
		setting.vibrateBtn = Button ("VibrateButton", settingMenu, "vibration", "Vibration On");
		// The Background and Label children come from Button. Background is a UISlicedSprite, so
		// the GetComponent type has to match it.
		setting.SoundBg = setting.soundBtn.transform.FindChild ("Background").GetComponent<UISlicedSprite> ();
		setting.SoundLabel = setting.soundBtn.transform.FindChild ("Label").GetComponent<UILabel> ();
		setting.vibrateBg = setting.vibrateBtn.transform.FindChild ("Background").GetComponent<UISlicedSprite> ();
		setting.vibrateLabel = setting.vibrateBtn.transform.FindChild ("Label").GetComponent<UILabel> ();

		var dailyMenu = Panel ("DailyChallengeMenu");
		var daily = dailyMenu.AddComponent<DailyChallengeScript> ();
		daily.MainMenu = mainMenu;
		daily.Bg = bg;
		daily.StoreMenu = shopMenu;
		daily.DailyChallengeMissionLabel = Label ("DailyChallengeMissionLabel", dailyMenu);
		daily.DailyCoinLabel = Label ("DailyCoinLabel", dailyMenu);
		daily.CompletedLabel = Label ("CompletedLabel", dailyMenu);
		daily.NextChallengeTimeLabel = Label ("NextChallengeTimeLabel", dailyMenu);
		var dayLabels = new UILabel[7];
		var daySprites = new UISprite[7];
		string[] days = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };
		// Index 0 is Monday here, whereas DayOfWeek counts Sunday as 0, so days are matched to
		// fields by name, not by number. Each label shows the first three letters, so Monday shows
		// Mon.
		for (int i = 0; i < 7; i++) {
			var day = Go (days [i], dailyMenu);
			dayLabels [i] = Label ("Label", day, days [i].Substring (0, 3));
			daySprites [i] = Sprite<UISprite> ("Candy", day, "small-candy-bar");
		}
		daily.MondayLabel = dayLabels [0];
		daily.TuesdayLabel = dayLabels [1];
		daily.WednesdayLabel = dayLabels [2];
		daily.ThursdayLabel = dayLabels [3];
		daily.FridayLabel = dayLabels [4];
		daily.SaturdayLabel = dayLabels [5];
		daily.SundayLabel = dayLabels [6];
		daily.MondayDailyMission = daySprites [0];
		daily.TuesdayDailyMission = daySprites [1];
		daily.WednesdayDailyMission = daySprites [2];
		daily.ThursdayDailyMission = daySprites [3];
		daily.FridayDailyMission = daySprites [4];
		daily.SaturdayDailyMission = daySprites [5];
		daily.SundayDailyMission = daySprites [6];

		// Game over
		var gameOverMenu = Panel ("GameOverMenu");
		var gameOver = gameOverMenu.AddComponent<GameOverScript> ();
		gameOver.ShopMenu = shopMenu;
		gameOver.Bg = bg;
		gameOver.prefab = row;
		gameOver.scoremanagerRef = scoreManager;
		gameOver.GlobalScoreButton = Button ("GlobalScoreButton", gameOverMenu, "Global_Normal", "[f3da0e]Score[-]");
		gameOver.FacebookScoreButton = Button ("FacebookScoreButton", gameOverMenu, "Facebook_Pressed", "[aa980a]Score[-]");
		gameOver.GlobalScoreHUD = Go ("GlobalScoreHUD", gameOverMenu, false);
		gameOver.FaceBookScoreHUD = Go ("FaceBookScoreHUD", gameOverMenu);
		// Inside the login view the login image is shown and the reconnect image hidden. The
		// leaderboard view and the share button also start hidden.
		gameOver._logInHUD = Go ("LogInHUD", gameOver.FaceBookScoreHUD);
		gameOver.loginimage = Sprite<UISprite> ("LoginImage", gameOver._logInHUD, "facebook-login").gameObject;
		gameOver.trytoreconnect = Sprite<UISprite> ("TryToReconnect", gameOver._logInHUD, "retry", false).gameObject;
		gameOver._leaderBoardHUD = Go ("LeaderBoardHUD", gameOver.FaceBookScoreHUD, false);
		gameOver.RootGrid = Go ("RootGrid", gameOver._leaderBoardHUD);
		gameOver.RootGrid.AddComponent<UIGrid> ();
		gameOver.ShareScoreonFBBtn = Button ("ShareScoreButton", gameOverMenu, "share-button", "Share", false);

		// The click manager's references
		click.MainMenu = mainMenu;
		click.GamePlayMenu = gamePlay;
		click.ShopMenu = shopMenu;
		click.HighScoreMenu = highScorePanel;
		click.MissionMenu = missionMenu;
		click.OurGangMenu = ourGang;
		click.SettingMenu = settingMenu;
		click.GamePauseMenu = pauseMenu;
		click.GameOverMenu = gameOverMenu;
		click.DailyChallengeMenu = dailyMenu;
		// coundDownGo and CountDownWindow both get the same CountDownWindow panel.
		click.coundDownGo = click.CountDownWindow = countDown;
		click.FirstProgressBar = firstBar.gameObject;
		click.SecondProgressBar = secondBar.gameObject;
		click._multiplyerIcon = firstIcon.gameObject;
		click._secondMultiplyerIcon = secondIcon.gameObject;
		click.Bg = bg;
		click.GiftDailyCoinHUD = gift;
		click.DailyMissionTokenHUD = token;
		click.DailyTokenLabel = Label ("DailyTokenLabel", token);
		click.MainScriptRef = main;
		// These three labels sit under GameOverMenu but are given to the click manager, not to
		// GameOverScript.
		click.GameOverScoreLabel = Label ("GameOverScoreLabel", gameOverMenu);
		click.GameOverCoinsLabel = Label ("GameOverCoinsLabel", gameOverMenu);
		click.GameOverTotalCoinsLabel = Label ("GameOverTotalCoinsLabel", gameOverMenu);
		// The click manager writes to the same TotalCoinsLabel as MainMenu's backHandle.
		click.totalCoins = menu.TotalCoinsLabel;
		click.ShopScriptRef = shop;
		click.TutorialHUD = tutorial;
		click.NoInternetHUD = noInternet;
		click.maincameraaudioref = music;

		// The game scripts' references to each other come last, when every object exists.
		// NinjaJumpScript shows this SaveMeHUD when an obstacle ends the run.
		spawner.ClickManagerRef = click;
		spawner.PowerUpGenerationRef = powers;
		spawner.NinjaJumpScriptRef = ninja;
		powers.ClickManagerRef = click;
		powers.NinjaJumpScriptRef = ninja;
		ninja.MainScriptRef = main;
		ninja.ScoreManagerRef = scoreManager;
		ninja.PowerUpGenerationRef = powers;
		ninja.ClickManagerRef = click;
		ninja.SaveMeHUD = saveMeHUD;
	}
}
