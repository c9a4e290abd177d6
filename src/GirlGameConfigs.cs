/*
 * Keeps one persistent object that logs in to PlayFab with a device-derived custom ID, runs the
 * getWelcomeData cloud script and applies the returned string dictionary to ad timing,
 * rate/share/discount popups, more-games webviews and in-app purchase SKUs. Level-complete and
 * level-fail screens call showRotationAds, which walks the digit string totalAds to pick an AdMob
 * interstitial, Unity Ads, Vungle or an internal image ad, and re-enters itself with inLoop set
 * when the chosen network is not ready. Rewarded videos start in showAnyRewardedVideo, which tries
 * the networks in a cloud-selected order and grants the stored reward through anyvideoReward when
 * a completion callback fires. Android features such as toasts, sharing, popups and notifications
 * are static calls on a Java MainActivity class, and iOS sharing uses a native extern. Much of the
 * state is static, so other scripts read it through the class or through the mee instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Internal;
using System.Runtime.InteropServices;
using PlayFab.Json;
using System;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Prime31;


public class GirlGameConfigs : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake. Other scripts and the asynchronous callbacks reach this object through
    /// it, so it is null until the first Awake runs.
    /// </summary>
    public static GirlGameConfigs mee;
	/// <summary>
	/// Copied into PlayFabSettings.TitleId and into the login request in Awake. SetValuesToDefault
	/// replaces it with PlayFabTitleIdIOS.
	/// </summary>
	public string PlayFabTitleId = "YOUR_PLAYFAB_TITLE_ID";
    /// <summary>
    /// Inspector values used for SDK setup in Start and loadBigAdsNow. SetValuesToDefault
    /// overwrites each of them with its IOS counterpart.
    /// </summary>
    public string adMobID = string.Empty, UnityadsID = string.Empty,Reward_Video_Id = "YOUR_ADMOB_REWARDED_VIDEO_ID", vungleID = string.Empty, publickey = string.Empty;
    /// <summary>
    /// Becomes true whenever the cloud dictionary contains an "istester" key, whatever its value.
    /// It then turns on diagnostic toasts and the display-name update, and makes showRotationAds
    /// advance currentLevel.
    /// </summary>
    public static bool isTester = false;
    RewardBasedVideoAd rewardBasedVideo;
    InterstitialAd interstitial;
    public bool isLevelBased;
    /// <summary>
    /// Stored by showRotationAds so that the network fallbacks (unityLvLcAd, vungleLvLcad,
    /// internalAd, showAdMobAd) can re-enter it with the same level. It is also the value sent with
    /// analytics hits.
    /// </summary>
    int currentLevel = 1;
    /// <summary>
    /// Built once in Start and reused for every interstitial load in nextRequest and
    /// loadAdmobForIngame.
    /// </summary>
    AdRequest requestForAdmob;
    public bool isLandScapeGame;
    /// <summary>
    /// The whole cloud configuration. It stays null until GetPubData succeeds, which is why
    /// showWebViewAt checks it before indexing.
    /// </summary>
    public static Dictionary<string, string> FinalData;
    /// <summary>
    /// Separator for the image ad descriptors "id==imageUrl==clickLink" read from the mimg, popupad
    /// and internalad values.
    /// </summary>
    public static string[] Seps = new string[] { "==" };
    public static string moreGamePubId = "YOUR_MORE_GAMES_PUBLISHER_ID";
    /// <summary>
    /// Index into totalAds of the network to try. In rotation mode it persists between calls and
    /// advances after each attempt, wrapping to 0 once it reaches the length of totalAds.
    /// </summary>
    private int nextRotAdIs = 0;
    AdsPageType currentPageType;
    public static Texture2D popupAdImg;
    public string uponsharelink = "http://share.example/trainsim2016/fb/";
    /// <summary>
    /// Cloud keys lfdelay, lfdelaypre and lcdelay overwrite these, unless the value sent is "0".
    /// </summary>
    public static float LFDelay = 0.001f, LFDelayPre = 0.001f, LCDelay = 0.001f;//free lvl fail delay,free LC fail delay,Levels completed free 
    public List<int> ratingTimeInLevels = new List<int>();
    public List<int> shareInLevels = new List<int>();
    public List<int> discountInLevels = new List<int>();
    public int ratingTimeInSec;
    /// <summary>
    /// ratingCoins is only shown in the OnRateClicked toast. No coins are added in this class for
    /// rating or sharing.
    /// </summary>
    public static int ratingCoins=0, shareCoins = 0;
    public static string discountMessage = "Flat 50% off..Hurry Up.!";
    public static string discountID;
    /// <summary>
    /// Time.time of the last time-based rating popup. Starting at 1 means the first offer comes
    /// once Time.time passes ratingTimeInSec + 1.
    /// </summary>
    float popUpTiming = 1;
    bool needAdRotation;
    /// <summary>
    /// Minimum number of seconds between interstitials. The cloud key addelay replaces it, and
    /// requestAt and adshowenAt are derived from it in setValuesFromCloud.
    /// </summary>
    public int AdtoAdDealy = 90;
    /// <summary>
    /// Time.time when an ad was last shown. The negative start makes adshowenAt + AdtoAdDealy equal
    /// 0, so the first level end passes the time gate at once.
    /// </summary>
    float adshowenAt = -90;
    /// <summary>
    /// Seconds after an AdMob interstitial is shown before nextRequest loads the next one. With the
    /// default delay of 90 this becomes 90 - 15 = 75.
    /// </summary>
    int requestAt = 75 ;
    /// <summary>
    /// Number of fallback re-entries in the current showRotationAds chain. It is reset to 0 by any
    /// call without inLoop, and the chain stops once it reaches the number of characters in
    /// totalAds.
    /// </summary>
    private static int currentLoop = 0;
    /// <summary>
    /// Each character is one network: '1' AdMob interstitial, '2' Unity Ads, '3' Vungle, '4'
    /// internal image ad. The default "12" tries AdMob, then Unity. The cloud key lclfrotads
    /// replaces it.
    /// </summary>
    string totalAds = "12";
    public string gameName;
    public string supportEmail = string.Empty;
    public static string rateMessage = "If you enjoy playing, please take a moment to rate it. Thanks for the support!";
    public static string shareMessage = "If you enjoy playing, please take a moment to share it.!";
    /// <summary>
    /// PlayerPrefs key. A stored value of "true" (written by the no-ads or discount purchase)
    /// blocks the interstitial rotation and the first in-game AdMob load.
    /// </summary>
    public static string NoAdsDone = "noadsdata";
    public static string packageID = "com.galvenix.bmxracer";
    /// <summary>
    /// Set to true when nextRequest fires outside the gameplay scene, so the interstitial load can
    /// happen there later. It is cleared after a load.
    /// </summary>
    public static bool canrequestAdInIngameNow = false;
    /// <summary>
    /// Static, so only the first loadAdmobForIngame call in the process creates an interstitial.
    /// Later loads come from nextRequest.
    /// </summary>
    private static bool firstTimeAdmob = true;
    /// <summary>
    /// Click targets parsed from the third part of the cloud image descriptors.
    /// </summary>
    public static string menuAdClickLink = string.Empty;
    public static string popupAdClickLink = string.Empty, MoreGamesHtmlLink = string.Empty;
    /// <summary>
    /// These flags mark whether the Vungle or Unity ad now playing should grant
    /// currentRewardDetrails when it completes. Each is cleared after it grants, so one view
    /// rewards once.
    /// </summary>
    bool isVunglerewardednow;
    bool isUnityrewardednow;
    /// <summary>
    /// Reward type that anyvideoReward grants and that trackVideoAdsAppsFlyer labels.
    /// showAnyRewardedVideo sets it before any network is asked to show.
    /// </summary>
    public static GTARewardType currentRewardDetrails;
    #region Play Fab initialization
    /// <summary>
    /// Order matters: purchaseSucceededEvent treats indices 0 to 4 as no-ads, weapons, levels,
    /// weapons plus levels, and free resumes. setValuesFromCloud appends the discount SKU after
    /// them.
    /// </summary>
    public string[] skus;
    /// <summary>
    /// "1" puts the AdMob rewarded video first. Any other value, taken from the cloud key
    /// topRewardVideo, puts Unity Ads first.
    /// </summary>
    string RewardVideoTop = "1";
    #endregion Play Fab initialization
    /// <summary>
    /// Native iOS plugin entry point. The struct is passed by reference.
    /// </summary>
    [DllImport("__Internal")]private static extern void showSocialSharing(ref SocialSharingStruct conf);
    
    /// <summary>
    /// C# structs use sequential layout by default, so the four strings are marshalled in
    /// declaration order. Reordering them changes what the native side receives.
    /// </summary>
    public struct SocialSharingStruct
    	{
    		public string text;
    		public string url;
    		public string image;
    		public string subject;
    	}
    /// <summary>
    /// A field rather than a local so that LoadImage can read the menu ad download after its yield.
    /// </summary>
    WWW www2;
    bool isShowingMenuAd = false;
    /// <summary>
    /// Internal ad image cached by LoadImage when the download finishes outside scene 0. While it
    /// is null, internalAd treats the internal ad as not ready and the rotation falls through.
    /// </summary>
    Texture2D currentImageforInternalAd;
    public Image MoreGamesImage;
    /// <summary>
    /// Copy of popupAdClickLink taken when the popup is shown. It is empty until showPopUpAd has
    /// had a texture.
    /// </summary>
    string linkTopopup;

    /// <summary>
    /// btmLocalNotifications picks three of these at random and appends gameName to form the
    /// notification text.
    /// </summary>
    string[] localNotifList = new string[] { "1000 Free Coins, Come back to ", "600 Free Coins, We are waiting ", "1200 Free Coins, Come & Have Fun ", "Watch Video Now " };
    public static string currentAdId = string.Empty;
    /// <summary>
    /// Incremented on every level-complete or level-fail call to showRotationAds and sent to
    /// getInternalAds. It is reset to 0 when the cloud reply has a nonzero adCounter.
    /// </summary>
    public static int adCounter = 0;



    /// <summary>
    /// iOS counterparts that SetValuesToDefault copies over the Android fields.
    /// </summary>
    public string PlayFabTitleIdIOS;
    public string adMobIDIOS;
    public string UnityadsIDIOS;
    public string Reward_Video_IdIOS;
    public string vungleIDIOS;
    public string publickeyIOS;
    public string[] skusIOS;



    /// <summary>
    /// The order matters here. The instance is published before login so that the callbacks find
    /// mee, and packageID is fetched from Java before Login because GetPubData sends it. TitleId is
    /// also set before the first PlayFab call. The popup image stays hidden until a popup texture
    /// arrives.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        mee = this;
        packageID = new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic<string>("getPackageID");
        PlayFabSettings.TitleId = PlayFabTitleId;
        Login();
        MoreGamesImage.enabled = false;
    }



    /// <summary>
    /// Vungle and billing events are subscribed here and removed in OnDisable, so a disabled object
    /// receives no callbacks.
    /// </summary>
    void OnEnable()
    {
        Vungle.onAdFinishedEvent += onAdFinishedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
    }

    void OnDisable()
    {
        Vungle.onAdFinishedEvent -= onAdFinishedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
    }
    /// <summary>
    /// Methods that take a single string parameter, such as OnRateClicked, webviewcallback,
    /// onPromoCode and OnEmail, have the shape UnitySendMessage requires. The GameObject name is
    /// passed to the Java side together with the AdMob ID and the game name.
    /// </summary>
    void Start()
    {
        new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("SetIDsToJar", adMobID, gameName, gameObject.name);
        GoogleIAB.init(publickey);
        GoogleIAB.setAutoVerifySignatures(false);
        
        // The handlers below are attached in Start, so they are attached once for each instance
        // that runs Start.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        
        // RewardBasedVideoAd is a singleton, so handlers should only be registered once.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;

        requestForAdmob = new AdRequest.Builder().Build();
        

        // A failure while creating the plus buttons is only logged, so the timeout and
        // notifications below still run.
        try {
            if (PlusButtonsAPIExample.mee != null)
            {
                Debug.LogWarning("Creating Button GPlus");
                PlusButtonsAPIExample.mee.CreatePlusButtons(packageID);
                PlusButtonsAPIExample.mee.HideButtons();
            }
            else
            {
                Debug.LogWarning("No Button GPlus" + PlusButtonsAPIExample.mee);
            }
        }
        catch(Exception e)
        {
            Debug.LogError("Button plus one error");
        }
        // Fallback if the menu ad never arrives: after 15 seconds goforcefullyToMenu leaves the
        // first scene. LoadImage cancels this Invoke once an image downloads.
        Invoke("goforcefullyToMenu",15);
        btmLocalNotifications();
    }
    /// <summary>
    /// Scene changes happen only when the first scene is still active, checked by build index or by
    /// name, so a later call does not pull the player out of a level.
    /// </summary>
    void goforcefullyToMenu()
    {
        if(isTester)
        {
            jarToast("forcefully Menu");
        }
        if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0 || Application.loadedLevelName == "0-Scene")
        Application.LoadLevelAsync("Premenu");
    }
    /// <summary>
    /// Called from loadAdmobForMenu. It loads a rewarded video, initialises Unity Ads outside test
    /// mode, reports the first install once, and initialises Vungle. An exception from Vungle setup
    /// is only logged.
    /// </summary>
    void loadBigAdsNow()
    {
        rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), Reward_Video_Id);//we call it even before ui load
        if (UnityEngine.Advertisements.Advertisement.isSupported)
        {
            UnityEngine.Advertisements.Advertisement.Initialize(UnityadsID, false);
        }
        // The PlayerPrefs flag persists across runs, so installstore reports once per install
        // until the preferences are cleared.
        if (!PlayerPrefs.HasKey("firsttimeinstall"))
        {
            PlayerPrefs.SetString("firsttimeinstall", "true");
            StartCoroutine(installstore());
        }
        try
        {
            Vungle.init(vungleID, vungleID, "vungleTest");
        }
        catch (Exception e)
        {
            Debug.Log("some vungle ad..!");
        }
    }
    /// <summary>
    /// The custom ID is the device identifier plus a fixed suffix. CreateAccount makes the first
    /// login create the account. Success chains into GetPubData, and failure sends the player to
    /// Premenu with a toast so startup does not wait.
    /// </summary>
    public void Login()
    {
        LoginWithCustomIDRequest Lrequest = new LoginWithCustomIDRequest { TitleId = PlayFabTitleId, CreateAccount = true, CustomId = SystemInfo.deviceUniqueIdentifier + "girl1" };
	     Debug.Log("CustomId=" + Lrequest.CustomId + ":::titleID=  ");
        PlayFabClientAPI.LoginWithCustomID(Lrequest, (result) =>
        {
            Debug.Log("LoggedIn=" + result.PlayFabId);
            GetPubData();
            if (result.NewlyCreated)
            {
                Debug.Log("(new account)");
            }
            else
            {
            }
        },
        (error) =>
        {
            Debug.Log("Error logging in player with custom ID:");
            Debug.Log(error.ErrorMessage);
            Application.LoadLevelAsync("Premenu");
            jarToast("Network Connection Error!");
        });
    }

    /// <summary>
    /// Calls the cloud function getWelcomeData with orientation "1" (or "2" when isLandScapeGame)
    /// and packageID. The reply's FinalObj field is a JSON string that is deserialised into a
    /// string dictionary and passed to setValuesFromCloud, after which NewUI refreshes its popups.
    /// </summary>
    void GetPubData(List<string> keys = null)
    {
        string orientationtype = "1";
        if(isLandScapeGame)
        {
            orientationtype = "2";
        }

        var request = new ExecuteCloudScriptRequest
        {
			FunctionName = "getWelcomeData",
            FunctionParameter = new {orientationtype, packageID},
            GeneratePlayStreamEvent = true,
        };
        PlayFabClientAPI.ExecuteCloudScript(request, result =>
        {
            Debug.Log(PlayFab.SimpleJson.SerializeObject(result));
            var data = (JsonObject)result.FunctionResult;
            if (data != null)
            {
                object ItemObj;
                data.TryGetValue("FinalObj", out ItemObj);
                Debug.Log("got menu AddInUnity=" + ItemObj.ToString());
                Dictionary<string, string> dataa = PlayFab.SimpleJson.DeserializeObject<Dictionary<string, string>>(ItemObj.ToString(), PlayFabUtil.ApiSerializerStrategy);
                setValuesFromCloud(dataa);
                NewUI.Instance.refresh4Popups();
            }
            else
            {
                jarToast("Cloud Games Error..!");
            }
        },
        error =>
        {
            Debug.Log("NetWork error");
	       // A network failure skips all cloud settings: the Inspector and static defaults stay in
	       // effect and the game moves on to Premenu.
	       Application.LoadLevelAsync("Premenu");
            jarToast("Network Connection Error..!");
        }
        );
    }

    /// <summary>
    /// Applies each optional cloud key to fields, statics and other components. Values arrive as
    /// strings and are parsed here, and each key only overrides the defaults when present. The mimg
    /// entry also decides how the first scene is left: either at once, or after the menu ad image
    /// downloads. It ends by querying inventory so prices and restored purchases include any
    /// discount SKU.
    /// </summary>
    void setValuesFromCloud(Dictionary<string, string> dataa)
    {
       
            FinalData = dataa;

            if (dataa.ContainsKey("addelay"))
            {
                if (dataa["addelay"] != null && dataa["addelay"] != string.Empty)
                {
                    AdtoAdDealy = int.Parse(dataa["addelay"]);
                    Debug.Log("Cloud AdmobTimer=" + AdtoAdDealy);
                }
            }
            // Example: addelay 60 gives requestAt 45 and adshowenAt -60, so the first gate passes
            // from Time.time 0. Example: addelay 10 gives requestAt 1 and adshowenAt -1, so the
            // first gate opens only after Time.time 9.
            if (AdtoAdDealy < 15)
            {
                requestAt = 1;
                adshowenAt = -1f;
            }
            else
            {
                requestAt = AdtoAdDealy - 15;
                adshowenAt = -AdtoAdDealy;
            }
            // Only the exact string "true" turns rotation on. A missing key or any other value
            // turns it off.
            if (dataa.ContainsKey("needRotation") && dataa["needRotation"] == "true")
            {
                needAdRotation = true;
            }
            else
            {
                needAdRotation = false;
            }
            Debug.Log("Cloud needRotation=" + needAdRotation);
            // When the value splits into at least three parts, the image download in LoadImage
            // decides when to leave the first scene. "false" or a shorter value loads Premenu
            // straight away.
            if (dataa["mimg"] != "false")
            {
                Debug.Log("dataa [mimg]=" + dataa["mimg"]);
                string[] imgDetails = dataa["mimg"].Split(Seps, StringSplitOptions.RemoveEmptyEntries);
                if (imgDetails.Length > 2)
                {
                    menuAdClickLink = imgDetails[2];
                    Debug.Log("Cloud ImgDetails=" + imgDetails[0] + "," + imgDetails[1]);
                    loadImageForMenuAd(imgDetails[1], imgDetails[0]);
                }
                else
                {
                    Debug.Log("we don't require menu Ad..");
                    Application.LoadLevelAsync("Premenu");
                }


            }
            else
            {
                Debug.Log("we don't require menu Ad..");
                Application.LoadLevelAsync("Premenu");
            }

            if (FinalData.ContainsKey("exit"))
            {
                BribeviaMoreGames.ExitPageURL = FinalData["exit"];
            }

            // Besides storing the exit URL, this preloads it into the webview so the exit page is
            // ready when shown.
            if (FinalData.ContainsKey("exit"))
            {
                BribeviaMoreGames.ExitPageURL = FinalData["exit"];
                BribeviaMoreGames.mee.justLoadWebview(FinalData["exit"]);

            }
            // The format is "levels_coins_message". For example, "3,7,12_50_Thanks" in a
            // level-based game gives ratingTimeInLevels {3,7,12} and ratingCoins 50. In a
            // time-based game, "300_50_Thanks" gives ratingTimeInSec 300. Only the third
            // underscore part is used as the message.
            if (FinalData.ContainsKey("rate"))
            {
                Debug.Log("got rate text..=" + FinalData["rate"]);
                string[] rateArr = FinalData["rate"].Split('_');
                if (rateArr.Length > 2)
                {
                    if (isLevelBased)
                    {
                        // A single level with no comma is rejected in level-based mode, and the
                        // existing list is kept.
                        if (rateArr[0].Contains(","))
                        {
                            ratingTimeInLevels = new List<int>();
                            for (int i = 0; i < rateArr[0].Split(',').Length; i++)
                            {
                                ratingTimeInLevels.Add(int.Parse(rateArr[0].Split(',')[i]));
                            }
                        }
                        else
                        {
                            jarToast("R should be Levels Based.");
                        }
                        Debug.Log("rating in this levels=" + ratingTimeInLevels);
                    }
                    else
                    {
                        if (!rateArr[0].Contains(","))
                        {
                            ratingTimeInSec = int.Parse(rateArr[0]);
                        }
                        else
                        {
                            jarToast("R should be time based..!");
                        }

                        Debug.Log("rating in time=" + ratingTimeInSec);
                    }
                    ratingCoins = int.Parse(rateArr[1]);
                    rateMessage = rateArr[2];

                }
            }
            // Same "levels_coins_message" format as rate. In time-based mode the first part is not
            // read.
            if (FinalData.ContainsKey("share"))
            {

                Debug.Log("got share text..=" + FinalData["share"]);
                string[] rateArr = FinalData["share"].Split('_');
                if (rateArr.Length > 2)
                {
                    if (isLevelBased)
                    {
                        if (rateArr[0].Contains(","))
                        {
                            shareInLevels = new List<int>();
                            for (int i = 0; i < rateArr[0].Split(',').Length; i++)
                            {
                                shareInLevels.Add(int.Parse(rateArr[0].Split(',')[i]));
                            }
                        }
                        else
                        {
                            jarToast("R should be Levels Based.");
                        }
                        Debug.Log("share in this levels=" + shareInLevels);
                    }
                    shareCoins = int.Parse(rateArr[1]);
                    shareMessage = rateArr[2];

                }
            }
            // The format is "levels_sku_message". The SKU becomes discountID and is appended to a
            // copy of skus, so five SKUs become six with the discount at index 5. Each time this
            // runs, another copy is appended.
            if (FinalData.ContainsKey("discounthalf"))
            {
                Debug.Log("got discounthalf text................................=" + FinalData["discounthalf"]);
                string[] rateArr = FinalData["discounthalf"].Split('_');
                if (rateArr.Length > 2)
                {
                    if (isLevelBased)
                    {
                        if (rateArr[0].Contains(","))
                        {
                            discountInLevels = new List<int>();
                            for (int i = 0; i < rateArr[0].Split(',').Length; i++)
                            {
                                discountInLevels.Add(int.Parse(rateArr[0].Split(',')[i]));
                            }
                        }
                        else
                        {
                            jarToast("R should be Levels Based.");
                        }
                        Debug.Log("Discount in this levels=" + discountInLevels);
                    }
                    discountID = rateArr[1];
                    discountMessage = rateArr[2];
                    print("Discount ID = "+ discountID);
                    string [] newSkus = new string[skus.Length+1];
                    print("--------------"+ skus);
                    for (int i = 0; i < skus.Length; i++)
                    {
                        newSkus[i] = skus[i];
                    }
                    newSkus[skus.Length] = discountID;
                    skus = newSkus;
                    print("-------2-------" + skus);
                    // Inventory is queried at once so the discount SKU price is cached for the
                    // discount popup.
                    queryInventory();
                }

            }
            
            if (FinalData.ContainsKey("uponlink"))
            {
                uponsharelink = FinalData["uponlink"];
            }
            if (FinalData.ContainsKey("moregamepubid"))
            {
                // Values that contain ".html" or "http" are treated as a page and preloaded in the
                // webview. Anything else is stored as the publisher ID.
                if (FinalData["moregamepubid"].Contains(".html") || FinalData["moregamepubid"].Contains("http"))
                {
                MoreGamesHtmlLink = FinalData["moregamepubid"];
                BribeviaMoreGames.mee.justLoadWebview(MoreGamesHtmlLink);    
                }
                else
                {
                    moreGamePubId = FinalData["moregamepubid"];
                }
                
            }
            if (FinalData.ContainsKey("lclfrotads"))
            {
                totalAds = FinalData["lclfrotads"];
            }
            // The popup image downloads in the background. showPopUpAd only uses it once
            // popupAdImg is set.
            if (FinalData.ContainsKey("popupad"))
            {
                string[] imgDetails = FinalData["popupad"].Split(Seps, StringSplitOptions.RemoveEmptyEntries);
                if (imgDetails.Length > 2)
                {
                    popupAdClickLink =imgDetails[2];
                    Debug.Log("Cloud popup ImgDetails=" + imgDetails[0] + "," + imgDetails[1]);
                    StartCoroutine(LoadImageForPopup(imgDetails[1]));
                }

            }


            // A value of "0" leaves the existing delay in place instead of replacing it with zero.
            if (dataa.ContainsKey("lfdelay"))
            {
                if (dataa["lfdelay"] != "0")
                {

                    LFDelay = float.Parse(dataa["lfdelay"]);
                }
            }
            if (dataa.ContainsKey("lfdelaypre"))
            {
                if (dataa["lfdelaypre"] != "0")
                {

                    LFDelayPre = float.Parse(dataa["lfdelaypre"]);
                }
            }
            if (dataa.ContainsKey("lcdelay"))
            {
                if (dataa["lcdelay"] != "0")
                {

                    LCDelay = float.Parse(dataa["lcdelay"]);
                }
            }
            ////////// Reward Video Top Network/////////////////////

            if (dataa.ContainsKey("topRewardVideo"))
            {
                if (dataa["topRewardVideo"] != string.Empty && dataa["topRewardVideo"] != null)
                {

                    RewardVideoTop = dataa["topRewardVideo"];
                }
            }
            if (dataa.ContainsKey("topRewardVideo"))
            {
                if (dataa["topRewardVideo"] != string.Empty && dataa["topRewardVideo"] != null)
                {

                    RewardVideoTop = dataa["topRewardVideo"];
                }
            }
            // The key's presence alone enables tester mode. Its value is not read.
            if (dataa.ContainsKey("istester"))
            {
                isTester = true;
            }
            if (FinalData.ContainsKey("socialcoins"))
            {
                if (FinalData["socialcoins"]== "yes")
                {
                Debug.Log("Show social coins..");
                NewUI.needSocial = true;    
                }
                
            }
            // This value is itself a JSON object in string form. Only its "4popuptext" entry is
            // read, into NewUI.popups4Heading.
            if(dataa.ContainsKey("extrakeys"))
            {
                if (dataa["extrakeys"] != string.Empty && dataa["extrakeys"] != null)
                {
                    string extrakeys = dataa["extrakeys"];
                    Dictionary<string, string> extrakeysDic = PlayFab.SimpleJson.DeserializeObject<Dictionary<string, string>>(extrakeys, PlayFabUtil.ApiSerializerStrategy);
                    if (extrakeysDic != null)
                    {
                     
                        Debug.Log("got extra keys..");
                        if (extrakeysDic.ContainsKey("4popuptext"))
                        {
                            if (extrakeysDic["4popuptext"] != null)
                            {
                                NewUI.popups4Heading = extrakeysDic["4popuptext"];
                                Debug.Log("got Extras.popups4Heading........." + NewUI.popups4Heading);
                            }
                        }
                    }

                }
            }
            // Requests SKU details and owned purchases. The success callback caches prices and
            // restores owned items.
            queryInventory();
            if (isTester)
            {
                PlayFab.ClientModels.UpdateUserTitleDisplayNameRequest reqqq = new UpdateUserTitleDisplayNameRequest();
                // Letters and digits are kept and everything else is stripped. For example, a
                // model "Pixel 7" and name "My Phone" give "Pixel7MyPhone".
                reqqq.DisplayName = System.Text.RegularExpressions.Regex.Replace(SystemInfo.deviceModel + SystemInfo.deviceName, "[^0-9a-zA-Z]+", string.Empty);
                PlayFabClientAPI.UpdateUserTitleDisplayName(reqqq, (result) =>
                {
                    Debug.Log("done display name=" + reqqq.DisplayName);
                },
                 (Errorr) =>
                 {
                     Debug.LogError("Displayname not set=" + reqqq.DisplayName);
                 });
            }
    }




    
    /// <summary>
    /// Looks up the key "web" + idd, so 2 reads "web2". Nothing happens before the cloud config has
    /// arrived.
    /// </summary>
    public void showWebViewAt(int idd)
    {
        if (FinalData != null)
        {
            BribeviaMoreGames.mee.showWebview(FinalData["web" + idd]);
        }
    }
    /// <summary>
    /// Entry point for level-complete (lc), level-fail (lf) and other pages. Only lc and lf try an
    /// ad, and only when the time gate allows and no-ads has not been bought. Each fallback
    /// re-enters the whole method with inLoop set, so adCounter, showPopUpAd, the
    /// rate/share/discount checks and SendEventToApsFlyer run again for that call.
    /// </summary>
    public void showRotationAds(int levelNumber, AdsPageType _currentPageType,bool inLoop = false)
    {
        
        if (inLoop)
            currentLoop++;
        else
            currentLoop = 0;
        // For example, with totalAds "12", the chain ends on the second failed fallback
        // (currentLoop 2), so each network is tried at most once per level end.
        if (currentLoop >= totalAds.Length)
        {
            if (isTester)
            {
                jarToast("No ads, All Ads are not ready...!");
            }
            return;
        }
        currentPageType = _currentPageType;
        currentLevel = levelNumber;
        if (_currentPageType == AdsPageType.lc || _currentPageType == AdsPageType.lf)//it is a level complete or level fail then show ads also
        {
            adCounter++;
            showPopUpAd();
            // The gate opens when enough time has passed since the last ad, or when an AdMob
            // interstitial is already loaded. Example: AdtoAdDealy 90 and the last ad at 100 s
            // means Time.time must exceed 190 s.
            if (Time.time > adshowenAt + AdtoAdDealy || (interstitial != null && interstitial.IsLoaded()))
            {
                if (PlayerPrefs.GetString(NoAdsDone) != "true")
                {
                    if (!needAdRotation)//if this true than cloudseting says Ads are not in Rotation,we need to show one by one..!
                    {
                        // Without rotation, the index follows the fallback depth: the first try is
                        // totalAds[0], and each failure re-enters one digit further. With "1234"
                        // and no AdMob ad loaded, Unity Ads is tried next.
                        nextRotAdIs = currentLoop;
                        Debug.Log("dbg no Rotation Ads" + nextRotAdIs + " " + totalAds[nextRotAdIs]);
                        if (nextRotAdIs >= totalAds.Length) {nextRotAdIs = 0;}
                        Debug.Log("dbg in Rotation Mode=" + nextRotAdIs);
                        if (totalAds[nextRotAdIs] == '1')
                        {
                            showAdMobAd();
                        }
                        else if (totalAds[nextRotAdIs] == '2')
                        {
                            unityLvLcAd();
                        }
                        else if (totalAds[nextRotAdIs] == '3')
                        {
                            vungleLvLcad();
                        }
                        else if (totalAds[nextRotAdIs] == '4')
                        {
                            internalAd();
                            // After the cached image is shown, a fresh internal ad is requested
                            // for the next time.
                            mee.loadInternalAd();
                        }    
                    }
                    else//in rotation mode
                    {
                        // Rotation mode keeps nextRotAdIs between level ends, so successive
                        // screens start with different networks. The AdMob branch does not
                        // increment here because showAdMobAd advances the index itself. The other
                        // branches advance it before showing, so a fallback looks at the next
                        // digit.
                        if (nextRotAdIs >= totalAds.Length) { nextRotAdIs = 0; }
                        Debug.Log("dbg in Rotation Mode=" + nextRotAdIs);
                        if (totalAds[nextRotAdIs] == '1')
                        {
                            showAdMobAd();
                        }
                        else if (totalAds[nextRotAdIs] == '2')
                        {

                            nextRotAdIs++;
                            unityLvLcAd();
                        }
                        else if (totalAds[nextRotAdIs] == '3')
                        {
                            nextRotAdIs++;
                            vungleLvLcad();
                        }
                        else if (totalAds[nextRotAdIs] == '4')
                        {
                            nextRotAdIs++;
                            internalAd();
                            mee.loadInternalAd();
                        }
                    }
                    NewUI.Instance.refresh4Popups();
                }
                else
                {
                    Debug.LogError("No Ads At this Moment bcoz=Time.time" + Time.time + " > " + (adshowenAt + AdtoAdDealy));
                    if (isTester)
                    {
                        jarToast("No Ads now=" + Time.time + " !> " + (adshowenAt + AdtoAdDealy) + " Noads=" + PlayerPrefs.GetString(NoAdsDone));
                    }
                }
            }
            else
            {
                Debug.LogError("No Ads At this Moment bcoz=Time.time" + Time.time + " > " + (adshowenAt + AdtoAdDealy));
                if (isTester)
                {
                    jarToast("No Ads now=" + Time.time + " !> " + (adshowenAt + AdtoAdDealy) +" Noads=" +PlayerPrefs.GetString(NoAdsDone));
                }
            }
        }
        // Time-based rating: with ratingTimeInSec 300, the first offer comes after 301 s and later
        // ones 300 s after the previous offer. A value of 0 disables it. Unlike the level-based
        // checks, it runs on any page type.
        if (!isLevelBased)//normal time based rate dialogue
        {
            if (ratingTimeInSec != 0 && Time.time > popUpTiming + (ratingTimeInSec))
            {
                if (PlayerPrefs.GetString("rated") != "true")
                {
                    RatePopup.Instance.Open(gameName, rateMessage);
                    print("dbg showing rating2");
                    popUpTiming = Time.time;
                }
                else
                {
                    print("dbg already rated..");
                    if (isTester)
                    {
                        jarToast("Already rated..!");
                    }
                }

            }           
        }
        else//cloud time based rate dialogue
        {
            // Rate, share and discount popups open only on level complete and only for the levels
            // listed in the cloud config.
            if (ratingTimeInLevels.Contains(levelNumber) && _currentPageType == AdsPageType.lc)//only at level complete
            {
                if (PlayerPrefs.GetString("rated") != "true")
                {
                    RatePopup.Instance.Open(gameName, rateMessage);
                    print("Opening rate popup.....");
                }
                else
                {
                     if (isTester)
                    {
                        jarToast("Already rated..!");
                    }
                }
            }
            if (isTester)
            {
                jarToast("You are Tester : rateshare level number="+ levelNumber);
            }
            if (shareInLevels.Contains(levelNumber) && _currentPageType == AdsPageType.lc)//only at level complete
            {
                SharePopup.Instance.Open(gameName, shareMessage);
            }
            if (discountInLevels.Contains(levelNumber) && _currentPageType == AdsPageType.lc)//only at level complete
            {
                DiscountPopup.Instance.Open(gameName, discountMessage);
            }
        }
        // For testers the stored level moves one past levelNumber, and that is the value the
        // analytics hit below sends.
        if (isTester)
        {
            currentLevel++;
        }

        SendEventToApsFlyer(currentPageType);
    }
    /// <summary>
    /// Shows the non-rewarded "normal" Unity placement. If it is not ready, the rotation moves on
    /// to the next network.
    /// </summary>
    void unityLvLcAd()
    {
        if (!ShowUnityRewardedAd("normal"))
        {
            if (isTester)
            {
                jarToast("skipped Unity Video ad=" + currentLevel);
            }
            showRotationAds(currentLevel, currentPageType, true);
        }
    }
    /// <summary>
    /// Plays a non-incentivised Vungle ad, with the reward flag cleared so its finish event grants
    /// nothing. The show time resets the interstitial gate.
    /// </summary>
    void vungleLvLcad()
    {
        if (Vungle.isAdvertAvailable())
        {
            Dictionary<string, object> options = new Dictionary<string, object>();
            options["incentivized"] = false;
            isVunglerewardednow = false;
            Vungle.playAdWithOptions(options);
            adshowenAt = Time.time;
        }
        else
        {
            Debug.LogError("Vungle Also Not availble..");
            showRotationAds(currentLevel, currentPageType, true);
        }
    }
    /// <summary>
    /// Shows the image cached by LoadImage as a menu ad popup. If none is cached, the rotation
    /// falls through.
    /// </summary>
    void internalAd()
    {
        if (currentImageforInternalAd != null)
        {
            MenuAdPopup.Instance.ShowMenuAd(currentImageforInternalAd);
            Debug.LogError("Internal ads shwoing......");
            adshowenAt = Time.time;
        }
        else
        {
            if (isTester)
            {
                jarToast("skipped internalAd=" + currentLevel);
            }
            Debug.LogError("Internal ads Not availble..");
            showRotationAds(currentLevel, currentPageType, true);
        }
    }
    /// <summary>
    /// A shown interstitial cannot be shown again, so a new one is loaded later by nextRequest.
    /// With rotation on, the delay is multiplied by the number of networks: requestAt 75 with "12"
    /// waits 150 s. Without rotation it waits 75 s. Until then, IsLoaded stays false.
    /// </summary>
    void showAdMobAd()
    {
        if (interstitial != null && interstitial.IsLoaded())
        {
            
            interstitial.Show();
            adshowenAt = Time.time;
            print("dbg interstitial.Show in GameConfigs");
            if (needAdRotation)
            {
                nextRotAdIs++;
                Invoke("nextRequest",requestAt * totalAds.Length);
            }
            else
            {
                Invoke("nextRequest",requestAt);
            }
        }
        else
        {
            // The index also advances on failure so the rotation fallback tries the next digit.
            if (needAdRotation)
            {
                nextRotAdIs++;
            }
            showRotationAds(currentLevel, currentPageType, true);
            Debug.Log("dbg Admob not yet ready in GameConfigs");
        }
    }
    /// <summary>
    /// "yes" stores the rated flag permanently, which stops later rate popups. Any other answer
    /// changes nothing.
    /// </summary>
    public void OnRateClicked(string clicked)
	    {
	        if (string.Equals(clicked, "yes"))
	        {
                PlayerPrefs.SetString("rated", "true");
                if (NewUI.Instance)
                {
					NewUI.Instance.SetStatus(NewUI.rated, true);
                }
	            if(ratingCoins != 0)
	            {
	                jarToast("Coins " + ratingCoins + " added..!");
	            }
	        }
	        else
	        {
	        }
	    }
    /// <summary>
    /// "false" from the native webview marks both the exit page and the more-games page as closed.
    /// </summary>
    public void webviewcallback(string dataa)
    {
        if (dataa == "false")
        {
            BribeviaMoreGames.mee.IsExitShowing = false;
            BribeviaMoreGames.mee.IsMoreGamesShowing = false;
        }
    }
    /// <summary>
    /// "yes" grants 275 coins once per install, guarded by the IsPromocodeUsed pref. Any other
    /// value shows the invalid-code toast. The two fixed code checks below are separate, so they
    /// still apply their effect after that toast.
    /// </summary>
    public void onPromoCode(string dataa)
    {
        if (dataa == "yes")
        {

            if (string.IsNullOrEmpty(PlayerPrefs.GetString("IsPromocodeUsed", string.Empty)))
            {
                PlayerPrefs.SetString("IsPromocodeUsed", "Used");
                jarToast("Successfully Promo Code activated..!");
                // Coins live in the PlayerPrefs key GAMEKEY4COINS. The on-screen total is updated
                // only if a "totalcoins" object exists in the scene.
                int currentKeysCount = PlayerPrefs.GetInt("GAMEKEY4COINS");
                currentKeysCount += 275;
                PlayerPrefs.SetInt("GAMEKEY4COINS", currentKeysCount);
                if (GameObject.Find("totalcoins"))
                {
                    GameObject.Find("totalcoins").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("GAMEKEY4COINS").ToString();
                }
            }
            else
            {
                jarToast("Promo Code already used..!");
            }
        }
        else
        {
            jarToast("Promo Code Invalid..!");
        }
        if (dataa == "bribevia393")
        {
            PlayerPrefs.SetInt("UnlockedL", 550);
            jarToast("All Level Unlocked...Go to menu and come back..");
        }
        if (dataa == "timuzcoins393")
        {
            int currentKeysCount = PlayerPrefs.GetInt("GAMEKEY4COINS");
            currentKeysCount += 10000;
            PlayerPrefs.SetInt("GAMEKEY4COINS", currentKeysCount);
            if (GameObject.Find("totalcoins"))
            {
                GameObject.Find("totalcoins").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("GAMEKEY4COINS").ToString();
            }
        }

    }
    /// <summary>
    /// The received address is only logged. "no" means the user declined.
    /// </summary>
    public void OnEmail(string email)
    {
        if (email != "no")
        {
            
            print("dbg got email and sending =" +email);
        }
        else
        {
            print("dbg user email not giving..");       
        }
    }
    /// <summary>
    /// Runs from the Invoke in showAdMobAd. It loads a fresh interstitial only while the gameplay
    /// scene "Mainscene_New_Final" is active. Otherwise it sets canrequestAdInIngameNow so another
    /// script can trigger the load later.
    /// </summary>
    public void nextRequest()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Mainscene_New_Final")
        {
            interstitial = new InterstitialAd(adMobID);
            interstitial.LoadAd(requestForAdmob);
            if(isTester){jarToast("dbg requesteddd admob..."); }
            canrequestAdInIngameNow = false;

        }
        else
        {
            canrequestAdInIngameNow = true;
        }


    }
   
    
    /// <summary>
    /// Menu entry point: it shows the plus buttons, requests an internal ad, and then loads the
    /// rewarded and video networks.
    /// </summary>
    public void loadAdmobForMenu()
    {
        PlusButtonsAPIExample.mee.ShoweButtons();
        mee.loadInternalAd();
        loadBigAdsNow();
    }
    /// <summary>
    /// Loads the first in-game interstitial only when AdMob ('1') is part of totalAds and no-ads
    /// has not been bought. After that, nextRequest handles reloading.
    /// </summary>
    public void loadAdmobForIngame()
    {
        if (totalAds.Contains("1"))
        {
            if (firstTimeAdmob)
            {
                if (PlayerPrefs.GetString(NoAdsDone) != "true")
                {
                    interstitial = new InterstitialAd(adMobID);
                    print("---requested admob...");
                    interstitial.LoadAd(requestForAdmob);
                    if (isTester) { jarToast("dbg frist ad requesteddd admob..."); }
                    firstTimeAdmob = false;           
                }            
            }
        }
        else
        {
            if (isTester)
            {
                jarToast("admob intertitial not required");
            }
            Debug.LogError("admob intertitial not required");
        }
    }
    public void ShowGPlus()
    {
        PlusButtonsAPIExample.mee.ShoweButtons();
    }

    /// <summary>
    /// Starts a coroutine that reports a click by GET with packageID, the target and the type as
    /// query parameters. The result is only logged.
    /// </summary>
    public void clickstorePHP(string to,string typee)
    {
        StartCoroutine(clickstore(to,typee));
    }
    IEnumerator clickstore(string to, string typee)
    {
        WWW www = new WWW("http://stats.example/gamedownload/click.php?click_from=" + packageID + "&click_to=" + to + "&click_type=" + typee);
        yield return www;
        if (www.error == null)
        {
            print("dbg stored click to server.." + to + " " + typee);
        }
        else
        {
            print("Error at click to server.." + www.error);
        }
    }
    /// <summary>
    /// Reports the install with packageID. It is called once per install from loadBigAdsNow.
    /// </summary>
    IEnumerator installstore()
    {
        WWW www = new WWW("http://stats.example/gamedownload/installcount.php?gamesid=" + packageID);
        yield return www;
        if (www.error == null)
        {
            print("dbg stored install to server..");
        }
        else
        {
            print("Error at install to server.." + www.error);
        }


    }
 

    /// <summary>
    /// Hands the subject, the body and the Inspector supportEmail to the Java sendGmail method.
    /// </summary>
    public void sendGmailFeebBack(string subject, string text)
	    {
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic ("sendGmail",
		    new object[] {
			subject,
			text,
                    supportEmail
                });
    }
    /// <summary>
    /// An empty msg (the default) shares uponsharelink, which the cloud key uponlink can replace.
    /// The same rule holds for the Twitter, Messenger and Facebook variants below.
    /// </summary>
    public void shareWhatsapp(string msg="")
    {
        if(msg!=string.Empty )
        {
            jarclass("shareWhatsapp", msg);
        }
        else
        {
            jarclass("shareWhatsapp", uponsharelink);
        }
    }

    public void shareTwitter(string msg = "")
    {
        if (msg != string.Empty)
        {
            jarclass("shareTwitter", msg);
        }
        else
        {
            jarclass("shareTwitter", uponsharelink);
        }
    }
    public void shareFBMessenger(string msg="")
    {
        if (msg != string.Empty)
            jarclass("shareFBMessenger", msg);
        else
        jarclass("shareFBMessenger", uponsharelink);
    }

	public void shareFB(string msg = "")
	{
        if (msg != string.Empty)
            jarclass("shareFB", msg);
        else
            jarclass("shareFB", uponsharelink);
    }
    /// <summary>
    /// The message is sent as text, and uponsharelink is always passed as the URL, with no subject
    /// or image.
    /// </summary>
    public void IOSShare(string msg = "")
    {
        CallSocialShareAdvanced(msg, string.Empty, uponsharelink, string.Empty);
    }
    /// <summary>
    /// Packs the four values into the struct and passes it by reference to the native iOS share
    /// call.
    /// </summary>
    public static void CallSocialShareAdvanced(string defaultTxt, string subject, string url, string img)
{
    SocialSharingStruct conf = new SocialSharingStruct();
    conf.text = defaultTxt;
    conf.url = url;
    conf.image = img;
    conf.subject = subject;
   
    showSocialSharing(ref conf);
}

	
	
    
	/// <summary>
	/// Calls the same Java shareFB method with a second argument, the subject.
	/// </summary>
	public static void shareFBWithSubject(string msgg, string subject)
	    {
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic ("shareFB",
		    new object[] {
			msgg,
			subject
                    });
        Debug.Log("shareFBWithSubject= LogMsg=" + msgg+subject);
    }
    /// <summary>
    /// Shows an Android toast and also logs it as an error, so the toasts appear in filtered error
    /// logs.
    /// </summary>
    public static void jarToast(string msgg)
    {
        jarclass("showUnityMsg", msgg);
        Debug.LogError(msgg);
    }
    
    /// <summary>
    /// A new AndroidJavaClass is created on each call, and exactly one string argument is passed to
    /// the named static method.
    /// </summary>
    public static void jarclass(string method , string msgg)
    {
        new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic(method,
            new object[] {
            msgg
                    });
        Debug.Log("JarClass Method=" + method + " LogMsg=" + msgg);
    }
    public void usePromoCode(string message, string codee)
    {
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic ("showPromoCode",
		    new object[] {
			message,
			codee
                    });
    }
    /// <summary>
    /// The Java side returns a string, and only the exact value "true" counts as installed.
    /// </summary>
    public static bool isGameInstalled(string gamePackageID)
    {
        string insStatus = new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic<string>("isInstalled",
           new object[] {
            gamePackageID
                    });
        if (insStatus == "true")
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// An empty idd calls SHOWPOPUP with four arguments. Otherwise idd is added as a fifth, so the
    /// Java side needs both overloads.
    /// </summary>
    public void showCustomPopup(string message, string yesbuttonname, string caclebutonname, string titlee = "", string idd = "")
    {
        Debug.Log("showCustomPopup "+idd);
        if (idd == string.Empty)
        {
            new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("SHOWPOPUP",
                new object[] {
             message,
             yesbuttonname,
             caclebutonname,
             titlee
                    });
        }
        else
        {
            new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("SHOWPOPUP",
                new object[] {
             message,
             yesbuttonname,
             caclebutonname,
             titlee,
             idd
                    });
        }
    }
    /// <summary>
    /// A reward is given only for a completed view of an ad started by justVungleRewarded.
    /// Non-incentivised rotation ads have the flag cleared.
    /// </summary>
    void onAdFinishedEvent(AdFinishedEventArgs arg)
    {
        Debug.Log(string.Format("onVungle AdFinishedEvent. watched: {0}, length: {1}, isCompletedView: {2}",
            arg.TimeWatched, arg.TotalDuration, arg.IsCompletedView));
        if (arg.IsCompletedView)
        {
            if (isVunglerewardednow)
            {
                isVunglerewardednow = false;
                anyvideoReward();
                trackVideoAdsAppsFlyer("Vungle", currentRewardDetrails);
                if (isTester)
                {
                    jarToast("Watched Vungle Video add Reward here...");
                }
            }
        }
    }

    /// <summary>
    /// Tells the cloud script setSeenGames that the menu ad with this id was shown. The reply is
    /// only logged.
    /// </summary>
    public void setSeen(string idd)
    {
        var request = new ExecuteCloudScriptRequest
        {
            FunctionName = "setSeenGames",
            FunctionParameter = new { idd = idd },
            GeneratePlayStreamEvent = false,
        };
        PlayFabClientAPI.ExecuteCloudScript(request, result =>
        {
            Debug.Log(PlayFab.SimpleJson.SerializeObject(result));
            var data = (JsonObject)result.FunctionResult;
            if (data != null)
            {
                object ItemObj;
                data.TryGetValue("done", out ItemObj);
                Debug.Log("Seendone=" + ItemObj);

            }
            else
            {
                jarToast("Cloud Games Error..!");
            }
            
        },
        error =>
        {
            Debug.Log("NetWork error");
        }
        );
    }
    /// <summary>
    /// Sends the feedback to the cloud script feedbackcloud. The thank-you toast appears only when
    /// the function returns data.
    /// </summary>
    public void sendFeebBackCloud(string subject, string message)
    {
        var request = new ExecuteCloudScriptRequest
        {
            FunctionName = "feedbackcloud",
            FunctionParameter = new { message = message ,subject= subject},
            GeneratePlayStreamEvent = false,
        };
        PlayFabClientAPI.ExecuteCloudScript(request, result =>
        {
            Debug.Log(PlayFab.SimpleJson.SerializeObject(result));
            var data = (JsonObject)result.FunctionResult;
            if (data != null)
            {
                object ItemObj;
                data.TryGetValue("done", out ItemObj);
                Debug.Log("Seendone=" + ItemObj);
                jarToast("Thank You For Feedback..!");
            }
            else
            {
                jarToast("Cloud FeedBack Error..!");
            }

        },
        error =>
        {
            Debug.Log("NetWork error");
        }
        );
    }

    /// <summary>
    /// Calls the cloud script setCounter with a fixed parameter. The result is only logged.
    /// </summary>
    public void setCounterExit()
    {
        var request = new ExecuteCloudScriptRequest
        {
            FunctionName = "setCounter",
            FunctionParameter = new { name = "true" },
            GeneratePlayStreamEvent = false,
        };
        PlayFabClientAPI.ExecuteCloudScript(request, result =>
        {
            Debug.Log(PlayFab.SimpleJson.SerializeObject(result));
            var data = (JsonObject)result.FunctionResult;
            if (data != null)
            {
                object ItemObj;
                data.TryGetValue("done", out ItemObj);
                Debug.Log("setCounter=" + ItemObj);

            }
            else
            {
                jarToast("setCounter Cloud Games Error..!");
            }
        },
        error =>
        {
            Debug.Log("NetWork error");
        }
        );
    }


    /// <summary>
    /// "rewarded" marks the view as rewardable, and any other placement clears the flag. It returns
    /// false without showing when the placement is not ready, so callers can fall back. Only
    /// non-rewarded placements update adshowenAt, so a rewarded video does not delay the next
    /// interstitial.
    /// </summary>
    public bool ShowUnityRewardedAd(string locationkey = "rewarded")
    {
        if(locationkey=="rewarded")
        {
            isUnityrewardednow = true;
        }
        else
        {
            isUnityrewardednow = false;
        }
        if (UnityEngine.Advertisements.Advertisement.IsReady(locationkey))
        {
            ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
            options.resultCallback = HandleShowResultOfUnityAd;

            UnityEngine.Advertisements.Advertisement.Show(locationkey, options);
            if(locationkey != "rewarded" && locationkey != "rewardedVideo")
            {
                adshowenAt = Time.time;
            }
            
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns true only if a loaded AdMob rewarded video was shown. The reward arrives later
    /// through HandleRewardBasedVideoRewarded.
    /// </summary>
    public bool ShowGoogleRewardedAd()//when user click on video,call this
    {
        
        if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
            if (isTester)
            {
                jarToast("Reward Video From Google");
            }
            return true;
            
            
        }
        return false;
    }

    /// <summary>
    /// The reward type must be stored before any network shows, because every completion callback
    /// reads currentRewardDetrails.
    /// </summary>
    public void showAnyRewardedVideo(GTARewardType rewardDetails)
    {
        currentRewardDetrails = rewardDetails;
        if (RewardVideoTop == "1")
        {
            AdmobVideoOnTop();
        }
        else
        {

            UnityVideoOnTop();
        }
    }
    /// <summary>
    /// Order: AdMob, then Unity, then Vungle. Each step runs only if the previous network reported
    /// not ready.
    /// </summary>
    private void AdmobVideoOnTop()
    {
        if(!ShowGoogleRewardedAd())
        {
            if (isTester)
            {
                jarToast("1Google Ad is not ready Show Unity now..");
            }
            if (!ShowUnityRewardedAd("rewarded"))
            {
                if (isTester)
                {
                    jarToast("2Unity Ad is not ready Show Vungle now..");
                }
                justVungleRewarded();
            }
        }
    }
    /// <summary>
    /// Same chain as AdmobVideoOnTop with the first two networks swapped.
    /// </summary>
    private void UnityVideoOnTop()
    {
        if(!ShowUnityRewardedAd("rewarded"))
        {
            if (isTester)
            {
                jarToast("1Unity Ad is not ready Show Unity now..");
            }
            if (!ShowGoogleRewardedAd())
            {
                if (isTester)
                {
                    jarToast("2Google Ad is not ready Show Vungle now..");
                }
                justVungleRewarded();
            }
        }
    }
    /// <summary>
    /// Last fallback: it plays an incentivised Vungle ad. If Vungle is not ready either, the
    /// request only logs an error and the player gets nothing.
    /// </summary>
    private void justVungleRewarded()
    {
        if (Vungle.isAdvertAvailable())
        {
            Dictionary<string, object> options = new Dictionary<string, object>();
            options["incentivized"] = true;
            options["placement"] = "rewarded";
            isVunglerewardednow = true;
                  Vungle.playAdWithOptions(options);
        }
        else
        {
            Debug.LogError("Vungle Also Not availble..");
        }
    }



    /// <summary>
    /// A reward is granted only for Finished when the rewarded flag is set. Skipped and failed
    /// shows grant nothing.
    /// </summary>
    void HandleShowResultOfUnityAd(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("UnityAd successfully shown.");
                if (isUnityrewardednow)
                {
                    isUnityrewardednow = false;
                    anyvideoReward();
                    trackVideoAdsAppsFlyer("Unity", currentRewardDetrails);
                }
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break; 
        }
    }

    /// <summary>
    /// Argument order here is saveImageToGallery before format, and the Java StartShareIntentMedia
    /// signature has to take them in that order.
    /// </summary>
    private static void StartShareIntent(string caption, string message, string subject, string media, string filters, int format, bool saveImageToGallery = false)
    {
        new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("StartShareIntentMedia",
        new object[]
            {
                    caption,
                    message,
                    subject,
                    media,
                    filters,
                                saveImageToGallery,
                                format
                    });
    }
	
	private static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern = "")
	{
		StartShareIntentWithSubject (caption, message, string.Empty, texture, packageNamePattern); 
	}

	/// <summary>
	/// Encodes the texture to PNG and sends it as a Base64 string with format code PNG. The
	/// encoding happens synchronously, before the Java call.
	/// </summary>
	private static void StartShareIntentWithSubject(string caption, string message, string subject , Texture2D texture, string packageNamePattern = "")
	{
		var bytes = texture.EncodeToPNG();
		string encodedMedia = Convert.ToBase64String(bytes);
		StartShareIntent(caption, message, subject, encodedMedia, packageNamePattern, PNG, false);
    }
    /// <summary>
    /// Format codes passed to the Java share method.
    /// </summary>
    static int JPG = 0, PNG = 1;
    /// <summary>
    /// Waiting for the end of the frame lets ReadPixels capture the fully rendered screen. The
    /// texture is destroyed after the share call because its bytes are already encoded.
    /// </summary>
    IEnumerator PostScreenshot()
    {
        yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		var tex = new Texture2D(width, height , TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		StartShareIntent("Hello Share Intent", "This is my text to share", tex);
		Destroy(tex);
	}
	
	public void ShareScreehshotFullScreen()
	{
		StartCoroutine(PostScreenshot());
	}
	/// <summary>
	/// Destroys the texture it receives, so callers must not use tex afterwards.
	/// </summary>
	public void PostScreenshotAlreadyImg(Texture2D tex)
	{
		StartShareIntent("Hello Share Intent", "This is my text to share", tex);
		Destroy(tex);
	}

    void queryInventory()
    {
        GoogleIAB.queryInventory(skus);
    }
    /// <summary>
    /// indx follows the skus order described on that field, and an index past the end throws.
    /// </summary>
    public void PurchaseItem(int indx)
    {
        GoogleIAB.purchaseProduct(skus[indx]);
    }
    /// <summary>
    /// Caches each price string in PlayerPrefs under its product ID, then replays every owned
    /// purchase through purchaseSucceededEvent to restore entitlements. The restore toast appears
    /// once per install, guarded by the "toastedd" key.
    /// </summary>
    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);

        // cache all the skus
        foreach (var sku in skus)
        {
            PlayerPrefs.SetString(sku.productId, sku.price);
        }

        // we check all purchases at startup and restore any consumables that do not have a backend to verify the receipt
        foreach (var purchase in purchases)
        { 
            
            purchaseSucceededEvent(purchase);
        }
        if (purchases.Count > 0)
        {
            if (!PlayerPrefs.HasKey("toastedd"))
            {
                PlayerPrefs.SetInt("toastedd", 1);
                jarToast("Purchases restored..!");
            }
        }
        
    }


    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }
    /// <summary>
    /// Matches the product ID against skus[0] to skus[4] in order, then against discountID. Each
    /// match writes unlock strings to PlayerPrefs and refreshes whichever pages exist. Restores
    /// call this again for owned items, so every branch only sets flags and never adds coins.
    /// </summary>
    public void purchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("purchaseSucceededEvent: " + purchase);
        if (purchase.productId == skus[0])
        {
            Debug.Log("Removed Ads.done.");
            PlayerPrefs.SetString(NoAdsDone, "true");
        }
        else if (purchase.productId == skus[1])
        {
            Debug.Log("Unlock Pro.done.");
            // set the reward strings for all the weapon unlock items
            PlayerPrefs.SetString(StoreManager.Totalweaponsunlocked, "1111111111");

            if (UpgradePage.mee)
            {
                UpgradePage.mee.ShowUpgradePage();
                UpgradePage.mee.CloseUnlockPopup();
            }
        }
        else if (purchase.productId == skus[2])
        {
            Debug.Log("Unlock Pro.done.");

            PlayerPrefs.SetString(StoreManager.Levelsunlocknew, "11111111111111111111");

            if (levelSelection.mee)
            {
                levelSelection.mee.ShowLevelSelection();
            }

        }
        else if (purchase.productId == skus[3])
        {
            Debug.Log("Unlock Pro.done.");

            // set the reward strings for all the weapon unlock items
            PlayerPrefs.SetString(StoreManager.Totalweaponsunlocked, "1111111111");

            if (UpgradePage.mee)
            {
                UpgradePage.mee.ShowUpgradePage();
                UpgradePage.mee.CloseUnlockPopup();
            }

            PlayerPrefs.SetString(StoreManager.Levelsunlocknew, "11111111111111111111");

            if (levelSelection.mee)
            {
                levelSelection.mee.ShowLevelSelection();
            }

        }
        else if (purchase.productId == skus[4])
        {
            PlayerPrefs.SetString(StoreManager.freeResumesPurchased, "true");
            if (LevelFail.Instance)
            {
                LevelFail.Instance.Resumeplayernow();
            }
        }
        else if (purchase.productId == discountID)
        {
            PlayerPrefs.SetString(NoAdsDone, "true");

            PlayerPrefs.SetString(StoreManager.Totalweaponsunlocked, "1111111111");
            if (UpgradePage.mee)
            {
                UpgradePage.mee.ShowUpgradePage();
                UpgradePage.mee.CloseUnlockPopup();
            }
            PlayerPrefs.SetString(StoreManager.Levelsunlocknew, "11111111111111111111");
            if (levelSelection.mee)
            {
                levelSelection.mee.ShowLevelSelection();
            }
            Debug.Log("Unlock Pro.done............Discount Rewards hear");
        }
    }

    /// <summary>
    /// Runs when AdMob reports a reward, and grants whatever showAnyRewardedVideo stored.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)//admob reward ad
    {

        anyvideoReward();
        trackVideoAdsAppsFlyer("Google", currentRewardDetrails);
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {

        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");

    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    /// <summary>
    /// A rewarded video can be shown only once, so a new one is requested as soon as it closes.
    /// </summary>
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");

        rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), Reward_Video_Id);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }






    /// <summary>
    /// Records the ad id for setSeen. An image URL longer than 2 characters is downloaded.
    /// Otherwise, when still on the first scene, the game moves on to Premenu.
    /// </summary>
    void loadImageForMenuAd(string imageToLoad, string idOfGame)
    {
        currentAdId = idOfGame;
        if (imageToLoad != null && imageToLoad.Length > 2)
        {
            StartCoroutine(LoadImage(imageToLoad));
        }
        else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Premenu");
        }
     }

    /// <summary>
    /// On success it cancels the 15-second timeout. On the first scene it shows the image as the
    /// menu ad and reports it seen; elsewhere it caches it for internalAd. On a failure outside the
    /// first scene, the previously cached image is kept.
    /// </summary>
    IEnumerator LoadImage(string imgg)
    {
        isShowingMenuAd = true;
        www2 = new WWW(imgg);
        yield return www2;
        if (string.IsNullOrEmpty(www2.error))
        {
            CancelInvoke("goforcefullyToMenu");
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0)
            {
                MenuAdPopup.Instance.ShowMenuAd(www2.texture);
                mee.setSeen(currentAdId);
            }
            else
            {
                currentImageforInternalAd = www2.texture;
            }
        }
        else
        {
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0)
            {
                if (isTester)
                {
                    jarToast("mimg:" + www2.error);
                }
                UnityEngine.SceneManagement.SceneManager.LoadScene("Premenu");
                print("dbg pic png NOT loaded IO=" + imgg + " Error=" + www2.error);
            }
        }
    }
    /// <summary>
    /// Uses a local download, separate from the www2 field. A failed download leaves popupAdImg
    /// unchanged.
    /// </summary>
    IEnumerator LoadImageForPopup(string imgg)
    {
        WWW www2 = new WWW(imgg);
        yield return www2;
        if (www2.error == null)
        {
            popupAdImg = www2.texture;
        }
    }

    /// <summary>
    /// Grants the reward stored in currentRewardDetrails. Coin rewards go through
    /// StoreManager.AddCoins and refresh the coin labels. coins1000 also offers another video.
    /// Unlock rewards ask the open page to recheck its video unlock buttons, and Resetplayer
    /// resumes the failed level.
    /// </summary>
    public void anyvideoReward()
    {
        print("---------------vvvvvvvvvvvvvvvvv");
        if (currentRewardDetrails == GTARewardType.coins1000)
        {
            StoreManager.AddCoins(1000);
            updateAllTexts();
            watchVideoAgain.Instance.Open();
            jarToast("1000 Coins added....");
        }
        if (currentRewardDetrails == GTARewardType.coins1000_once)
        {
            StoreManager.AddCoins(1000);
            updateAllTexts();
            jarToast("1000 Coins added....");
        }
        if (currentRewardDetrails == GTARewardType.coins3000)
        {
            StoreManager.AddCoins(3000);
            updateAllTexts();
            jarToast("3000 Coins added....");
        }
        else if (currentRewardDetrails == GTARewardType.unlockWeapon)
        {
            if (UpgradePage.mee)
            {
                UpgradePage.mee.checkVideoUnlockButtons();
            }
        }
        else if (currentRewardDetrails == GTARewardType.unlockmissions)
        {
            if (levelSelection.mee)
            {
                levelSelection.mee.checkVideoUnlockButtons();
            }
        }
        else if (currentRewardDetrails == GTARewardType.Resetplayer)//Free 
        {
            print("player Reset hear.....................");
            if (LevelFail.Instance)
            {
                LevelFail.Instance.Resumeplayernow();
            }
        }
    }

    /// <summary>
    /// Refreshes the coin display on each of these pages that is currently open.
    /// </summary>
    public void updateAllTexts()
    {
        if (UpgradePage.mee)
        {
            UpgradePage.mee.Checkcash();
        }
        if (LevelFail.Instance)
        {
            LevelFail.Instance.Showcoins();
        }
        if (LevelComplete.Instance)
        {
            LevelComplete.Instance.Showcoins();
        }
        if (levelSelection.mee)
        {
            levelSelection.mee.Showcash();
        }
    }

    //internal ads..
    public void loadInternalAd()
    {
        // Same orientation code as GetPubData, but packageID is sent as "false" along with the
        // current adCounter. An internalad descriptor in the reply goes through
        // loadImageForMenuAd, which caches the image when not on the first scene.
        string orientationtype = "1";
        if (isLandScapeGame)
        {
            orientationtype = "2";
        }
        var request = new ExecuteCloudScriptRequest
        {
            FunctionName = "getInternalAds",
            FunctionParameter = new { orientationtype, packageID = "false", adCounter },
            GeneratePlayStreamEvent = true,
        };
        Debug.Log("calling getInternalAds");
        PlayFabClientAPI.ExecuteCloudScript(request, result =>
        {
            Debug.Log(PlayFab.SimpleJson.SerializeObject(result));
            var data = (JsonObject)result.FunctionResult;
            if (data != null)
            {
                object ItemObj;
                data.TryGetValue("FinalObj", out ItemObj);
                Debug.Log("got menu AddInUnity=" + ItemObj.ToString());
                Dictionary<string, string> dataa = PlayFab.SimpleJson.DeserializeObject<Dictionary<string, string>>(ItemObj.ToString(), PlayFabUtil.ApiSerializerStrategy);
                if(dataa["internalad"] != "false")
                {
                    Debug.Log("dataa [internalad]=" + dataa["internalad"]);
                    string[] imgDetails = dataa["internalad"].Split(Seps, StringSplitOptions.RemoveEmptyEntries);
                    if (imgDetails.Length > 2)
                    {
                        menuAdClickLink = imgDetails[2];
                        Debug.Log("Cloud internalad ImgDetails=" + imgDetails[0] + "," + imgDetails[1]);
                        loadImageForMenuAd(imgDetails[1], imgDetails[0]);
                    }
                }
                // A nonzero adCounter in the reply resets the local counter, so counting restarts
                // from the next level end.
                if(dataa.ContainsKey("adCounter"))
                {
                    if(dataa["adCounter"] != "0" && dataa["adCounter"] != null)
                    {
                        Debug.Log("finalDataDictionary[adCounter]=" + dataa["adCounter"]);
                        if (isTester)
                        {
                            jarToast("internal ads reset at=" +adCounter);
                        }
                        adCounter = 0;
                    }
                }


            }
            else
            {
                jarToast("Cloud Games Error..!");
            }
        },
        error =>
        {
            Debug.Log("NetWork error");
            jarToast("Network Connection Error..!");
        }
        );
    }
    /// <summary>
    /// Opens the Play Store page for this app's packageID.
    /// </summary>
    public void rateNow()
    {
        Application.OpenURL("market://details?id=" + packageID);
    }

    public static void hidePlusButton()
    {
        PlusButtonsAPIExample.mee.HideButtons();
    }

    /// <summary>
    /// Sends an LC, LF or INL hit with currentLevel as its value. Other page types send nothing.
    /// </summary>
    public void SendEventToApsFlyer(AdsPageType action)
    {
        
        switch (action)
        {
            case AdsPageType.lc:
                string[] eventValueLC = { "won", "levelnumber" };//for apsflyer
                string[] eventAtributesLC = { "1", currentLevel.ToString() };
                Analytics.gua.sendEventHit("LC", currentLevel.ToString());
                break;
            case AdsPageType.lf:
                string[] eventValueLF = { "fail", "levelnumber" };//for apsflyer
                string[] eventAtributesLF = { "1", currentLevel.ToString() };
                Analytics.gua.sendEventHit("LF", currentLevel.ToString());
                break;
            case AdsPageType.ingame:
                string[] eventValueIN = { "reached" };//for apsflyer
                string[] eventAtributesIN = { action.ToString() };
                Analytics.gua.sendEventHit("INL", currentLevel.ToString());
                break;
        }
    }
    /// <summary>
    /// Builds a sprite over the whole popup texture with a bottom-left pivot and shows it on each
    /// level end. Without a texture, the image is hidden.
    /// </summary>
    public void showPopUpAd()
    {
        if (popupAdImg != null)
		{
			MoreGamesImage.sprite = Sprite.Create(popupAdImg,
			                                      new Rect(0, 0, popupAdImg.width, popupAdImg.height),
			                                      new Vector2(0, 0));
			MoreGamesImage.enabled = true;
			linkTopopup = popupAdClickLink;
		}
		else
		{
			MoreGamesImage.enabled = false;
		}
    }
	public void HideMoreGamesPopup()
	{
		MoreGamesImage.enabled = false;
	}
	
	/// <summary>
	/// Opens the link captured when the popup was last shown.
	/// </summary>
	public void PopupMoreGamesImageClick()
	{
		Debug.Log("Level Complete More Games Clicked");
		Application.OpenURL(linkTopopup);
	}

    /// <summary>
    /// Maps the reward type to an attribute label, so coins3000 gives {network, "coins1"}.
    /// Resetplayer leaves the attribute list empty.
    /// </summary>
    public void trackVideoAdsAppsFlyer(string videoo, GTARewardType typee)
    {
        string[] eventValueLC = { "Video", "type" };//for apsflyer
        string[] eventAtributesLC = { };
        if (typee == GTARewardType.coins1000)
        {

             eventAtributesLC = new string[] { videoo, "coins" };
        }
        if (typee == GTARewardType.coins1000_once)
        {

            eventAtributesLC = new string[] { videoo, "coinsOnce" };
        }
        if (typee == GTARewardType.coins3000)
        {

            eventAtributesLC = new string[] { videoo, "coins1" };
        }
        if (typee == GTARewardType.unlockmissions)
        {

            eventAtributesLC = new string[] { videoo, "missions" };
        }
        if (typee == GTARewardType.unlockWeapon)
        {

            eventAtributesLC = new string[] { videoo, "weapons" };
        }
    }

    /// <summary>
    /// Switches the shared fields to the iOS values. It has to run before Awake and Start read them
    /// for login and SDK setup.
    /// </summary>
    void SetValuesToDefault()
    {
        PlayFabTitleId = PlayFabTitleIdIOS;
        adMobID = adMobIDIOS;
        UnityadsID = UnityadsIDIOS;
        Reward_Video_Id = Reward_Video_IdIOS;
        vungleID = vungleIDIOS;
        publickey = publickeyIOS;
        skus = skusIOS;
    }
    /// <summary>
    /// timeInMSecs is the delay before the notification, in milliseconds.
    /// </summary>
    public void createLocalNotif(string message, string Titlee, long timeInMSecs)
    {
        new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("createLocalNotification",
           new object[] {
             message,Titlee,timeInMSecs
                    });
    }
    /// <summary>
    /// Reads a value from the Java side and credits the first run of digits in it as coins, so "600
    /// Free Coins" adds 600. Then it cancels all pending notifications and schedules three new
    /// random ones, at one, two and three days (86,400,000 ms per day).
    /// </summary>
    void btmLocalNotifications()
    {
        string lcValue = new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic<string>("getLocalNotifValues"
            , new object[] {});

        if (lcValue !=null && lcValue.Length > 1)
        {
            int rewardCoins = 0;
            int.TryParse(System.Text.RegularExpressions.Regex.Match(lcValue, @"\d+").Value, out rewardCoins);
            if (rewardCoins > 0)
            {
                Debug.Log("coins#######" + rewardCoins);
                StoreManager.AddCoins(rewardCoins);
                jarToast(rewardCoins + " Coins added..!");
            }
            
        }


        new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("CancleAllLocalNotifs");
        createLocalNotif(localNotifList[UnityEngine.Random.Range(0, localNotifList.Length)] + gameName, gameName, 1000 * 60 * 60 * 24); //1day
        createLocalNotif(localNotifList[UnityEngine.Random.Range(0, localNotifList.Length)] + gameName, gameName, 1000 * 60 * 60 * 24 * 2); //2day
        createLocalNotif(localNotifList[UnityEngine.Random.Range(0, localNotifList.Length)] + gameName, gameName, 1000 * 60 * 60 * 24 * 3); //3day
    }
}
