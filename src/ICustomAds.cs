using UnityEngine;
using UnityEngine.Events;
[System.Serializable]
public enum SuportedAdvertisers{
		Admob,
		Vungle,
		AdColony,
		Chartboost,
		UnityAds,
		Heyzap,
	}
	
	public enum SupportedAdTypes{
		Banner,
		Interstitial,
		Rewarded,
	
	}

	/// <summary>
	/// Offers only top and bottom, a subset of GoogleMobileAds AdPosition.
	/// </summary>
	public enum BannerPosition{
		TOP,
		BOTTOM,
	}

	/// <summary>
	/// Common contract over ad networks. A reward should be granted only when CompleteMethod
	/// receives true.
	/// </summary>
	public interface ICustomAds
	{
	
	//initialize ads
	void InitializeAds ();
	//should check whether rewarded video loaded
	bool IsRewardVideoAvailable();
	//methods of reward( should be given when video was successfully completed)
	//CompleteMethod method=smth -> if( method(true){}) else video was not completed by user so no reward should be given;
	void ShowRewardVideo( UnityAction<bool>CompleteMethod);
	//whether interstitial loaded
	bool IsInterstitialAvailable();
	void ShowInterstitial( UnityAction InterstitialClosed);
	//checks whether banner has been loaded
	bool IsBannerAvailable();
	//show banner
	void ShowBanner(BannerPosition position);
	void HideBanner();
}
