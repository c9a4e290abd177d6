/*
 * Hidden at Awake and published as Instance. Each enable unlocks the next level, shows the coin
 * balance and requests the lc ad. Nextbtnclicked returns to MenuPage with Isfromlevelcomplete set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelComplete : MonoBehaviour
{
	public static LevelComplete Instance;
	public Text _Coinstext;

	void Awake()
	{
		Instance = this;
		this.gameObject.SetActive(false);
	}

	void OnEnable()
	{
		int Nextlevel = Menu_UI.Levelselected + 1;
		char[] Levelkeys = PlayerPrefs.GetString(StoreManager.Levelsunlocknew).ToCharArray();
		// For example, Levelselected 3 gives Nextlevel 4: character index 3 of Levelsunlocknew
		// becomes '1', and LevelsUnlock rises to 4 if it was lower. If the string is shorter than
		// Nextlevel, nothing is saved.
		if (Nextlevel <= Levelkeys.Length)
		{
			Levelkeys[Nextlevel - 1] = '1';
			PlayerPrefs.SetString(StoreManager.Levelsunlocknew, new string(Levelkeys));
			if (PlayerPrefs.GetInt(StoreManager.LevelsUnlock) < Nextlevel)
			{
				PlayerPrefs.SetInt(StoreManager.LevelsUnlock, Nextlevel);
			}
		}
		Showcoins();
		if (GirlGameConfigs.mee)
		{
			GirlGameConfigs.mee.showRotationAds(Menu_UI.Levelselected, AdsPageType.lc);
		}
	}

	public void Showcoins()
	{
		_Coinstext.text = string.Empty + StoreManager.SHOWCOINS();
	}

	public void Nextbtnclicked()
	{
		Menu_UI.Isfromlevelcomplete = true;
		SceneManager.LoadScene("MenuPage");
	}
}
