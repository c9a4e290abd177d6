/*
 * Shows the gun upgrade screen: the player steps through the guns, and each gun can be bought with
 * coins, unlocked by sharing, unlocked by watching rewarded videos, or equipped to start the main
 * scene. Whether a gun is owned lives in PlayerPrefs under StoreManager.Totalweaponsunlocked, as a
 * string with one character per gun, where '1' means unlocked. Every unlock path writes that
 * string and then calls Checkunlockstats, which rebuilds the cost text and decides which of the
 * buy, play, share and video buttons are visible. A static page-open counter shows the unlock-all
 * offer on every fourth opening, unless all guns are owned.
 */
using UnityEngine;

public class UpgradePage : MonoBehaviour {

	public static UpgradePage mee;
	public GameObject Buybtn; 
	public GameObject Playbtn; 
	public GameObject watchvidebtn; 
	public GameObject shareGun_2_Btn;
	public GameObject shareGun_4_Btn;
	public GameObject shareGun_6_Btn;
	public GameObject UnlockAllGunsBtn;
	public GameObject UnlockAllPopup;
	public UnityEngine.UI.Image _Gunimage;
	public Sprite[] Totalguns;
	public UnityEngine.UI.Text _Costtext;
	public UnityEngine.UI.Text _Availabletext;
	public UnityEngine.UI.Text _Watchvideotext;
	public UnityEngine.UI.Text _Gunname;
	public int[] Pricevalues;
	public GameObject _loadingset;
	public string[] _Totalgunnames;
	/// <summary>
	/// Static, so the chosen gun index is still there after Gotomaingame loads the next scene.
	/// </summary>
	public static int _Weaponselected = 1;
	public int _gunnumber;
	public UnityEngine.UI.Text[] buyText_Weapons;
		public UnityEngine.UI.Text[] weaponNames;
	public UnityEngine.UI.Text[] weaponCosts;
	public UnityEngine.UI.Button[] watchtoUnlock;
	int cuurentWatchIndex;
	/// <summary>
	/// Static, so the count of page openings carries over between enables of this object.
	/// </summary>
	static int PageOpenCount=0;
	public GameObject[] _Allbtns;

	void Start () {
		mee = this;
		_gunnumber = 0;
		ShowUpgradePage ();
		_Gunimage.sprite = Totalguns [0];
		_Gunimage.SetNativeSize ();
	}
	void Update()
	{
		
	}
	public void CloseUnlockPopup()
	{
		UnlockAllPopup.SetActive (false);
	}
	public void UnlockAllGuns()
	{
		if (GirlGameConfigs.mee) {
			Prime31.GoogleIAB.purchaseProduct ( GirlGameConfigs.mee.skus[1]);
		}
	}
	public void ShowUpgradePage()
	{
		Checkunlockstats (0);
		Checkcash ();
	}
  public void UP_StoreButtonClick()
  {
      Debug.Log("Upgrade --- Store Page Opened");
      Showstore();
  }
   /// <summary>
   /// Slides the buttons off screen, then deactivates the page 0.2 s later through Disableit so the
   /// slide-out has begun first.
   /// </summary>
   public void UP_BackButtonClick()
    {
        Debug.Log("Upgrade Page Back Button Pressed");
        Menu_UI.mee.LevelSelection_obj.SetActive(true);
        Upgradedown();
        Invoke("Disableit" , 0.2f);
    }
    public void UP_MoreGamesButtonClick()
    {
        Debug.Log("Upgrade Page More Games Button Pressed");
    }

