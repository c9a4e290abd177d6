// Stand-in for the Google Mobile Ads (AdMob) plug-in: an ad is ready on the frame after LoadAd and plays empty to its end; every event comes on a later frame.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class Reward : EventArgs
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class RewardBasedVideoAd
	{
		static RewardBasedVideoAd instance;
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed;
#pragma warning disable CS0067 // never raised: every load succeeds here
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
#pragma warning restore CS0067
		public event EventHandler<Reward> OnAdRewarded;

		static RewardBasedVideoAd()
		{
			Host.Resetting += () => instance = null;
		}

		RewardBasedVideoAd() { }

		public static RewardBasedVideoAd Instance => instance ?? (instance = new RewardBasedVideoAd());

		public void LoadAd(AdRequest request, string adUnitId)
		{
			Host.Post(() =>
			{
				loaded = true;
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
			});
		}

		public bool IsLoaded() => loaded;

		// Plays the loaded ad (an empty one) to its end; each event is its own callback on the next frame.
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Host.Post(() => OnAdOpening?.Invoke(this, EventArgs.Empty));
			Host.Post(() => OnAdStarted?.Invoke(this, EventArgs.Empty));
			// Every Show raises OnAdRewarded, unlike the real plug-in, which rewards only a video
			// watched to the end.
			Host.Post(() => OnAdRewarded?.Invoke(this, new Reward()));
			Host.Post(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
		}
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) => Host.Post(() => loaded = true);

		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Host.Write("InterstitialAd.Show " + adUnitId + ": an empty ad");
		}
	}
}
