/*
 * Runs one level while its object is enabled. On enable it reads the level, theme and tank from
 * PlayerPrefs and spawns the tank and the theme's level prefab at the object tagged Origin. It
 * then counts the active Enemy objects and moves the tank to the Spawnpoint. EnemyTankExplodes
 * counts down to a pass; GameOver stores the status, and after a real-time wait CloseAll tears the
 * level down before the game-over screen appears. Restarting disables and re-enables this object,
 * which runs Initialize again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    public GameObject Loading;

    public GameObject DesertTheme;
    public GameObject ForestTheme;


    public GameObject DesertLevelsPrefab;
    public GameObject ForestLevelsPrefab;

    public GameObject GameOverScreen;
    public GameObject MenuScreen;
    public GameObject PauseScreen;
    public GameObject CFreakCanvas;

    public Text EnemyCount;

    public GameObject[] PlayerTanksPrefabs;

    private GameObject Desert;
    private GameObject Forest;

    private GameObject Tank;




    public float LoadingTime = 2.0f;

    public int CurrentLevel = 1;

    private int UnlockedLevel;
    public string Theme = "Forest";
    private int CurrentTank = 1;

    /// <summary>
    /// Number of Enemy-tagged objects found when the level starts, lowered by one for each
    /// explosion.
    /// </summary>
    internal int TotalEnemyTanks;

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

    /// <summary>
    /// A timeScale of 0 freezes scaled time. The coroutines here wait with WaitForSecondsRealtime,
    /// so they still finish while the game is paused.
    /// </summary>
    public void BtnClick_Pause()
    {
        Time.timeScale = 0;
        CFreakCanvas.SetActive(false);
        PauseScreen.SetActive(true);

        if (FindObjectOfType<Ads>())
        {
            FindObjectOfType<Ads>().showVideoInter();
        }
    }

    public void BtnClick_Resume()
    {
        CFreakCanvas.SetActive(true);
        PauseScreen.SetActive(false);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Destroys the current level and tank at once. loadMainAsync then rebuilds them by re-enabling
    /// this object after the wait.
    /// </summary>
    public void BtnClick_Restart()
    {
        Destroy(Forest);
        Destroy(Desert);
        Destroy(Tank);
        Time.timeScale = 1;
        Loading.gameObject.SetActive(true);
        StartCoroutine(loadMainAsync());
    }

    public void BtnClick_Home()
    {
        Time.timeScale = 1;
        Loading.gameObject.SetActive(true);
        StartCoroutine(loadHomeAsync());
    }

    private void Initialize()
    {

        UnlockedLevel = PlayerPrefs.GetInt(Constants.MAXUNLOCKEDLEVEL, 1);
        CurrentLevel = PlayerPrefs.GetInt(Constants.CURRENTLEVEL, 1);
        Theme = PlayerPrefs.GetString(Constants.THEME, "Forest");
        CurrentTank = PlayerPrefs.GetInt(Constants.CURRENTTANK, 1);

        GameObject Origin = GameObject.FindGameObjectWithTag("Origin");

        // Tank numbers start at 1, so a CURRENTTANK of 1 picks element 0 of PlayerTanksPrefabs.
        Tank = Instantiate(PlayerTanksPrefabs[CurrentTank-1], Origin.transform.position, Origin.transform.rotation);

        if (Theme == "Forest") {
            ForestTheme.gameObject.SetActive(true);
        }
        else if (Theme == "Desert") {
            DesertTheme.gameObject.SetActive(true);
        }        

        if (Theme == "Forest")
        {
            Forest = Instantiate(ForestLevelsPrefab, Origin.transform.position, Origin.transform.rotation);
            Forest.SetActive(true);
  
            if (Forest.GetComponent<ActivateLevel>())
            {

                Forest.GetComponent<ActivateLevel>().ActivateTheLevel(CurrentLevel-1);
            }
        }
        else if (Theme == "Desert")
        {
            Desert = Instantiate(DesertLevelsPrefab, Origin.transform.position, Origin.transform.rotation);
            Desert.SetActive(true);
           

            if (Desert.GetComponent<ActivateLevel>())
            {

                // Desert levels are stored as 21 to 40, so the modulo maps level 21 to index 0 and
                // level 40 to index 19. The forest branch uses CurrentLevel-1 directly.
                Desert.GetComponent<ActivateLevel>().ActivateTheLevel((CurrentLevel - 1)%20);
            }
        }

        // The count is taken after the level has been activated, because FindGameObjectsWithTag
        // returns only active objects.
        TotalEnemyTanks = GameObject.FindGameObjectsWithTag("Enemy").Length;

        EnemyCount.text = TotalEnemyTanks.ToString();

        SpawnTank();

    }

    private void SpawnTank()
    {
        GameObject Spawnpoint = GameObject.FindGameObjectWithTag("Spawnpoint");
        Tank.transform.position = Spawnpoint.transform.position;
    }

    //Enemy Tank Explodes
    internal void EnemyTankExplodes()
    {
        TotalEnemyTanks--;

        EnemyCount.text = TotalEnemyTanks.ToString();

        // The last enemy ends the level as passed; with 3 enemies the count reaches 0 on the third
        // call.
        if (TotalEnemyTanks <= 0) {
            GameOver(true);
        }
    }

    //Stop Game
    internal void GameOver(bool LevelPassed = false)
    {
        // GameOver reads the status string written here when it is enabled and uses it to choose
        // its panel.
        if (LevelPassed)
        {
            PlayerPrefs.SetString(Constants.LEVELSTATUS, Constants.PASSED);
        }
        else if (!LevelPassed)
        {
            PlayerPrefs.SetString(Constants.LEVELSTATUS, Constants.FAILED);
        }

        StartCoroutine(loadGameOverAsync());
        //Start Post Game Screen
    }

    /// <summary>
    /// Tears down everything a level created: the tagged projectiles, the level instance, the tank,
    /// the theme objects and the pause screen. It also restores timeScale to 1, shows the CFreak
    /// canvas and disables this object, so the next enable builds a fresh level.
    /// </summary>
    private void CloseAll()
    {

        GameObject[] missiles = GameObject.FindGameObjectsWithTag("Missile");
        GameObject[] bombs = GameObject.FindGameObjectsWithTag("Bomb");
        GameObject[] bullets = GameObject.FindGameObjectsWithTag("Bullet");

        foreach (var item in missiles)
        {
            Destroy(item);
        }

        foreach (var item in bombs)
        {
            Destroy(item);
        }

        foreach (var item in bullets)
        {
            Destroy(item);
        }


        Time.timeScale = 1;
        Destroy(Desert);
        Destroy(Forest);

        Destroy(Tank);

        DesertTheme.gameObject.SetActive(false);
        ForestTheme.gameObject.SetActive(false);


        PauseScreen.SetActive(false);
        CFreakCanvas.SetActive(true);

        Loading.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    internal void StartGame()
    {
        CloseAll();
        gameObject.SetActive(true);

    }

    /// <summary>
    /// Waits LoadingTime seconds of real time, then closes the level and opens the game-over
    /// screen.
    /// </summary>
    IEnumerator loadGameOverAsync()
    {
        yield return new WaitForSecondsRealtime(LoadingTime);
        if (FindObjectOfType<Ads>())
        {
            FindObjectOfType<Ads>().showVideoInter();
        }
        CloseAll();
        GameOverScreen.SetActive(true);

    }

    IEnumerator loadGamePauseAsync()
    {
        yield return new WaitForSecondsRealtime(LoadingTime);
        if (FindObjectOfType<Ads>())
        {
            FindObjectOfType<Ads>().showVideoInter();
        }
        CloseAll();
        GameOverScreen.SetActive(true);

    }

    /// <summary>
    /// Home shows the menu after the teardown instead of re-enabling this object, so no new level
    /// is built.
    /// </summary>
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
    IEnumerator loadMainAsync()
    {
        Loading.gameObject.SetActive(true);
        yield return new WaitForSecondsRealtime(LoadingTime);
        if (FindObjectOfType<Ads>())
        {
            FindObjectOfType<Ads>().showVideoInter();
        }
        CloseAll();
        gameObject.SetActive(true);
    }
}