	/// <summary>
	/// Stops at the last gun rather than wrapping, and Previous stops at index 0 the same way.
	/// </summary>
	public void UP_NextButtonClick()
	{
		if (_gunnumber < Totalguns.Length - 1) {
			_gunnumber ++;
			_Gunimage.sprite = Totalguns [_gunnumber];
			Checkunlockstats (_gunnumber);
		}
        Debug.Log("Upgrade Page Next Button Pressed");
    }
	public void UP_Previousclicked()
	{
		if (_gunnumber > 0) {
			_gunnumber--;
			_Gunimage.sprite = Totalguns [_gunnumber];
			Checkunlockstats (_gunnumber);
		}
        Debug.Log("Upgrade Page Prev Button Pressed");
    }
	void Checkbtnscale()
	{
		if (_gunnumber <= 4) {
			_Gunimage.transform.localScale = Vector3.one;
			_Gunimage.SetNativeSize ();
		}
		else{
			_Gunimage.transform.localScale = Vector3.one;
			_Gunimage.SetNativeSize ();
		}
		
	}
	public void UP_LeftArrow()
	{
		
	}
    
	public void UP_RightArrow()
	{
      
	}
	/// <summary>
	/// Button states are set in a fixed order: the share and video buttons by index, then the owned
	/// check, which comes last so an owned gun hides them all and shows Equip.
	/// </summary>
	void Checkunlockstats(int gunnumber)
	{
		_Costtext.text = string.Empty + Pricevalues [gunnumber];
		_Gunname.text = _Totalgunnames[gunnumber];
		Buybtn.SetActive (true);
		print ("gun Number is ------------" + gunnumber);

		// Guns 1, 3 and 5 are unlocked by sharing rather than by video, so each shows its own
		// share button and hides the video button.
		if(gunnumber == 1 )
		{
			watchvidebtn.SetActive(false);
			shareGun_2_Btn.gameObject.SetActive (true);
		}else{
			shareGun_2_Btn.gameObject.SetActive (false);
		}

		if(gunnumber == 3 )
		{
			watchvidebtn.SetActive(false);
			shareGun_4_Btn.gameObject.SetActive (true);
		}else{
			shareGun_4_Btn.gameObject.SetActive (false);
		}

		if(gunnumber == 5 )
		{
			watchvidebtn.SetActive(false);
			shareGun_6_Btn.gameObject.SetActive (true);
		}else{
			shareGun_6_Btn.gameObject.SetActive (false);
		}
		if(gunnumber == 1 || gunnumber == 3 || gunnumber == 5)
		{
			watchvidebtn.SetActive(false);
		}else
		{
			watchvidebtn.SetActive(true);
		}


		Playbtn.SetActive (false);
		setUpDetails (gunnumber);

		if (Checkgun (gunnumber)) {
			watchvidebtn.SetActive(false);
			shareGun_2_Btn.gameObject.SetActive (false);
			shareGun_4_Btn.gameObject.SetActive (false);
			shareGun_6_Btn.gameObject.SetActive (false);
			Buybtn.SetActive (false);
			Playbtn.SetActive (true);
			_Costtext.text = "Equip";
		} 
		Checkbtnscale ();

		// Only resets once the count reaches 4; the count itself rises in OnEnable.
		if(PageOpenCount >= 4)
		{
			PageOpenCount = 0;
			UnlockAllPopup.SetActive(true);
		}

		// Exactly ten '1' characters means every gun is owned, so the unlock-all offer is hidden
		// for good.
		if(PlayerPrefs.GetString(StoreManager.Totalweaponsunlocked) == "1111111111")
		{
			UnlockAllPopup.SetActive(false);
			UnlockAllGunsBtn.SetActive(false);
		}
	}

	/// <summary>
	/// The unlock does not wait for a share result; it runs 2 s later through Invoke.
	/// </summary>
	public void shareGun_2()
	{
		GirlGameConfigs.mee.shareFB (string.Empty);
		Invoke ("unlock_2_Gun",2.0f);
	}

	public void shareGun_4()
	{
		GirlGameConfigs.mee.shareFB (string.Empty);
		Invoke ("unlock_4_Gun",2.0f);
	}
	
	public void shareGun_6()
	{
		GirlGameConfigs.mee.shareFB (string.Empty);
		Invoke ("unlock_6_Gun",2.0f);
	}

