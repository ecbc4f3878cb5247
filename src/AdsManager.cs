using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// One in each scene: keeps an interstitial and a rewarded video loaded, asking again after each
/// closes. A reward adds its stars and opens GiftStarWindow.
/// </summary>
public class AdsManager : MonoBehaviour {

	public static AdsManager Instance ;
	/// <summary>
	/// True while a rewarded video is loaded.
	/// </summary>
	public static bool AdsLoded ;

	public GameObject GiftStarWindow ;
	public string InterstitialId ;
	public string VideoId ;

	InterstitialAd interstitial ;
	RewardBasedVideoAd rewardBasedVideo ;

	void Awake () {
		Instance = this ;
	}

	void Start () {
		rewardBasedVideo = RewardBasedVideoAd.Instance ;
		rewardBasedVideo.OnAdLoaded += HandleVideoLoaded ;
		rewardBasedVideo.OnAdFailedToLoad += HandleVideoFailedToLoad ;
		rewardBasedVideo.OnAdRewarded += HandleRewarded ;
		rewardBasedVideo.OnAdClosed += HandleVideoClosed ;
		RequestInterstitial () ;
		RequestVideo () ;
	}

	// The rewarded video is shared by every scene, so a scene's manager lets go of it when it goes
	// and a reward is credited once.
	void OnDestroy () {
		RewardBasedVideoAd.Instance.OnAdLoaded -= HandleVideoLoaded ;
		RewardBasedVideoAd.Instance.OnAdFailedToLoad -= HandleVideoFailedToLoad ;
		RewardBasedVideoAd.Instance.OnAdRewarded -= HandleRewarded ;
		RewardBasedVideoAd.Instance.OnAdClosed -= HandleVideoClosed ;
	}

	void RequestInterstitial () {
		interstitial = new InterstitialAd (InterstitialId) ;
		interstitial.OnAdClosed += HandleInterstitialClosed ;
		interstitial.LoadAd (new AdRequest.Builder ().Build ()) ;
	}

	void RequestVideo () {
		rewardBasedVideo.LoadAd (new AdRequest.Builder ().Build (), VideoId) ;
	}

	public void ShowFullscreen () {
		if (interstitial.IsLoaded ()) {
			interstitial.Show () ;
		}
	}

	public void ShowVideoAds () {
		if (rewardBasedVideo.IsLoaded ()) {
			rewardBasedVideo.Show () ;
		}
	}

	public void ShowVideoAdmob () {
		ShowVideoAds () ;
	}

	void HandleInterstitialClosed (object sender, EventArgs args) {
		RequestInterstitial () ;
	}

	void HandleVideoLoaded (object sender, EventArgs args) {
		AdsLoded = true ;
	}

	void HandleVideoFailedToLoad (object sender, AdFailedToLoadEventArgs args) {
		AdsLoded = false ;
	}

	void HandleVideoClosed (object sender, EventArgs args) {
		RequestVideo () ;
	}

	void HandleRewarded (object sender, Reward args) {
		PlayerPrefs.SetInt ("star", PlayerPrefs.GetInt ("star", 30) + (int) args.Amount) ;
		GiftStarWindow.SetActive (true) ;
	}
}
