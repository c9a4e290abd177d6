// The menu side: start-up, Premenu, main menu, level selection, weapon page, social panel, popups, ads, purchases and device callbacks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The level strings hold twenty places and the gun string ten; Closed has only the first level
	/// open.
	/// </summary>
	const string Closed = "10000000000000000000", AllLevels = "11111111111111111111", AllGuns = "1111111111";

	static string Scene => SceneManager.GetActiveScene().name;
	/// <summary>
	/// Checks activeSelf, so an object counts as shown even under a hidden parent.
	/// </summary>
	static bool Active(string name) => Play.Find(name).activeSelf;
	static string Pref(string key) => PlayerPrefs.GetString(key);
	static int Coins => StoreManager.SHOWCOINS();
	static GirlGameConfigs Cfg => GirlGameConfigs.mee;
	/// <summary>
	/// Counts log lines that contain the text, for checks that something happened exactly once.
	/// </summary>
	static int Count(string text) => Host.Lines.Count(l => l.Contains(text));
	/// <summary>
	/// Raises a successful purchase with only the product id set, as if the store had completed it.
	/// </summary>
	static void Buy(string sku) => GoogleIABManager.RaisePurchaseSucceeded(new GooglePurchase { productId = sku });

	// Started with the example's sign-in, then the cloud answers from a title written here (quotes written as ').
	static void Cloud(string finalObj, bool levelBased = true)
	{
		Play.Start(true);
		// The mode is set after the start, before the title is read; it decides how rate, share
		// and discount times are parsed.
		Cfg.isLevelBased = levelBased;
		string file = Path.Combine(Path.GetTempPath(), "menutests-title.json");
		// A null title writes "{}", an answer without welcome data; otherwise single quotes become
		// double quotes.
		File.WriteAllText(file, finalObj == null ? "{}" : ("{'getWelcomeData':{'FinalObj':{" + finalObj + "}}}").Replace('\'', '"'));
		Environment.SetEnvironmentVariable("PLAYFAB_STANDIN", file);
	}

	static void ToWeapons(bool titleData = false)
	{
		// Stops on the weapon page of level 1 without loading the level, which is where the tests
		// that call it start.
		Play.ToMenu(titleData);
		Play.Enter(1, false);
	}

	static void ToGame(int level)
	{
		Play.ToMenu(true);
		// Opens every level first so any level number can be entered.
		PlayerPrefs.SetString(StoreManager.Levelsunlocknew, AllLevels);
		Play.Enter(level);
	}

	static void Die()
	{
		Play.Click("Player", "Destroyplayerimmediatly");
		// One step lets the fail page come up.
		Host.Step();
	}

	static void Restart()
	{
		Play.Click("LevelFail", "Restartclicked");
		// Two steps let the restarted level load.
		Host.Step(2);
	}

	[Fact]
	public void StartUpPlaysTheSplashThenGoesOnWithOrWithoutTheCloudSettings()
	{
		Play.Start();
		Host.Step();
		Assert.True(Play.Logged("PlayFullScreenMovie: BribeviaLogoAnimated.mp4"));
		// Without cloud settings a network error is shown and Premenu is loaded within 0.2 s.
		Host.Run(0.2f);
		Assert.Equal("Premenu", Scene);
		Assert.True(Play.Logged("showUnityMsg(Network Connection Error!)"));

		Play.Start(true);
		Host.Run(0.2f);
		// With cloud settings the ad delay becomes 30 and the exit page is loaded in the
		// background; the start scene waits on the menu ad popup until it is closed.
		Assert.Equal(30, Cfg.AdtoAdDealy);
		Assert.Equal("https://games.example/exit.html", BribeviaMoreGames.ExitPageURL);
		Assert.True(Play.Logged("webViewClass.showWebView(https://games.example/exit.html, com.example.gangstercity, justload)"));
		Assert.Equal("Example+Studio", GirlGameConfigs.moreGamePubId);
		Assert.Equal("0-Scene", Scene);
		Assert.True(Active("MenuAdPopup"));
		Play.Click("MenuAdPopup", "Adclicked");
		Assert.True(Play.Logged("OpenURL: https://play.example/store/apps/details?id=com.example.othergame"));
		Play.Click("MenuAdPopup", "Close");
		Host.Step();
		Assert.Equal("Premenu", Scene);
		// Premenu moves on to the menu 2.5 s after the popup closes.
		Host.Run(2.5f);
		Assert.Equal("MenuPage", Scene);
		Play.NoExceptions();
	}

	[Fact]
	public void FirstRunPremenuWritesTheDefaultsAndLoadsTheMenuAfterTwoSeconds()
	{
		Play.Start();
		Host.Run(0.2f);
		Assert.Equal("Premenu", Scene);
		// A first run writes the defaults: 100 coins, only the first gun, level 1 and only the
		// first level open, and no free resumes.
		Assert.Equal(100, Coins);
		Assert.Equal("1000000000", Pref(StoreManager.Totalweaponsunlocked));
		Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.LevelsUnlock));
		Assert.Equal(Closed, Pref(StoreManager.Levelsunlocknew));
		Assert.Equal("false", Pref(StoreManager.freeResumesPurchased));
		// The menu loads at two seconds: at 1.9 s the scene is still Premenu, at 2.2 s it is
		// MenuPage.
		Host.Run(1.7f);
		Assert.Equal("Premenu", Scene);
		Host.Run(0.3f);
		Assert.Equal("MenuPage", Scene);
	}

	[Fact]
	public void MainMenuTogglesSoundOpensSettingsRateMoreGamesAndSlidesAwayToLevelSelection()
	{
		Play.ToMenu();
		Menu_UI menu = Play.Get<Menu_UI>("Menu_UI");
		// Menu buttons start at y -200 and slide to -1000 within 0.5 s of opening level selection,
		// while the title shrinks to zero width.
		Assert.Equal(-200, menu._Allbtns[0].transform.localPosition.y, 1);
		Assert.Equal("Sound On", Play.Text("MuteText"));
		// Each mute click flips the audio's mute and the button text.
		Play.Click("Menu_UI", "Mutebuttonclicked");
		Assert.True(menu._Thisaudio.mute);
		Assert.Equal("Sound off", Play.Text("MuteText"));
		Play.Click("Menu_UI", "Mutebuttonclicked");
		Assert.False(menu._Thisaudio.mute);
		Assert.Equal("Sound On", Play.Text("MuteText"));
		Play.Click("Menu_UI", "Showsettings");
		Assert.True(Active("Settings"));
		Play.Click("Menu_UI", "DisableSettings");
		Assert.False(Active("Settings"));
		Play.Click("Menu_UI", "Rateusclicked");
		Assert.True(Play.Logged("OpenURL: market://details?id=com.example.gangstercity"));
		Play.Click("Menu_UI", "Shomoregames");
		Assert.True(Play.Logged("OpenURL: market://search?q=pub:YOUR_MORE_GAMES_PUBLISHER_ID"));
		Play.Click("Menu_UI", "LoadLevelSelection");
		Host.Run(0.5f);
		Assert.All(menu._Allbtns, b => Assert.Equal(-1000, b.transform.localPosition.y, 1));
		Assert.Equal(0, menu.Title.transform.localScale.x, 2);
		Assert.True(Active("LevelSelection"));
		Assert.False(Active("Menu"));
		Assert.False(Play.Get<PlusButtonsAPIExample>("PlusButtonsAPIExample").buttonsShown);
	}

	[Fact]
	public void LevelSelectionShowsOpenLevelsAndCoinsAndAVideoUnlocksTheNextLevel()
	{
		Play.ToMenu();
		Play.Click("Menu_UI", "LoadLevelSelection");
		Host.Run(0.5f);
		levelSelection ls = Play.Get<levelSelection>("LevelSelection");
		// Only the first level's lock is hidden, and the coins label shows the 100 default coins.
		Assert.False(ls._Levellocks[0].activeSelf);
		Assert.True(ls._Levellocks[1].activeSelf);
		Assert.Equal("100", Play.Text("Cash"));
		// A watched video opens the next locked level, here level 2, three steps later.
		Play.Click("LevelSelection", "Watchvideoclicked");
		Host.Step(3);
		Assert.Equal("11000000000000000000", Pref(StoreManager.Levelsunlocknew));
		Assert.False(ls._Levellocks[1].activeSelf);
		Assert.True(ls._Levellocks[2].activeSelf);
		// This promo code raises LevelsUnlock, as the callback test below shows, so level 5 can be
		// picked.
		Play.Click("GirlGameConfigs", "onPromoCode", "bribevia393");
		Play.Click("LevelSelection", "Levelbtnclicked", "5");
		Assert.Equal(5, Menu_UI.Levelselected);
	}

	[Fact]
	public void WeaponPageShowsEachGunAndSellsItForCoinsOrAsksForTheUnlockAllPurchase()
	{
		ToWeapons();
		UpgradePage up = Play.Get<UpgradePage>("UpgradePage");
		Assert.Equal("Pistol", Play.Text("GunName"));
		Assert.Equal("Equip", Play.Text("Cost"));
		Play.Click("UpgradePage", "UP_NextButtonClick");
		Assert.Equal("Revolver", Play.Text("GunName"));
		// The second gun costs 500; with 600 coins the purchase leaves 100, marks the gun owned
		// and turns the buy button into the play button.
		Assert.Equal("500", Play.Text("Cost"));
		Assert.True(up.Buybtn.activeSelf);
		Assert.False(up.Playbtn.activeSelf);
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, 600);
		Play.Click("UpgradePage", "Purchaseguns");
		Assert.Equal("1100000000", Pref(StoreManager.Totalweaponsunlocked));
		Assert.Equal(100, Coins);
		Assert.Equal("100", Play.Text("Available"));
		Assert.Equal("Equip", Play.Text("Cost"));
		Assert.True(up.Playbtn.activeSelf);

		Play.Click("UpgradePage", "UP_NextButtonClick");
		// The third gun costs 1000; with only 100 coins the purchase goes to the unlock-all-guns
		// product instead, and nothing changes when it is not bought.
		Assert.Equal("1000", Play.Text("Cost"));
		Play.Click("UpgradePage", "Purchaseguns");
		Host.Step();
		Assert.True(Play.Logged("GoogleIAB.purchaseProduct unlockallguns: not bought"));
		Assert.Equal("1100000000", Pref(StoreManager.Totalweaponsunlocked));
		Assert.Equal(100, Coins);
		Play.NoExceptions();
	}

	[Fact]
	public void WeaponPageUnlocksGunsByShareAndByVideosThenPlayLoadsTheGame()
	{
		ToWeapons();
		Play.Click("UpgradePage", "UP_NextButtonClick");
		Assert.True(Active("ShareGun2Btn"));
		// Sharing unlocks the second gun after about two seconds: at 1.9 s it is still locked, at
		// 2.1 s it is open.
		Play.Click("UpgradePage", "shareGun_2");
		Assert.True(Play.Logged("Android: com.example.passmsg.MainActivity.shareFB(http://share.example/trainsim2016/fb/)"));
		Host.Run(1.9f);
		Assert.Equal("1000000000", Pref(StoreManager.Totalweaponsunlocked));
		Host.Run(0.2f);
		Assert.Equal("1100000000", Pref(StoreManager.Totalweaponsunlocked));

		Play.Click("UpgradePage", "UP_NextButtonClick");
		Assert.Equal("Watch 2 \n Video's to Unlock", Play.Text("WatchVideoText"));
		// The third gun needs two videos; the first only lowers the text's count, the second
		// unlocks it.
		Play.Click("UpgradePage", "UP_WatchVideoButtonClick");
		Host.Step(3);
		Assert.Equal("Watch 1 Video's to Unlock", Play.Text("WatchVideoText"));
		Assert.Equal("1100000000", Pref(StoreManager.Totalweaponsunlocked));
		Play.Click("UpgradePage", "UP_WatchVideoButtonClick");
		Host.Step(3);
		Assert.Equal("1110000000", Pref(StoreManager.Totalweaponsunlocked));
		Assert.Equal("Equip", Play.Text("Cost"));

		// Play shows the loading screen and the main scene loads on the next step, with the third
		// gun, index 2, selected.
		Play.Click("UpgradePage", "Gotomaingame");
		Assert.True(Active("Loading"));
		Host.Step();
		Assert.Equal("Mainscene_New_Final", Scene);
		Assert.Equal(2, UpgradePage._Weaponselected);
		Play.NoExceptions();
	}

	[Fact]
	public void SocialPanelShowsOnTheMenuOnlyAndSubscribeGivesItsBonusAfterASecondAndHidesItsButton()
	{
		Play.Start(true);
		Host.Run(0.2f);
		Play.Click("MenuAdPopup", "Close");
		Host.Step(2);
		Assert.Equal("Premenu", Scene);
		// The social panel's footer stays hidden on Premenu and shows with the header and middle
		// once the menu loads.
		Assert.False(Active("Footer"));
		Host.Run(2.5f);
		Assert.True(Active("Header") && Active("Middle") && Active("Footer"));
		Assert.Equal("Top Gangster Games", Play.Text("Heading1"));
		Assert.Equal("Get 1000 Coins", Play.Get<NewUI>("NewUI").allTxts[0].text);
		Assert.True(Active("SubScribe"));
		// Subscribe hides its button at once; its 1000 coins arrive between 0.9 and 1.1 s later.
		Play.Click("NewUI", "Subscribe");
		Assert.True(Play.Logged("OpenURL: https://www.youtube.com/user/examplestudio/feed"));
		Assert.False(Active("SubScribe"));
		Host.Run(0.9f);
		Assert.Equal(100, Coins);
		Host.Run(0.2f);
		Assert.Equal(1100, Coins);
		// Moving on to the weapon page hides the footer again.
		Play.Enter(1, false);
		Assert.False(Active("Footer"));
	}

	[Fact]
	public void FeedbackPopupOpensWithItsTextsAndSendsTheMailThroughTheDevice()
	{
		Play.ToMenu();
		FeedBackPopup fb = FeedBackPopup.Instance;
		Assert.False(fb.gameObject.activeSelf);
		fb.Open("Feedback", "Tell us what you think");
		Assert.True(fb.gameObject.activeSelf);
		Assert.Equal("Feedback", fb.HeadLine.text);
		Assert.Equal("Tell us what you think", fb.Description.text);
		fb.feedBackText.text = "More cars please";
		// Sending closes the popup and passes the game's name, the typed text and the support
		// address to the device.
		Play.Click("FeedBackPopup", "FeedBackNow");
		Assert.False(fb.gameObject.activeSelf);
		Assert.True(Play.Logged("Android: com.example.passmsg.MainActivity.sendGmail(Gangster City, More cars please, support@example.com)"));
	}

	[Fact]
	public void MoreGamesOpensTheStoreSearchOrTheCloudsWebPage()
	{
		Play.ToMenu(true);
		// Without a cloud page the button opens the store search for the publisher id from the
		// title data.
		Play.Click("Menu_UI", "Shomoregames");
		Assert.True(Play.Logged("OpenURL: market://search?q=pub:Example+Studio"));

		// When the cloud names a page for more games, the button opens it in a web view instead of
		// the store.
		Cloud("'mimg':'false','moregamepubid':'https://games.example/more.html'");
		Host.Run(3);
		Play.Click("Menu_UI", "Shomoregames");
		Assert.True(Play.Logged("webViewClass.showWebView(https://games.example/more.html, com.example.gangstercity)"));
		Assert.False(Play.Logged("OpenURL: market://search"));
	}

	[Fact]
	public void BackKeyShowsTheCloudsExitPageThenHidesItAndQuitsWhenNoneWasNamed()
	{
		Play.ToMenu(true);
		// The first back press opens the cloud's exit page and sets the counter; the second hides
		// it without quitting.
		Host.PressKey(KeyCode.Escape);
		Host.Step(2);
		Assert.True(Play.Logged("webViewClass.showWebView(https://games.example/exit.html, com.example.gangstercity)"));
		Assert.True(BribeviaMoreGames.mee.IsExitShowing);
		Assert.True(Play.Logged("setCounter=true"));
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.True(Play.Logged("webViewClass.hideWebView()"));
		Assert.False(BribeviaMoreGames.mee.IsExitShowing);
		Assert.False(Play.Logged("Application.Quit"));

		// Without title data there is no exit page, so a back press quits at once.
		Play.ToMenu();
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.True(Play.Logged("Application.Quit"));
		Assert.False(Play.Logged("showWebView"));
	}

	[Theory]
	[InlineData(GTARewardType.coins1000, 1100, true)]
	[InlineData(GTARewardType.coins1000_once, 1100, false)]
	[InlineData(GTARewardType.coins3000, 3100, false)]
	public void CoinVideosGiveTheirCoinsAndShowThem(GTARewardType type, int coins, bool offersAnother)
	{
		ToWeapons();
		// Each reward adds its coins to the 100 start coins and updates the label; only the
		// repeatable 1000-coin reward offers another video.
		Cfg.showAnyRewardedVideo(type);
		Host.Step(3);
		Assert.Equal(coins, Coins);
		Assert.Equal(coins.ToString(), Play.Text("Available"));
		Assert.Equal(offersAnother, Active("watchVideoAgain"));
	}

	[Fact]
	public void AVideoAtLevelFailResumesThePlayer()
	{
		ToGame(1);
		Die();
		Assert.True(Active("LevelFail"));
		Assert.True(Checkplayerhealth.obj.Isdead);
		// The fail page stays up while the video plays and closes three steps later with the
		// player alive and its controls on.
		Play.Click("LevelFail", "Freeresumeclicked");
		Assert.True(Active("LevelFail"));
		Host.Step(3);
		Assert.False(Active("LevelFail"));
		Assert.False(Checkplayerhealth.obj.Isdead);
		Assert.True(Play.Get<PlayerBehaviour>("Player").enabled);
		Play.NoExceptions();
	}

	[Fact]
	public void LevelCompleteShowsTheReadyAdThePopupAdAndTheLevelsNamedPopups()
	{
		ToGame(3);
		// On level 3 the complete page shows one interstitial, the more-games image, the rate
		// popup with its default texts and the discount popup, but no share popup.
		Play.Click("UIcontrols(Clone)", "Showlevelcomplete");
		Assert.Equal(1, Count("InterstitialAd.Show ca-app-pub-standin/interstitial"));
		Assert.True(Cfg.MoreGamesImage.enabled);
		RatePopup rate = Play.Get<RatePopup>("RatePopup");
		Assert.True(rate.gameObject.activeSelf);
		Assert.Equal("Gangster City", rate.HeadLine.text);
		Assert.Equal("If you enjoy playing, please take a moment to rate it!", rate.Description.text);
		Assert.True(Active("DiscountPopup"));
		Assert.Equal("Flat 50% off..Hurry Up.!", Play.Get<DiscountPopup>("DiscountPopup").Description.text);
		Assert.False(Active("SharePopup"));
		// An unfinished discount purchase leaves the no-ads flag unset; rating stores "true" under
		// "rated".
		Play.Click("DiscountPopup", "BuyNow");
		Assert.True(Play.Logged("GoogleIAB.purchaseProduct discount50: not bought"));
		Assert.Equal("", Pref(GirlGameConfigs.NoAdsDone));
		Play.Click("RatePopup", "RateNow");
		Assert.Equal("true", Pref("rated"));
		Play.NoExceptions();
	}

	[Theory]
	[InlineData("noads", "true", "1000000000", Closed)]
	[InlineData("unlockallguns", "", AllGuns, Closed)]
	[InlineData("unlockalllevels", "", "1000000000", AllLevels)]
	[InlineData("unlockall", "", AllGuns, AllLevels)]
	[InlineData("discount50", "true", AllGuns, AllLevels)]
	public void EachPurchaseGrantsItsGoods(string sku, string noAds, string guns, string levels)
	{
		ToWeapons(true);
		Buy(sku);
		Assert.Equal(noAds, Pref(GirlGameConfigs.NoAdsDone));
		Assert.Equal(guns, Pref(StoreManager.Totalweaponsunlocked));
		Assert.Equal(levels, Pref(StoreManager.Levelsunlocknew));
		// The unlock-all-guns button stays only while a gun is still locked, and the last level's
		// lock, index 19, only while a level is still closed.
		Assert.Equal(guns != AllGuns, Play.Get<UpgradePage>("UpgradePage").UnlockAllGunsBtn.activeSelf);
		Assert.Equal(levels != AllLevels, Play.Get<levelSelection>("LevelSelection")._Levellocks[19].activeSelf);
		Play.NoExceptions();
	}

	[Fact]
	public void FreeResumesPurchaseResumesThePlayerAndLaterResumesNeedNoVideo()
	{
		ToGame(1);
		Die();
		// An unfinished purchase leaves the fail page up; the completed one sets the flag and
		// resumes the player at once.
		Play.Click("LevelFail", "Buyfreeresumes");
		Assert.True(Play.Logged("GoogleIAB.purchaseProduct freeresumes: not bought"));
		Assert.True(Active("LevelFail"));
		Buy("freeresumes");
		Assert.Equal("true", Pref(StoreManager.freeResumesPurchased));
		Assert.False(Active("LevelFail"));
		// After that purchase a later death resumes straight from the free-resume button.
		Die();
		Assert.True(Active("LevelFail"));
		Play.Click("LevelFail", "Freeresumeclicked");
		Assert.False(Active("LevelFail"));
		Assert.False(Checkplayerhealth.obj.Isdead);
		Play.NoExceptions();
	}

	/// <summary>
	/// Reports the owned products together with one price entry for the no-ads product.
	/// </summary>
	static void Inventory(params string[] owned) => GoogleIABManager.InventoryQueried(owned.Select(s => new GooglePurchase { productId = s }).ToList(), new List<GoogleSkuInfo> { new GoogleSkuInfo { productId = "noads", price = "$0.99" } });

	[Fact]
	public void RestoreReplaysOwnedPurchasesAndSaysSoOnce()
	{
		Play.ToMenu();
		// Restoring replays each owned product and stores the no-ads price under the product's own
		// key.
		Inventory("freeresumes", "noads", "unlockalllevels");
		Assert.Equal("true", Pref(GirlGameConfigs.NoAdsDone));
		Assert.Equal(AllLevels, Pref(StoreManager.Levelsunlocknew));
		Assert.Equal("$0.99", Pref("noads"));
		Assert.Equal("true", Pref(StoreManager.freeResumesPurchased));
		Inventory("noads");
		// A second restore grants nothing new, and the restored message appears only once.
		Assert.Equal(1, Count("showUnityMsg(Purchases restored..!)"));
		Play.NoExceptions();
	}

	[Fact]
	public void DeviceCallbacksApplyPromoCodesRateAnswersAndClosedWebViews()
	{
		Play.ToMenu(true);
		// A valid code adds 275 coins, 100 to 375, only once; an unknown code adds nothing; the
		// other code adds 10000; the last raises LevelsUnlock to 550.
		Play.Click("GirlGameConfigs", "onPromoCode", "yes");
		Assert.Equal(375, Coins);
		Assert.True(Play.Logged("showUnityMsg(Successfully Promo Code activated..!)"));
		Play.Click("GirlGameConfigs", "onPromoCode", "yes");
		Assert.Equal(375, Coins);
		Assert.True(Play.Logged("showUnityMsg(Promo Code already used..!)"));
		Play.Click("GirlGameConfigs", "onPromoCode", "wrong");
		Assert.True(Play.Logged("showUnityMsg(Promo Code Invalid..!)"));
		Assert.Equal(375, Coins);
		Play.Click("GirlGameConfigs", "onPromoCode", "timuzcoins393");
		Assert.Equal(10375, Coins);
		Play.Click("GirlGameConfigs", "onPromoCode", "bribevia393");
		Assert.Equal(550, PlayerPrefs.GetInt(StoreManager.LevelsUnlock));

		GameObject rateBtn = Play.Get<NewUI>("NewUI").animatingRandom[0];
		Assert.True(rateBtn.activeSelf);
		// A "no" answer stores nothing; "yes" marks the game rated, hides the rate button and adds
		// 100 coins.
		Play.Click("GirlGameConfigs", "OnRateClicked", "no");
		Assert.Equal("", Pref("rated"));
		Play.Click("GirlGameConfigs", "OnRateClicked", "yes");
		Assert.Equal("true", Pref("rated"));
		Assert.False(rateBtn.activeSelf);
		Assert.True(Play.Logged("showUnityMsg(Coins 100 added..!)"));

		Host.PressKey(KeyCode.Escape);
		Host.Step();
		// The web-view callback clears the exit flag, so the next back press opens the exit page
		// again instead of hiding it, and it is never hidden.
		Play.Click("GirlGameConfigs", "webviewcallback", "false");
		Assert.False(BribeviaMoreGames.mee.IsExitShowing);
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.Equal(2, Count("webViewClass.showWebView(https://games.example/exit.html, com.example.gangstercity)"));
		Assert.False(Play.Logged("hideWebView"));
	}

	// Rules the jobs rest on.

	[Theory]
	[InlineData(true, "1,3", "1,3", 0, null)]
	[InlineData(false, "5", "", 5, null)]
	[InlineData(true, "5", "", 0, "R should be Levels Based.")]
	[InlineData(false, "1,3", "", 0, "R should be time based..!")]
	public void CloudRateShareAndDiscountFollowTheLevelOrTimeMode(bool levelBased, string when, string levels, int seconds, string refusal)
	{
		// Each value is "when_coins_message". In level mode "when" is a list of levels; in time
		// mode a number of seconds. When the value does not fit the mode, a refusal is shown and
		// the levels and seconds stay empty, but coins and messages are still read.
		Cloud("'mimg':'false','rate':'" + when + "_100_Rate it','share':'" + when + "_50_Share it','discounthalf':'" + when + "_disc50_Half off'", levelBased);
		Host.Step(3);
		Assert.Equal(levels, string.Join(",", Cfg.ratingTimeInLevels));
		Assert.Equal(levels, string.Join(",", Cfg.shareInLevels));
		Assert.Equal(levels, string.Join(",", Cfg.discountInLevels));
		Assert.Equal(seconds, Cfg.ratingTimeInSec);
		Assert.Equal((100, 50, "Rate it", "Share it"), (GirlGameConfigs.ratingCoins, GirlGameConfigs.shareCoins, GirlGameConfigs.rateMessage, GirlGameConfigs.shareMessage));
		Assert.Equal(("disc50", "Half off"), (GirlGameConfigs.discountID, GirlGameConfigs.discountMessage));
		// The discount id from the cloud is added as the last product.
		Assert.Equal("noads,unlockallguns,unlockalllevels,unlockall,freeresumes,disc50", string.Join(",", Cfg.skus));
		Assert.Equal(refusal != null, Play.Logged("showUnityMsg(R should be"));
		if (refusal != null) Assert.True(Play.Logged("showUnityMsg(" + refusal + ")"));
	}

	[Theory]
	[InlineData("false")]
	[InlineData("ad1==file://example/missing.png==https://play.example/ad1")]
	public void AMenuAdThatIsOffOrFailsToLoadGoesStraightOnToPremenu(string mimg)
	{
		// A menu ad that is turned off or whose image fails to load skips the popup and goes to
		// Premenu.
		Cloud("'mimg':'" + mimg + "'");
		Host.Step(3);
		Assert.Equal("Premenu", Scene);
		Assert.False(Active("MenuAdPopup"));
	}

	[Fact]
	public void WithoutWelcomeDataTheStartWaitsFifteenSecondsForItsForcedMoveOn()
	{
		// With no welcome data an error is shown and the start scene moves on only after fifteen
		// seconds.
		Cloud(null);
		Host.Run(14.5f);
		Assert.Equal("0-Scene", Scene);
		Assert.True(Play.Logged("showUnityMsg(Cloud Games Error..!)"));
		Host.Run(1);
		Assert.Equal("Premenu", Scene);
	}

	[Fact]
	public void PremenuKeepsSavedProgress()
	{
		Play.Start();
		// Values saved before Premenu runs are kept, while the missing level string still gets its
		// default.
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, 500);
		PlayerPrefs.SetString(StoreManager.Totalweaponsunlocked, "1100000000");
		Host.Run(0.2f);
		Assert.Equal("Premenu", Scene);
		Assert.Equal(500, Coins);
		Assert.Equal("1100000000", Pref(StoreManager.Totalweaponsunlocked));
		Assert.Equal(Closed, Pref(StoreManager.Levelsunlocknew));
	}

	[Fact]
	public void LevelSelectionIgnoresALockedLevelAndAVideoThatIsNotReadyOrNotNeeded()
	{
		Play.ToMenu();
		Play.Click("Menu_UI", "LoadLevelSelection");
		Host.Run(0.5f);
		// A locked level is ignored: the selection stays and the selected level is still 1.
		Play.Click("LevelSelection", "Levelbtnclicked", "2");
		Host.Run(0.5f);
		Assert.False(Active("UpgradePage"));
		Assert.True(Active("LevelSelection"));
		Assert.Equal(1, Menu_UI.Levelselected);

		// Two quick video clicks open only one level, and the fallback logs that it is not
		// available.
		Play.Click("LevelSelection", "Watchvideoclicked");
		Play.Click("LevelSelection", "Watchvideoclicked");
		Host.Step(3);
		Assert.Equal("11000000000000000000", Pref(StoreManager.Levelsunlocknew));
		Assert.True(Play.Logged("Vungle Also Not availble.."));

		// With every level open, a video changes nothing.
		PlayerPrefs.SetString(StoreManager.Levelsunlocknew, AllLevels);
		Play.Click("LevelSelection", "Watchvideoclicked");
		Host.Step(3);
		Assert.Equal(AllLevels, Pref(StoreManager.Levelsunlocknew));
		Play.NoExceptions();
	}

	[Fact]
	public void UnlockAllPopupComesOnEveryFourthWeaponPageOpeningUntilAllGunsAreOwned()
	{
		ToWeapons();
		UpgradePage up = Play.Get<UpgradePage>("UpgradePage");
		// Leaves the weapon page and comes back through level 1, then reports whether the
		// unlock-all popup is up.
		Func<bool> reopen = () =>
		{
			Play.Click("UpgradePage", "UP_BackButtonClick");
			Host.Run(0.5f);
			Play.Click("LevelSelection", "Levelbtnclicked", "1");
			Host.Run(0.5f);
			return up.UnlockAllPopup.activeSelf;
		};
		Assert.False(up.UnlockAllPopup.activeSelf);
		// The popup comes on the fourth opening, counting the first; after the guns are bought it
		// never comes.
		Assert.Equal(new[] { false, false, true, false }, new[] { reopen(), reopen(), reopen(), reopen() });
		Buy("unlockallguns");
		Assert.False(up.UnlockAllGunsBtn.activeSelf);
		Assert.DoesNotContain(true, new[] { reopen(), reopen(), reopen(), reopen() });
	}

	[Fact]
	public void LevelEndAdsWaitForTheAdDelayThenRotateToTheNextAd()
	{
		ToGame(2);
		Die();
		// The first death shows an interstitial; a death within the 30-second delay shows no ad at
		// all.
		Assert.Equal(1, Count("InterstitialAd.Show"));
		Restart();
		Die();
		Assert.True(Play.Logged("No Ads At this Moment"));
		Assert.False(Active("MenuAdPopup"));
		// After 31 s the next ad is the menu ad popup rather than another interstitial, and no
		// rate popup is shown with it.
		Host.Run(31);
		Restart();
		Die();
		Assert.Equal(1, Count("InterstitialAd.Show"));
		Assert.True(Active("MenuAdPopup"));
		Assert.False(Active("RatePopup"));
		Play.NoExceptions();
	}

	[Fact]
	public void NoAdsPurchaseStopsLevelEndAdsButKeepsTheLevelsPopups()
	{
		ToGame(1);
		Buy("noads");
		// No-ads stops the level-end ad but the rate popup still comes.
		Play.Click("UIcontrols(Clone)", "Showlevelcomplete");
		Assert.False(Play.Logged("InterstitialAd.Show"));
		Assert.True(Play.Logged("No Ads At this Moment"));
		Assert.True(Active("RatePopup"));
	}

	[Fact]
	public void TimeBasedRatePopupComesAfterItsSecondsOnAnyPageUntilRated()
	{
		Cloud("'mimg':'false','rate':'5_100_Rate it'", false);
		// The time-based popup does not come on the menu: it waits past its 5 seconds and comes on
		// entering a level, with the cloud's message.
		Host.Run(6);
		Assert.False(Active("RatePopup"));
		Play.Enter();
		Assert.True(Active("RatePopup"));
		Assert.Equal("Rate it", Play.Get<RatePopup>("RatePopup").Description.text);
		Play.Click("RatePopup", "Close");
		// After a close, a death soon after brings no popup; five more seconds and a restart bring
		// it back, until rating stops it for good.
		Die();
		Assert.False(Active("RatePopup"));
		Host.Run(5.5f);
		Restart();
		Assert.True(Active("RatePopup"));
		Play.Click("RatePopup", "RateNow");
		Assert.True(Play.Logged("OpenURL: market://details?id=com.example.gangstercity"));
		Host.Run(5.5f);
		Restart();
		Assert.False(Active("RatePopup"));
	}

	[Fact]
	public void LevelCompleteReturnsToLevelSelectionWithTheNextLevelOpenAndTheSoundKept()
	{
		Play.ToMenu();
		Play.Click("Menu_UI", "Mutebuttonclicked");
		Play.Enter();
		Play.Click("UIcontrols(Clone)", "Showlevelcomplete");
		// Completing level 1 raises LevelsUnlock to 2 and opens level 2.
		Assert.Equal(2, PlayerPrefs.GetInt(StoreManager.LevelsUnlock));
		Assert.Equal("11000000000000000000", Pref(StoreManager.Levelsunlocknew));
		// Next returns to the menu scene on level selection with level 2 open and the mute kept.
		Play.Click("LevelComplete", "Nextbtnclicked");
		Host.Step(2);
		Assert.Equal("MenuPage", Scene);
		Assert.True(Active("LevelSelection"));
		Assert.False(Active("Menu"));
		Assert.False(Play.Get<levelSelection>("LevelSelection")._Levellocks[1].activeSelf);
		Assert.True(Play.Get<Menu_UI>("Menu_UI")._Thisaudio.mute);
		Assert.Equal("Sound Off", Play.Text("MuteText"));
	}
}
