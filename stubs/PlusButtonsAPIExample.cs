// Stand-in for the Google+ buttons plug-in (the device's +1 buttons): logs each request and keeps whether the buttons show.
using UnityEngine;

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;
	public bool buttonsShown;

	void Awake()
	{
		mee = this;
	}

	public void CreatePlusButtons(string url)
	{
		buttonsShown = true;
		Host.Write("PlusButtons: created for " + url);
	}

	public void HideButtons()
	{
		buttonsShown = false;
		Host.Write("PlusButtons: hidden");
	}

	public void ShoweButtons()
	{
		buttonsShown = true;
		Host.Write("PlusButtons: shown");
	}
}
