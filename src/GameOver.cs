/*
 * Shows the result after a level. Each time it is enabled it reads the status that GamePlay stored
 * in PlayerPrefs, shows the pass or fail panel and adds coins on a pass. The buttons start a
 * coroutine that shows the loading object and waits in real time. It then shows an interstitial if
 * an Ads object exists, hides this screen and its panels, and enables the main or menu screen.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour
{
    public GameObject MenuScreen;
    public GameObject MainScreen;
    public GameObject Loading;


    public GameObject PassPanel;
    public GameObject FailPanel;
    bool LevelPassed;

    public float LoadingTime = 2.0f;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
      
    }

    private void OnEnable()
    {
        Initialize();
    }

    public void BtnClick_Home()
    {
        StartCoroutine(loadHomeAsync());
    }

    public void BtnClick_Replay()
    {
        StartCoroutine(loadMainAsync());
    }


    public void BtnClick_Next()
    {

        // Advances the stored level no further than TOTALLEVELS and raises the unlocked maximum to
        // match. With current 20 and unlocked 20 this gives current 21, the Desert theme and
        // unlocked 21; at level 40 the level stays 40 and is replayed.
        int CurrentLevel = PlayerPrefs.GetInt(Constants.CURRENTLEVEL, 1);
        int unlockLevels = PlayerPrefs.GetInt(Constants.MAXUNLOCKEDLEVEL, 1);
        int MaxLevel=Constants.TOTALLEVELS;

        if (CurrentLevel + 1 <= MaxLevel)
        {
            CurrentLevel = CurrentLevel + 1;
            PlayerPrefs.SetInt(Constants.CURRENTLEVEL, CurrentLevel);

        }
        // Levels 21 to 40 are the desert's.
        if (CurrentLevel > 20)
        {
            PlayerPrefs.SetString(Constants.THEME, "Desert");
        }
        if (CurrentLevel > unlockLevels)
        {
            PlayerPrefs.SetInt(Constants.MAXUNLOCKEDLEVEL, CurrentLevel);
        }

        StartCoroutine(loadMainAsync());

    }

    private void Initialize()
    {
        LevelPassed = false;

        // Any stored status other than PASSED, including no stored status at all, counts as a
        // fail.
        string Status = PlayerPrefs.GetString(Constants.LEVELSTATUS, Constants.FAILED);

        if (Status == Constants.PASSED)
        {
            LevelPassed = true;
        }

        if (LevelPassed)
        {

            PassPanel.SetActive(true);

            // Coins default to 500 when never saved, so the first pass stores 600. The reward is
            // added each time this screen is enabled with a PASSED status.
            int Coins = PlayerPrefs.GetInt(Constants.COINS, 500);
            Coins = Coins + 100;
            PlayerPrefs.SetInt(Constants.COINS, Coins);

        }
        else if (!LevelPassed)
        {
            FailPanel.SetActive(true);
        }
    }
    private void CloseAll()
    {
        PassPanel.SetActive(false);
        FailPanel.SetActive(false);
        Loading.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    internal void StartGame()
    {
        CloseAll();
        MainScreen.SetActive(true);
    }

    IEnumerator loadMainAsync()
    {

        Loading.gameObject.SetActive(true);
        yield return new WaitForSecondsRealtime(LoadingTime);

        if (FindObjectOfType<Ads>())
        {
            FindObjectOfType<Ads>().showVideoInter();
        }
        CloseAll();
        MainScreen.SetActive(true);
    }

    IEnumerator loadHomeAsync()
    {

        Loading.gameObject.SetActive(true);
        yield return new WaitForSecondsRealtime(LoadingTime);

        if (FindObjectOfType<Ads>())
        {
            FindObjectOfType<Ads>().showVideoInter();
        }
        CloseAll();
        MenuScreen.SetActive(true);
    }
}