	void unlock_2_Gun()
	{
		// Index 1 is the second gun, matching the share button shown for gunnumber 1.
		char[] weaponKeys = PlayerPrefs.GetString (StoreManager.Totalweaponsunlocked).ToCharArray();
		weaponKeys [1] = '1';
		PlayerPrefs.SetString (StoreManager.Totalweaponsunlocked , new string(weaponKeys));
		Checkunlockstats (1);
		Debug.Log ("Purchase gun now" + 1);
		Checkcash ();

	}
	
	void unlock_4_Gun()
	{
		char[] weaponKeys = PlayerPrefs.GetString (StoreManager.Totalweaponsunlocked).ToCharArray();
		weaponKeys [3] = '1';
		PlayerPrefs.SetString (StoreManager.Totalweaponsunlocked , new string(weaponKeys));
		Checkunlockstats (3);
		Debug.Log ("Purchase gun now" + 3);
		Checkcash ();
		
	}
	
	void unlock_6_Gun()
	{
		char[] weaponKeys = PlayerPrefs.GetString (StoreManager.Totalweaponsunlocked).ToCharArray();
		weaponKeys [5] = '1';
		PlayerPrefs.SetString (StoreManager.Totalweaponsunlocked , new string(weaponKeys));
		Checkunlockstats (5);
		Debug.Log ("Purchase gun now" + 5);
		Checkcash ();
		
	}


	/// <summary>
	/// If the coins cover the price, the gun is marked owned before the coins are deducted; if not,
	/// it goes straight to the unlock-all purchase.
	/// </summary>
	public void Purchaseguns()
	{
		if (Pricevalues [_gunnumber] <= StoreManager.SHOWCOINS ()) {
			char[] weaponKeys = PlayerPrefs.GetString (StoreManager.Totalweaponsunlocked).ToCharArray();
			weaponKeys [_gunnumber] = '1';
			PlayerPrefs.SetString (StoreManager.Totalweaponsunlocked , new string(weaponKeys));
			Checkunlockstats (_gunnumber);
			StoreManager.DeductCoins (Pricevalues [_gunnumber]);
			Debug.Log ("Purchase gun now" + _gunnumber);
			Checkcash ();
		} else {
			Debug.Log ("Store");

			UnlockAllGuns();
		}
	}
	public void Showstore()
	{
		levelSelection.Isfromlevelselection = false;
		Storepage.Obj.gameObject.SetActive (true);
	}
	/// <summary>
	/// The saved string must have more than Indexvalue characters, or the indexing throws.
	/// </summary>
	public void Unlockgunnow(int Indexvalue)
	{
		char[] weaponKeys = PlayerPrefs.GetString(StoreManager.Totalweaponsunlocked).ToCharArray();
		weaponKeys[Indexvalue] = '1';
		PlayerPrefs.SetString (StoreManager.Totalweaponsunlocked , new string(weaponKeys));
		Checkunlockstats (Indexvalue);
	}
	/// <summary>
	/// Reads the owned flag for one gun; any character other than '1' counts as locked.
	/// </summary>
	bool Checkgun(int index)
	{
		char[] weaponKeys =  PlayerPrefs.GetString(StoreManager.Totalweaponsunlocked).ToCharArray();
		if (weaponKeys [index] == '1') {
			return true;
		} else {
			return false;
		}
	}
	public void Checkcash()
	{
		_Availabletext.text = string.Empty + StoreManager.SHOWCOINS ();
	}
	/// <summary>
	/// Saves the shown gun in the static _Weaponselected before the scene load, so the game scene
	/// can read it.
	/// </summary>
	public void Gotomaingame()
	{
		_Weaponselected = _gunnumber;
		_loadingset.SetActive (true);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Mainscene_New_Final");
		NewUI.Instance.HideNewAllUI();
	}


