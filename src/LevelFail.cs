/*
 * Hidden at Awake and published as Instance; each enable shows the coin balance and requests the
 * lf ad. Resumeplayernow hides it and calls Checkplayerhealth.obj.Resetplayer. Homeclicked loads
 * MenuPage and Restartclicked loads Mainscene_New_Final.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelFail : MonoBehaviour
{
	public static LevelFail Instance;
	public bool Islevelfail;
	public Text _Coinstext;
	public Text _Failtext;

	void Awake()
	{
		Instance = this;
		this.gameObject.SetActive(false);
	}

	void OnEnable()
	{
		Showcoins();
		if (GirlGameConfigs.mee)
		{
			GirlGameConfigs.mee.showRotationAds(Menu_UI.Levelselected, AdsPageType.lf);
		}
	}

	public void Showcoins()
	{
		_Coinstext.text = string.Empty + StoreManager.SHOWCOINS();
	}

	public void Resumeplayernow()
	{
		this.gameObject.SetActive(false);
		Checkplayerhealth.obj.Resetplayer();
	}

	public void Freeresumeclicked()
	{
		// When the stored flag is the string "true", the player resumes at once. Otherwise a
		// Resetplayer rewarded video is requested, and nothing happens while GirlGameConfigs.mee
		// is missing.
		if (PlayerPrefs.GetString(StoreManager.freeResumesPurchased) == "true")
		{
			Resumeplayernow();
		}
		else if (GirlGameConfigs.mee)
		{
			GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.Resetplayer);
		}
	}

	public void Buyfreeresumes()
	{
		GirlGameConfigs.mee.PurchaseItem(4);
	}

	public void Homeclicked()
	{
		SceneManager.LoadScene("MenuPage");
	}

	public void Restartclicked()
	{
		SceneManager.LoadScene("Mainscene_New_Final");
	}
}
