/*
 * Starts hidden and publishes itself as Instance. Open sets both texts and then shows it, and
 * Close hides it. RateNow hides it, calls rateNow and reports OnRateClicked("yes").
 */
using UnityEngine;
using UnityEngine.UI;

public class RatePopup : MonoBehaviour
{
	public static RatePopup Instance;
	public Text HeadLine;
	public Text Description;

	void Awake()
	{
		Instance = this;
		this.gameObject.SetActive(false);
	}

	public void Open(string headlines, string _description)
	{
		HeadLine.text = headlines;
		Description.text = _description;
		this.gameObject.SetActive(true);
	}

	public void Close()
	{
		this.gameObject.SetActive(false);
	}

	public void RateNow()
	{
		this.gameObject.SetActive(false);
		GirlGameConfigs.mee.rateNow();
		GirlGameConfigs.mee.OnRateClicked("yes");
	}
}
