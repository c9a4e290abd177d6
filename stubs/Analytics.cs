// Stand-in for the Google Universal Analytics plug-in (Analytics.gua): each event hit is written as a line.
using UnityEngine;

public static class Analytics
{
	public static readonly Tracker gua = new Tracker();

	public class Tracker
	{
		public void sendEventHit(string eventCategory, string eventAction) => Host.Write("Analytics event: " + eventCategory + " " + eventAction);
	}
}
