/*
 * Drives the level-select screen. Each enable reads the highest unlocked level and the theme from
 * PlayerPrefs, labels the buttons LEVEL 1 upward and enables as many buttons as that theme has
 * levels unlocked. It then shows the theme's panel. A level click stores the chosen level as the
 * current level and, after a real-time wait, hands over to the tank screen; Back returns to the
 * theme screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
    public Button[] LevelButton;
    public GameObject DesertPanel;
    public GameObject ForestPanel;

    public GameObject Loading;
    public GameObject TankScreen;
    public GameObject ThemeScreen;

    private int unlockLevelNum;

    public float LoadingTime = 2.0f;

    public int levelNum = 1;

    GameObject[] Enemies;

    string Theme = "Forest";


    // Use this for initialization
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

    public void StartGame(int level)
    {
        print(level);
    }

    /// <summary>
    /// n is the button's level within the theme. Desert buttons add 20, so button 3 stores level
    /// 23, which GamePlay later maps back to desert index 2.
    /// </summary>
    public void BtnClickSetLevel(int n)
    {
        if(Theme == "Desert")
        {
            n += 20;
        }
            levelNum = n;
        PlayerPrefs.SetInt(Constants.CURRENTLEVEL, levelNum);

        StartCoroutine(loadTankAsync());
    }

    public void BtnClick_Back()
    {
        StartCoroutine(loadThemeAsync());
    }

    private void Initialize()
    {
        unlockLevelNum = PlayerPrefs.GetInt(Constants.MAXUNLOCKEDLEVEL, 1);
        // Defaults to 1 when nothing is saved, so a first run opens only the first button.
        levelNum = unlockLevelNum;


        Theme = PlayerPrefs.GetString(Constants.THEME, "Forest");
        if (Theme == "Desert")
        {
            // Desert button n is level n+20, so it opens only once level n+20 is unlocked.
            unlockLevelNum -= 20;
        }


        Enemies = GameObject.FindGameObjectsWithTag("Enemy");

        //unlock Levels
        unlockLevels(unlockLevelNum, LevelButton);

        if(Theme == "Forest")
        {
            for (int i=0; i < LevelButton.Length; i++)
            {
                LevelButton[i].GetComponentInChildren<Text>().text = "LEVEL " +(i+1);
            }
            ForestPanel.SetActive(true);

        }

        else if (Theme == "Desert")
        {
            for (int i = 0; i < LevelButton.Length; i++)
            {
                LevelButton[i].GetComponentInChildren<Text>().text = "LEVEL " + (i+1);
            }
            DesertPanel.SetActive(true);
        }

        unlockLevels(unlockLevelNum, LevelButton);

    }

    /// <summary>
    /// Enables the first unlockLevelNum buttons and disables the rest, capped at the array length.
    /// With 5 unlocked and 20 buttons, buttons 0 to 4 open and 5 to 19 stay locked; a count of 0 or
    /// less locks every button.
    /// </summary>
    private void unlockLevels(int unlockLevelNum,Button[] LevelButton)
    {
        int i = 0;

            for ( i = 0; i < unlockLevelNum && i < LevelButton.Length; i++)
            {
                LevelButton[i].interactable = true;
            }

            for (; i < LevelButton.Length; i++)
            {
                LevelButton[i].interactable = false;
            }
        
       
    }

    /// <summary>
    /// Hides both panels, the loading object and this screen, so only the theme's panel is shown on
    /// the next enable.
    /// </summary>
    private void CloseAll()
    {

        DesertPanel.SetActive(false);
        ForestPanel.SetActive(false);
        Loading.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    IEnumerator loadTankAsync()
    {
        yield return new WaitForSecondsRealtime(LoadingTime);
        CloseAll();
        TankScreen.SetActive(true);

    }

    IEnumerator loadThemeAsync()
    {
        yield return new WaitForSecondsRealtime(LoadingTime);
        CloseAll();
        ThemeScreen.SetActive(true);

    }
}
