/*
 * Hidden at Awake and published as Instance. Open and Close show and hide it, and Watchagain hides
 * it before requesting a coins1000 rewarded video.
 */
using UnityEngine;

public class watchVideoAgain : MonoBehaviour
{
	public static watchVideoAgain Instance;

	void Awake()
	{
		Instance = this;
		this.gameObject.SetActive(false);
	}

	public void Open()
	{
		this.gameObject.SetActive(true);
	}

	public void Close()
	{
		this.gameObject.SetActive(false);
	}

	public void Watchagain()
	{
		this.gameObject.SetActive(false);
		GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.coins1000);
	}
}
