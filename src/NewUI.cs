/*
 * Drives a menu overlay of panels, social reward buttons, a banner and four remotely fed promotion
 * tiles. Awake sets the static Instance and hides everything, and a scene-load hook then shows the
 * overlay only in the scene named MenuPage. Social buttons open a page, store a PlayerPrefsX flag
 * and grant coins after one second, then refresh coin labels on whichever result or upgrade
 * screens exist. refresh4Popups calls a PlayFab cloud script, parses its key/value reply, stores
 * links and downloads images into static arrays that SetMgImages turns into sprites.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using PlayFab;
using PlayFab.ClientModels;
using Prime31;

public class NewUI : MonoBehaviour {
	public static NewUI Instance;
	public GameObject[] animatingRandom;

	public static bool needSocial = false;
	public Text[] allTxts;
	public static List<int> socialAmounts = new List<int>{0,0,0};
	/// <summary>
	/// Rewards indexed 0 subscribe, 1 like, 2 follow; SetBtnEnableStatus also reads entry i for
	/// each allTxts entry, so allTxts must not have more than three entries.
	/// </summary>
	public static List<int> socialAmountsLocal = new List<int>{1000,4000,2000};

	public Image[] mgImages;
	public Image bannerImage;
	/// <summary>
	/// Static, so downloaded textures and links outlive this object across scene loads; slots 0 to
	/// 3 match popupad1 to popupad4.
	/// </summary>
	public static Texture2D[] mgTextures = new Texture2D[4];
	public static Texture2D bannerTexture;
	public static string[] mgLinks =new string[4];
	public GameObject[] panels;
	public Text moregamesText;
	public Text moreGtaGames1;
	public Text moreGtaGames2;

	private Button[] allButtons;
	/// <summary>
	/// PlayerPrefsX keys; once one is true, SetBtnEnableStatus hides the matching footer button.
	/// </summary>
	public static string rated = "ratedNew";
	public static  string liked = "liked";
	public static  string unlocked = "unlocked";
	public static  string followed = "followed";
	public static  string subscribed = "subscribed";


	public static string popups4Heading = "Top GTA Games";

	//  internals
	Dictionary<string, string> finalDataDictionary;
	
	private static PlayFab.ErrorCallback hr;


	void Awake()
	{
		Instance = this;
		// Starts hidden; the scene-load handler decides later whether the overlay shows.
		HideNewAllUI();
	}

	void OnEnable()
	{
		SetBtnEnableStatus();
		// Paired with the removal in OnDisable so each enable leaves exactly one handler
		// registered.
		SceneManager.sceneLoaded += SceneChanged;
	}

	void OnDisable()
	{
		SetBtnEnableStatus();
		SceneManager.sceneLoaded -= SceneChanged;
	}

	public void ShowAllNewUI()
	{
		SetBtnEnableStatus();
		foreach(GameObject panel in panels)
		{
			panel.SetActive(true);
		}


		// Stops earlier tweens and resets the scale so repeated calls leave only one item pulsing.
		for (int i = 0; i < animatingRandom.Length; i++) {
						iTween.Stop(animatingRandom [i].gameObject);
						animatingRandom [i].gameObject.transform.localScale = new Vector3 (1, 1, 1);
				}

		// The integer overload excludes the upper bound, so four items give 0 to 3;
		// animatingRandom needs at least one entry.
		int k = Random.Range (0, animatingRandom.Length);
		print ("------------" + k);
		iTween.ScaleTo (animatingRandom [k].gameObject, iTween.Hash ("x", 1.1f, "y", 1.1f, "time", 0.3f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

		moreGtaGames1.text = popups4Heading;
		moreGtaGames2.text = popups4Heading;
	}

	public void ShowBanner()
	{
		bannerImage.gameObject.SetActive(true);
	}

	public void HideBanner()
	{
		bannerImage.gameObject.SetActive(false);
	}

	public void HideNewAllUI()
	{
		foreach(GameObject panel in panels)
		{
			panel.SetActive(false);
		}
		
		HideBanner();
	}

	public void ShowHeader()
	{
		foreach(GameObject panel in panels)
		{
			panel.SetActive(false);
		}
		// Panels are used by position: 0 header, 1 middle, 2 footer, so at least three are
		// required.
		panels[0].SetActive(true);
	}

	public void ShowKMiddle()
	{
		foreach(GameObject panel in panels)
		{
			panel.SetActive(false);
		}
		panels[1].SetActive(true);
	}

	public void ShowFooter()
	{
		foreach(GameObject panel in panels)
		{
			panel.SetActive(false);
		}
		panels[2].SetActive(true);
	}

	public void ShowGame(int i)
	{
		// The index comes from the tile's button and matches the slot load1after1popups filled.
		Debug.Log("mgLinks[i]=" + mgLinks[i]);
		Application.OpenURL(mgLinks[i]);
	}
	
	public void RateGame()
	{
		RatePopup.Instance.Open(GirlGameConfigs.mee.gameName, GirlGameConfigs.rateMessage);
	}

	public void Subscribe()
	{
		Application.OpenURL("https://www.youtube.com/user/examplestudio/feed");
		SetStatus(subscribed, true);
		// Grants 1000 coins one second later through BonusCash.
		StartCoroutine(BonusCash(socialAmountsLocal[0]));
	}
	public void LikeGame()
	{
		Application.OpenURL("https://www.facebook.com/examplestudio/");
		SetStatus(liked, true);
		StartCoroutine(BonusCash(socialAmountsLocal[1]));
	}
	public void Follow()
	{
		Application.OpenURL("https://twitter.com/examplestudio");
		SetStatus(followed, true);
		StartCoroutine(BonusCash(socialAmountsLocal[2]));
	}

	public void UnlockAll()
	{
		GoogleIAB.purchaseProduct(GirlGameConfigs.mee.skus[3]);
	}

	public void MoreGames()
	{
		BribeviaMoreGames.mee.ShowMoreGames();
		// The integer overload gives 1 to 4 for the displayed count.
		moregamesText.text = "" + Random.Range(1,5);
	}

	public void SetStatus(string str ,bool status)
	{
		// The flag is written first so the following refresh sees it and hides the button at once.
		PlayerPrefsX.SetBool(str, status);
		SetBtnEnableStatus();
	}

	/// <summary>
	/// Waits one scaled second; as a coroutine on this object, it stops and grants nothing if the
	/// object is deactivated first.
	/// </summary>
	IEnumerator BonusCash(int amount)
	{
		yield return new WaitForSeconds(1);
		StoreManager.AddCoins(amount);
		GirlGameConfigs.jarToast("Coins added Sucessfully..");
		updateAllTexts();
	}


	public void updateAllTexts()
	{
		// Each screen is checked because any of them may be absent in the current scene.
		if (UpgradePage.mee) {
			UpgradePage.mee.Checkcash();
				}
		if (LevelFail.Instance) {
			LevelFail.Instance.Showcoins();
				}
		if (LevelComplete.Instance) {
			LevelComplete.Instance.Showcoins();
				}
	}

	 void SetBtnEnableStatus()
	{

		for(int i=0; i < allTxts.Length ; i++)
		{
			// With needSocial true a label reads, for example, "Get 4000 Coins" for index 1 and
			// its parent shows; otherwise the parent is hidden.
			if (needSocial)
			{
				allTxts[i].text = "Get "+  socialAmountsLocal[i] + " Coins" ;
				allTxts[i].transform.parent.gameObject.SetActive(true);

			}
			else
			{
				allTxts[i].text = " For \nupdates" ; 
				allTxts[i].transform.parent.gameObject.SetActive(false);
			}

		}
		// Buttons are looked up by child name under the footer panel and are only hidden here,
		// never shown again.
		if (PlayerPrefsX.GetBool(rated) == true && panels[2].transform.FindChild("RateBtn").GetComponent<Button>() != null )
		{
			panels[2].transform.FindChild("RateBtn").GetComponent<Button>().gameObject.SetActive(false);
		}
		if (PlayerPrefsX.GetBool(subscribed) == true && panels[2].transform.FindChild("SubScribe").GetComponent<Button>() != null )
		{
			panels[2].transform.FindChild("SubScribe").GetComponent<Button>().gameObject.SetActive(false);
		}
		if (PlayerPrefsX.GetBool(liked) == true && panels[2].transform.FindChild("FBLike").GetComponent<Button>() != null )
		{
			panels[2].transform.FindChild("FBLike").GetComponent<Button>().gameObject.SetActive(false);
		}
		if (PlayerPrefsX.GetBool(followed) == true && panels[2].transform.FindChild("Follow").GetComponent<Button>() != null )
		{
			panels[2].transform.FindChild("Follow").GetComponent<Button>().gameObject.SetActive(false);
		}

	}

	void SetMgImages()
	{
		for (int i = 0; i < mgImages.Length; i++) {
			if(mgTextures[i] != null) {
				// Uses the whole texture with a bottom-left pivot; empty slots are skipped and
				// keep their current sprite.
				mgImages [i].sprite = Sprite.Create(mgTextures[i],new Rect(0,0,mgTextures[i].width,mgTextures[i].height),new Vector2(0,0));
			}
		}
	}

	public void SetBanner()
	{
		bannerImage.sprite = Sprite.Create(bannerTexture,new Rect(0,0,bannerTexture.width,bannerTexture.height),new Vector2(0,0));
	}


	/// <summary>
	/// Sends the local adCounter to the cloud script; a non-null JSON result has its "FinalObj"
	/// entry parsed into a string dictionary that the four slot loads read.
	/// </summary>
	public void refresh4Popups(){
		ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest(){
			FunctionName = "get4popupAds",FunctionParameter = new { adCounter = GirlGameConfigs.adCounter} ,GeneratePlayStreamEvent = true
		};
		Debug.Log("calling getInternalAds");

		PlayFabClientAPI.ExecuteCloudScript(request, (ExecuteCloudScriptResult result) => {
			Debug.Log(PlayFab.SimpleJson.SerializeObject(result));
			//  Those two lines extract the value stored at "FinalObj"
			PlayFab.Json.JsonObject jsonResult = (PlayFab.Json.JsonObject)result.FunctionResult;
			//  Means it returned fine
			if(jsonResult != null){

				object Popups4Objc;
				jsonResult.TryGetValue("FinalObj", out Popups4Objc);
				Debug.Log("got menu AddInUnity=" + Popups4Objc.ToString());
				//   This little line gets our dictionary object from json
				finalDataDictionary = PlayFab.SimpleJson.DeserializeObject<Dictionary<string, string>>(Popups4Objc.ToString(), PlayFab.Internal.PlayFabUtil.ApiSerializerStrategy);
				
				//   popup 1
				load1after1popups("popupad1" , 0);
				//   popup 2
				load1after1popups("popupad2" , 1);
				//   popup 3
				load1after1popups("popupad3" , 2);
				//   popup 4
				load1after1popups("popupad4" , 3);
				// A returned adCounter other than "0" resets the local counter to 0, with a toast
				// on tester builds.
				if ( (finalDataDictionary.ContainsKey("adCounter")) && ( finalDataDictionary["adCounter"] != "0"   )     &&       (finalDataDictionary["adCounter"] != null )  )
				{
					
					Debug.Log("finalDataDictionary[adCounter]=" + finalDataDictionary["adCounter"]);
					
					if (GirlGameConfigs.isTester) {
						GirlGameConfigs.jarToast ("internal 4popups reset at=" + GirlGameConfigs.adCounter);
					}
					GirlGameConfigs.adCounter = 0;
				}
			}
			else
			{
				// A null function result shows an error toast, while transport failures reach the
				// second callback instead.
				GirlGameConfigs.jarToast("4Popups Error..!");
				
			}
		}, (PlayFabError error2) => {
			Debug.Log("NetWork error");
			GirlGameConfigs.jarToast("Network Connection Error..!");
			
		}, null);
	}

	private void load1after1popups(string keyy , int idd)
	{
		// The value "false" leaves the slot unchanged.
		if (finalDataDictionary[keyy] != "false")
		{
			Debug.Log("Popup keyy=" + finalDataDictionary[keyy]);
			string[] splitArray = finalDataDictionary[keyy].Split(GirlGameConfigs.Seps, System.StringSplitOptions.RemoveEmptyEntries);
			
			
			// Needs at least three parts, such as [x, imageUrl, link]: the link goes to
			// mgLinks[idd] and the image is downloaded into the same slot.
			if(  splitArray.Length > 2)
			{
				Debug.Log("Cloud popupad ImgDetails=" + splitArray[0]  + "," + splitArray[1]);
				mgLinks[idd] = splitArray[2];
				StartCoroutine( LoadImageForPopup(splitArray[1], idd));
				
			}
		}
		
		
	}
	
	

	IEnumerator LoadImageForPopup(string imgg ,int indexx){
		
		WWW www = new WWW(imgg);
		
		yield return www;
		
		// A failed download leaves the slot's previous texture; success stores it and rebuilds
		// every tile.
		if (www.error == null) {
			
			
			mgTextures[indexx] = www.texture;
			SetMgImages();
		}
		
	}


	void SceneChanged(Scene myScene , LoadSceneMode mode)
	{
		// Checks the active scene's name rather than the scene passed in.
		if(SceneManager.GetActiveScene().name == "MenuPage")
		{
			ShowAllNewUI();
		}
		else
		{
			HideNewAllUI();
		}
	}

}
