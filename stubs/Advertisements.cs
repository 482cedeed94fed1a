// Stand-in for the ad plugin's manager, a plain replacement for an ad network. No ad is
// available before Initialize or while the device is offline. Showing an ad prints a line and
// calls back at once; a rewarded video is always watched to the end.
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;

public class Advertisements
{
    bool initialized;

    public static Advertisements Instance { get; } = new Advertisements();

    public void Initialize()
    {
        initialized = true;
    }

    bool Ready => initialized && Application.internetReachability != NetworkReachability.NotReachable;

    public bool IsInterstitialAvailable()
    {
        return Ready;
    }

    public bool IsRewardVideoAvailable()
    {
        return Ready;
    }

    public void ShowInterstitial(UnityAction InterstitialClosed)
    {
        Console.WriteLine("Ad: interstitial shown");
        InterstitialClosed();
    }

    public void ShowRewardedVideo(UnityAction<bool> CompleteMethod)
    {
        ShowResult result = ShowResult.Finished;
        Console.WriteLine("Ad: rewarded video shown, " + result);
        CompleteMethod(result == ShowResult.Finished);
    }
}
