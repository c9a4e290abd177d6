/*
 * Drives the main menu: Start hides sub-panels, loops the camera between two points, applies the
 * mute state and either shows the menu or goes straight to level selection. Level selection slides
 * the buttons away, then Disableit swaps panels after a short delay.
 */
using UnityEngine;

public class Menu_UI : MonoBehaviour {

	public GameObject Menu_obj;
	public GameObject Setting_obj;
	public GameObject LevelSelection_obj;
	public GameObject UpgradePage_Obj;
	/// <summary>
	/// Set in Awake so other scripts can reach the current menu instance.
	/// </summary>
	public static Menu_UI mee;
	public AudioClip _Menubg;
	public AudioSource _Thisaudio;
	public GameObject _Camobj;
	public  GameObject Point1;
	public  GameObject Point2;
	public static bool Ismute;
	public Vector3[] Path;
	public UnityEngine.UI.Text _mutetex;
	public static int Levelselected =1;
	public static int Levelsunlocked = 1;	
	public GameObject[] _Allbtns;
	/// <summary>
	/// Start consumes this once and resets it to false.
	/// </summary>
	public static bool Isfromlevelcomplete;
	public GameObject Title;

	void Awake () {
		mee = this;
	}
	// Use this for initialization
	void Start () {
		Debug.Log("Open Weapon.......... Selection...");
		LevelSelection_obj.SetActive (false);
		UpgradePage_Obj.SetActive (false);
		Setting_obj.SetActive (false);
		Path = new Vector3[2];
		Path [0] = Point1.transform.position;
		Path [1] = Point2.transform.position;
		// The camera ping-pongs between Point1 and Point2, taking 40 seconds per pass.
		iTween.MoveTo(_Camobj,iTween.Hash ("Path",Path,"time",40,"easetype","Linear","Looptype",iTween.LoopType.pingPong));


		// Levelselected takes the value stored under the unlocked-levels key, and PlayerPrefs
		// gives 0 if none is stored.
		Levelselected = PlayerPrefs.GetInt(StoreManager.LevelsUnlock);
		if (Ismute) {
			_Thisaudio.mute = true;
			_mutetex.text = "Sound Off";
			_Thisaudio.Play();
		} else {
			_Thisaudio.mute = false;
			_mutetex.text = "Sound On";
			_Thisaudio.Play();
		}
		if(Isfromlevelcomplete)
		{
			Disableit();
			Isfromlevelcomplete = false;
		}else{
			MenuShow();
		}
if(GirlGameConfigs.mee)
{
    GirlGameConfigs.mee.loadAdmobForMenu();
    GirlGameConfigs.mee.showRotationAds(Levelselected,AdsPageType.menu,false);
}

	}
	
	void OnEnable()
	{
		print ("-------------------Jordan");
	}

    #region Battle field buttons...

	public void MenuShow()
	{
			for (int i = 0; i < _Allbtns.Length; i++) {
				// Each button starts 0.1 s after the previous one, so they slide to local y -200
				// in a cascade.
				iTween.MoveTo (_Allbtns [i],iTween.Hash("y",-200,"time",0.5,"delay",0.1 * i , "easetype" , "easeinoutback" , "islocal" , true)); 
			}
			iTween.ScaleTo (Title.gameObject , iTween.Hash ("x" , 1 , "y" , 1,"time" , 0.5 , "easetype" ,iTween.EaseType.easeInOutBack));
	}

    public void Menudown()
	{
			for (int i = 0; i < _Allbtns.Length; i++) {
				iTween.MoveTo (_Allbtns [i],iTween.Hash("y",-1000,"time",0.14,"delay",0.05 , "easetype" , "easeinoutback" , "islocal" , true)); 
			}
			// Scaling the title to zero hides it, and MenuShow scales it back to 1.
			iTween.ScaleTo (Title.gameObject , iTween.Hash ("x" , 0 , "y" , 0,"time" , 0.14 , "easetype" ,iTween.EaseType.easeInOutBack));
	}

	public void LoadLevelSelection()
	{
		Menudown ();
		// The 0.2 s wait covers the 0.05 s delay plus the 0.14 s slide-out before the menu is
		// deactivated.
		Invoke ("Disableit" , 0.2f);
	}
	public void Showsettings()
	{
		Setting_obj.SetActive (true);
	}
	public void DisableSettings()
	{
		Setting_obj.SetActive (false);
	}

	public void Shomoregames()
	{
		Debug.Log ("MoreGames Clicked");	
		BribeviaMoreGames.mee.ShowMoreGames();
	}
    public void Rateusclicked()
	{
        if (GirlGameConfigs.mee)
        {
            GirlGameConfigs.mee.rateNow();
        }
    }

	public void Mutebuttonclicked()
	{
		if (Ismute) {
			Ismute = false;
			_Thisaudio.mute = false;
			_mutetex.text = "Sound On";
		} else {
			Ismute = true;
			_Thisaudio.mute = true;
			_mutetex.text = "Sound off";
			_Thisaudio.Play();
		}
	}	
	/// <summary>
	/// Called directly or through Invoke by name, so renaming it breaks LoadLevelSelection.
	/// </summary>
	void Disableit()
	{
		LevelSelection_obj.SetActive (true);
		Menu_obj.gameObject.SetActive(false);
		PlusButtonsAPIExample.mee.HideButtons();
	}
    #endregion
}
