/*
 * Drives the in-game HUD through the static Obj set in Awake: health bars as fill amounts, a cash
 * popup and a mission banner that hide themselves on a timer, the level end screens and a quit
 * page toggle. Start loads an in-game ad and shows rotation ads for Menu_UI.Levelselected, but
 * only when GirlGameConfigs.mee exists. The end screens are reached through the static Instance of
 * LevelComplete and LevelFail.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIcontrol : MonoBehaviour
{
	public static UIcontrol Obj;
	public string _Youdiedtext;
	public GameObject _Missionobj;
	public GameObject _Missioncompleteset;
	public Text _Assignmissiontext;
	public GameObject _Pausebtn;
	public Image _Playerhealthobj;
	public Image _Vehiclehealthobj;
	public Text _Collectedcashtext;
	public GameObject _Quitpage;

	void Awake()
	{
		Obj = this;
	}

	void Start()
	{
		if (GirlGameConfigs.mee)
		{
			GirlGameConfigs.mee.loadAdmobForIngame();
			GirlGameConfigs.mee.showRotationAds(Menu_UI.Levelselected, AdsPageType.ingame);
		}
	}

	public void Checkplayerhealthbar(int Health)
	{
		// Health is read on a 0 to 100 scale, so 45 gives 0.45, and the Image clamps anything
		// outside 0 to 1.
		_Playerhealthobj.fillAmount = Health / 100f;
	}

	public void Checkplayervehiclehealthbar(int Health)
	{
		_Vehiclehealthobj.fillAmount = Health / 100f;
	}

	public void Showcollectedcash(int Cash)
	{
		_Collectedcashtext.text = "+" + Cash;
		_Collectedcashtext.gameObject.SetActive(true);
		// Cancelling first restarts the timer, so several pickups in a row stay shown until 2
		// seconds after the last one.
		CancelInvoke("Hidecollectedcash");
		Invoke("Hidecollectedcash", 2);
	}

	void Hidecollectedcash()
	{
		_Collectedcashtext.gameObject.SetActive(false);
	}

	public void Showmissionnow()
	{
		_Missionobj.SetActive(true);
		_Missioncompleteset.SetActive(false);
		CancelInvoke("Hidemissionnow");
		Invoke("Hidemissionnow", 3);
	}

	public void Showmissioncompleteset()
	{
		// Showing the banner first hides this set and restarts the 3-second hide, so the set is
		// turned back on afterwards.
		Showmissionnow();
		_Missioncompleteset.SetActive(true);
	}

	void Hidemissionnow()
	{
		_Missionobj.SetActive(false);
	}

	public void Showlevelcomplete()
	{
		LevelComplete.Instance.gameObject.SetActive(true);
	}

	public void Showlevelfail()
	{
		_Pausebtn.SetActive(false);
		_Playerhealthobj.transform.parent.gameObject.SetActive(false);
		LevelFail.Instance._Failtext.text = _Youdiedtext;
		LevelFail.Instance.gameObject.SetActive(true);
	}

	public void Quitpagefunc()
	{
		_Quitpage.SetActive(!_Quitpage.activeSelf);
	}

	public void Quitgame()
	{
		SceneManager.LoadScene("MenuPage");
	}
}
