using UnityEngine;

public class BribeviaMoreGames : MonoBehaviour
{
	public static string ExitPageURL = string.Empty;
	[HideInInspector]
	public bool IsMoreGamesShowing;
	[HideInInspector]
	public bool IsExitShowing;
	public static BribeviaMoreGames mee;
	
	void Awake()
	{
		mee = this;
	}
	void OnGUI()
	{
	}

	public void ShowMoreGames()
	{
		if (GirlGameConfigs.MoreGamesHtmlLink.Length > 3) {
			mee.showWebview(GirlGameConfigs.MoreGamesHtmlLink);
			return;
		}
		string strUrl1 = "market://search?q=pub:{0}";

		string strUrl = string.Format(strUrl1, GirlGameConfigs.moreGamePubId);

		Application.OpenURL(strUrl);
	}

	public void Share()
	{
	}
	public void WhatsappShare(string info , string url)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
		{
			jc.CallStatic("WhatsAppShare",info + "\n" + url);
		}
	}
	public void TwitterShare(string info , string url)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
		{
			jc.CallStatic("shareTwitter",info + "\n" + url);
		}
	}
	public void FBMessangerShare(string info , string url)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
		{
			jc.CallStatic("shareFBMessenger",info + "\n" + url);
		}
	}
	public void ShowRatePopup(string gameNamee)
	{

		Debug.Log("Showing Rate popup");
		#if UNITY_ANDROID
		using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
		{
			jc.CallStatic("showRatePopup",gameNamee);
		}
		#endif
	}
	public void ShowToast(string message)
	{
		
		Debug.Log("Showing Rate popup");
		#if UNITY_ANDROID
		using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
		{
			jc.CallStatic("showToastMessage",message);
		}
		#endif
	}
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			#if UNITY_ANDROID
			print("---pluginTest backSPace pressed");
			using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass")) 
			{
				if(IsExitShowing)
				{
					Debug.Log("Is Showing already.. hiding now");
					jc.CallStatic("hideWebView");
					IsExitShowing = false;
				}
				else if(ExitPageURL != string.Empty)
				{
					Debug.Log("Is hide already.. showing now");
					jc.CallStatic("showWebView",ExitPageURL, GirlGameConfigs.packageID);
					IsExitShowing = true;
					GirlGameConfigs.mee.setCounterExit();
				}
				else if(Application.loadedLevelName.Contains("Level") && Application.loadedLevelName != "Levelcomplete")
				{
					if(GameObject.Find("UIcontrols(Clone)"))
					{
						GameObject.Find("UIcontrols(Clone)").SendMessage("Quitpagefunc");
					}else{
						Application.Quit();
					}
					IsExitShowing = false;
				}else{
					Application.Quit();
				}
			}
			#endif
		}
	}
	public void justLoadWebview(string linkToLoad)
	{
		#if UNITY_ANDROID
		using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass")) 
		{
			jc.CallStatic("showWebView",linkToLoad, GirlGameConfigs.packageID,"justload");
		}
		Debug.Log("Loading Webview=" + linkToLoad);
		#endif
	}
	public void showWebview(string linkToLoad)
	{
		#if UNITY_ANDROID
		using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass")) 
		{
			jc.CallStatic("showWebView",linkToLoad, GirlGameConfigs.packageID);
		}
		IsExitShowing = true;
		Debug.Log("Showing Webview=" + linkToLoad);
		#endif
	}
}