	/// <summary>
	/// Remaining videos equal the required count minus the saved count, for example 3 required and
	/// 1 watched gives "Watch 2".
	/// </summary>
	void setUpDetails(int _index)
	{
		_Watchvideotext.text = "Watch " + (StoreManager.VideoCounts[_index] - PlayerPrefs.GetInt (StoreManager.VideoKeys [_index])) + " \n Video's to Unlock";
		
	}
	/// <summary>
	/// Each call adds one watched video for the current gun. With 3 required and 2 saved, the count
	/// becomes 3, the text reads "Watch 0", and because 3 &gt;= 3 the old selection is stored, the
	/// gun becomes the selected weapon and it is unlocked.
	/// </summary>
	public void checkVideoUnlockButtons()
	{
		cuurentWatchIndex = _gunnumber;
		PlayerPrefs.SetInt (StoreManager.VideoKeys [cuurentWatchIndex], PlayerPrefs.GetInt (StoreManager.VideoKeys [cuurentWatchIndex], 0) + 1);
		_Watchvideotext.text = "Watch " + (StoreManager.VideoCounts [cuurentWatchIndex] - PlayerPrefs.GetInt (StoreManager.VideoKeys [cuurentWatchIndex])) + " Video's to Unlock";
		if (PlayerPrefs.GetInt (StoreManager.VideoKeys [cuurentWatchIndex]) >= StoreManager.VideoCounts [cuurentWatchIndex]) {
			StoreManager.oldWeaponIndex = PlayerPrefs.GetInt(StoreManager.selectedWeaponIndex , 0);
			PlayerPrefs.SetInt(StoreManager.selectedWeaponIndex , cuurentWatchIndex);
			setUpDetails (_gunnumber);
			Unlockgunnow (_gunnumber);
			Checkgun (_gunnumber);
		}
		Debug.Log (" Video is " + StoreManager.VideoCounts [cuurentWatchIndex]);
	}
	
	/// <summary>
	/// Requests a coin reward, while the video button below requests a weapon unlock reward.
	/// </summary>
	public void Watchvideotounlock()
	{
		if (GirlGameConfigs.mee) {
			GirlGameConfigs.mee.showAnyRewardedVideo (GTARewardType.coins1000);
		}
	}
    public void UP_WatchVideoButtonClick()
    {
		if (GirlGameConfigs.mee) {
			GirlGameConfigs.mee.showAnyRewardedVideo (GTARewardType.unlockWeapon);
		}
	}

	/// <summary>
	/// Runs on every show: it hides the popup first, then counts this opening. Openings 1 to 3 show
	/// nothing; the 4th resets the count to 0 and shows the popup.
	/// </summary>
	void OnEnable()
	{
		UnlockAllPopup.SetActive (false);
		if(NewUI.Instance)
		{
			NewUI.Instance.HideNewAllUI();
		}
		GirlGameConfigs.hidePlusButton();
		PageOpenCount ++;
		if(PageOpenCount >= 4)
		{
			PageOpenCount = 0;
			UnlockAllPopup.SetActive(true);
		}
		if(PlayerPrefs.GetString(StoreManager.Totalweaponsunlocked) == "1111111111")
		{
			UnlockAllPopup.SetActive(false);
			UnlockAllGunsBtn.SetActive(false);
		}
		Upgradeup ();
	}
	/// <summary>
	/// Slides the first button group in along x and the other two to y 400 over 0.5 s; Upgradedown
	/// moves them back out to 1500 and 1000.
	/// </summary>
	public void Upgradeup(){
		iTween.MoveTo (_Allbtns [0], iTween.Hash ("x" ,0, "time" , 0.5 , "islocal" , true));
		iTween.MoveTo (_Allbtns [1], iTween.Hash ("y" ,400, "time" , 0.5 , "islocal" , true));
		iTween.MoveTo (_Allbtns [2], iTween.Hash ("y" ,400, "time" , 0.5 , "islocal" , true));
	}
	public void Upgradedown(){
		iTween.MoveTo (_Allbtns [0], iTween.Hash ("x" ,1500, "time" , 0.5 , "islocal" , true));
		iTween.MoveTo (_Allbtns [1], iTween.Hash ("y" ,1000, "time" , 0.5 , "islocal" , true));
		iTween.MoveTo (_Allbtns [2], iTween.Hash ("y" ,1000, "time" , 0.5 , "islocal" , true));
	
	}

	void Disableit(){
		gameObject.SetActive (false);
	}
    	
}
