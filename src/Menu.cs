/*
 * Handles the main menu buttons. Play waits LoadingTime in real time and swaps this screen for the
 * theme screen, and two buttons open store pages through Application.OpenURL. showAd grants coins
 * for a rewarded video, and unlockall and Reset rewrite the saved PlayerPrefs progress.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour
    
{

    public GameObject ThemeScreen;
    public GameObject Loading;

    public GameObject AdNotAvailable;

    public GameObject CoinsEarned;




    public float LoadingTime = 2.0f;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    public void Play()
    {

            StartCoroutine(loadThemeSelection());

    }

    public void RateUs()
    {
        Application.OpenURL("market://details?id=com.example.tankbattle");
    }

    

    public void MoreApps()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Game+Studio");
    }

    public void Hide()
    {
        AdNotAvailable.SetActive(false);
        CoinsEarned.SetActive(false);
    }

    public void showAd()
    {
        if (FindObjectOfType<Ads>())
        {
             // Advertisements.Instance must report a reward video and the device must have some
             // network reachability; otherwise the not-available popup is shown instead.
             if (Advertisements.Instance.IsRewardVideoAvailable() && Application.internetReachability != NetworkReachability.NotReachable)
             {
                    FindObjectOfType<Ads>().showRewardedVideo();
                    // The 500 coins are added once the ad is shown, without waiting for it to finish.
                    CoinsEarned.SetActive(true);
                   // With no saved coins the default of 500 is used, so the first reward stores
                   // 1000.
                   int Coins = PlayerPrefs.GetInt(Constants.COINS, 500);
                    Coins = Coins + 500;
                    PlayerPrefs.SetInt(Constants.COINS, Coins);
                }
                else
                {
                    AdNotAvailable.SetActive(true);
                }

            
        }
    }

    public void unlockall()
    {
        // Writes BUYTANK1 to BUYTANK5; the key is the base name with the tank number appended.
        for (int i = 1; i <= 5; i++)
        {
            PlayerPrefs.SetInt(Constants.BUYTANK + i, 1);
        }

        // Level 20 is the last forest level, so this opens every forest button. Desert buttons
        // stay locked because LevelSelection subtracts 20 and gets 0.
        PlayerPrefs.SetInt(Constants.MAXUNLOCKEDLEVEL, 20);


    }


    public void Reset()
    {
        // Clears every saved key, so levels, coins, theme and tanks fall back to the defaults that
        // each reader passes to PlayerPrefs.Get.
        PlayerPrefs.DeleteAll();
    }

    private void CloseAll()
    {
        AdNotAvailable.SetActive(false);
        CoinsEarned.SetActive(false);
        Loading.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    IEnumerator loadThemeSelection()
    {
        yield return new WaitForSecondsRealtime(LoadingTime);
        CloseAll();
        ThemeScreen.SetActive(true);

    }
}
