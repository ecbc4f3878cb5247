// Stand-in for the Google Mobile Ads plugin, which can't be had here: no ad network is reached.
// A load succeeds at once unless AdRequest.NoFill is set (only a test sets it); Show prints the ad
// and, for a rewarded video, rewards 10 "star" before it closes.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {

		public static bool NoFill ;

		public class Builder {

			public AdRequest Build () {
				return new AdRequest () ;
			}
		}

		internal bool Fill (object ad, EventHandler<EventArgs> loaded, EventHandler<AdFailedToLoadEventArgs> failed) {
			if (NoFill)
				failed?.Invoke (ad, new AdFailedToLoadEventArgs { Message = "No fill" }) ;
			else
				loaded?.Invoke (ad, EventArgs.Empty) ;
			return !NoFill ;
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {

		public string Message { get; set; }
	}

	public class CustomNativeEventArgs : EventArgs {
	}

	public class Reward : EventArgs {

		public string Type { get; set; }

		public double Amount { get; set; }
	}

	public class InterstitialAd {

		bool loaded ;

		public event EventHandler<EventArgs> OnAdLoaded, OnAdClosed ;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad ;

		public InterstitialAd (string adUnitId) {
		}

		public void LoadAd (AdRequest request) {
			loaded = request.Fill (this, OnAdLoaded, OnAdFailedToLoad) ;
		}

		public bool IsLoaded () {
			return loaded ;
		}

		public void Show () {
			loaded = false ;
			Console.WriteLine ("ad interstitial") ;
			OnAdClosed?.Invoke (this, EventArgs.Empty) ;
		}
	}

	public class RewardBasedVideoAd {

		bool loaded ;

		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd () ;

		public event EventHandler<EventArgs> OnAdLoaded, OnAdClosed ;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad ;
		public event EventHandler<Reward> OnAdRewarded ;

		public void LoadAd (AdRequest request, string adUnitId) {
			loaded = request.Fill (this, OnAdLoaded, OnAdFailedToLoad) ;
		}

		public bool IsLoaded () {
			return loaded ;
		}

		public void Show () {
			loaded = false ;
			Console.WriteLine ("ad rewarded video") ;
			OnAdRewarded?.Invoke (this, new Reward { Type = "star", Amount = 10 }) ;
			OnAdClosed?.Invoke (this, EventArgs.Empty) ;
		}
	}
}
