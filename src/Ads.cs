/*
 * Keeps one ad controller alive across scene loads, starts the advertisement service and shows
 * rewarded or interstitial ads. StartGame is set elsewhere and picks the screen that restarts
 * through StartGameNow. That restart runs at once when there is no network or no interstitial
 * ready, and after a rewarded video ends.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Ads : MonoBehaviour
{
    internal bool AdClosed;
    internal bool VideoCompleted;

    /// <summary>
    /// 1 restarts through GameOver and 2 through GamePlay, and both reset it to 0; any other value
    /// does nothing.
    /// </summary>
    internal int StartGame;

    public void Awake()
    {
        DontDestroyOnLoad(this);
        // A copy that finds an existing instance removes itself, so only the first one survives
        // the scene change.
        if (FindObjectsOfType(this.GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        Advertisements.Instance.Initialize();
    }
	
    void Update()
    {
			
    }

    public void showRewardedVideo()
    {
        if (Advertisements.Instance.IsRewardVideoAvailable())
        {
            VideoCompleted = false;
            Advertisements.Instance.ShowRewardedVideo(CompleteMethod);
        }
    }

    public  void showVideoInter()
    {

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (Advertisements.Instance.IsInterstitialAvailable())
            {
                AdClosed = false;
                Advertisements.Instance.ShowInterstitial(InterstitialClosed);
            }
            else
            {
                StartGameNow();
            }
        }
        else
        {
            StartGameNow();
        }
    }

    void InterstitialClosed()
    {
        // Sets only the flag; StartGameNow is not called on this path.
        AdClosed = true;
    }

    void CompleteMethod(bool completed)
    {
        VideoCompleted = true;
        StartGameNow();
    }

    void StartGameNow()
    {


        if (StartGame == 1)
        {
            if (FindObjectOfType<GameOver>())
            {
                FindObjectOfType<GameOver>().StartGame();
            }

            StartGame = 0;
        }
        else if (StartGame == 2)
        {
            if (FindObjectOfType<GamePlay>())
            {
                FindObjectOfType<GamePlay>().StartGame();
            }

            StartGame = 0;
        }
    }
}
