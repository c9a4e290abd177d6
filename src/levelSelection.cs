/*
 * Published as mee; each enable refreshes the lock icons and the coin text. Levelbtnclicked
 * ignores locked levels. For an open level it records the choice in Menu_UI, shows the upgrade
 * page and hides this panel 0.2 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelSelection : MonoBehaviour
{
	public static levelSelection mee;
	public static bool Isfromlevelselection;
	public GameObject[] _Levellocks;
	public Text _Cashtext;

	void Awake()
	{
		mee = this;
	}

	void OnEnable()
	{
		ShowLevelSelection();
		Showcash();
	}

	bool Islevelopen(int Levelnumber)
	{
		string Levelkeys = PlayerPrefs.GetString(StoreManager.Levelsunlocknew);
		// For example, with LevelsUnlock 2 and keys "10010", levels 1, 2 and 4 are open. Levels
		// past the end of the string can pass only the first test.
		return Levelnumber <= PlayerPrefs.GetInt(StoreManager.LevelsUnlock) || (Levelnumber <= Levelkeys.Length && Levelkeys[Levelnumber - 1] == '1');
	}

	public void ShowLevelSelection()
	{
		for (int i = 0; i < _Levellocks.Length; i++)
		{
			_Levellocks[i].SetActive(!Islevelopen(i + 1));
		}
	}

	public void Showcash()
	{
		_Cashtext.text = string.Empty + StoreManager.SHOWCOINS();
	}

	public void checkVideoUnlockButtons()
	{
		char[] Levelkeys = PlayerPrefs.GetString(StoreManager.Levelsunlocknew).ToCharArray();
		// Only the first locked slot is opened, and a string without any '0' is left unchanged.
		int Index = System.Array.IndexOf(Levelkeys, '0');
		if (Index >= 0)
		{
			Levelkeys[Index] = '1';
			PlayerPrefs.SetString(StoreManager.Levelsunlocknew, new string(Levelkeys));
		}
		ShowLevelSelection();
	}

	public void Levelbtnclicked(int Levelnumber)
	{
		if (!Islevelopen(Levelnumber))
		{
			return;
		}
		Menu_UI.Levelselected = Levelnumber;
		Menu_UI.mee.UpgradePage_Obj.SetActive(true);
		Invoke("Disableit", 0.2f);
	}

	public void Watchvideoclicked()
	{
		if (GirlGameConfigs.mee)
		{
			GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockmissions);
		}
	}

	void Disableit()
	{
		gameObject.SetActive(false);
	}
}
