// Stand-in for the Unity Ads and Vungle ad plug-ins: not supported here, so never ready and never showing an ad.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isSupported => false;
		public static void Initialize(string gameId, bool testMode) => Host.Write("Advertisement.Initialize " + gameId + ": not supported");
		public static bool IsReady(string placementId) => false;
		/// <summary>
		/// Show never invokes showOptions.resultCallback, whereas Unity Ads reports Finished,
		/// Skipped or Failed through it.
		/// </summary>
		public static void Show(string placementId, ShowOptions showOptions) => Host.Write("Advertisement.Show " + placementId + ": not supported");
	}
}

public class AdFinishedEventArgs : EventArgs
{
	public double TimeWatched { get; set; }
	public double TotalDuration { get; set; }
	public bool IsCompletedView { get; set; }
}

public static class Vungle
{
#pragma warning disable CS0067 // never raised: no ad plays here
	public static event Action<AdFinishedEventArgs> onAdFinishedEvent;
#pragma warning restore CS0067
	public static void init(string androidAppId, string iosAppId, string windowsAppId) => Host.Write("Vungle.init " + androidAppId + ": not supported");
	public static bool isAdvertAvailable() => false;
	public static void playAdWithOptions(Dictionary<string, object> options) => Host.Write("Vungle.playAdWithOptions: no ad");
}
