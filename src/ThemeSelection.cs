/*
 * Theme selection screen: each theme button saves its name under Constants.THEME and, after
 * LoadingTime seconds of real time, replaces this screen with LevelScreen; Back returns to
 * MenuScreen the same way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class ThemeSelection : MonoBehaviour
{
    public GameObject LevelScreen;
    public GameObject MenuScreen;
    public float LoadingTime=2.0f;
    void Start()
    {
  
    }
  
    void Update()
    {
       
    }

    public void BtnClick_Back()
    {
      StartCoroutine(loadMenuAsync());
    }
    

    public void BtnClick_ForestTheme()
    {
      PlayerPrefs.SetString(Constants.THEME, "Forest");
      StartCoroutine(loadLevelAsync());
    }
    public void BtnClick_DesertTheme()
    {
      PlayerPrefs.SetString(Constants.THEME, "Desert");
      StartCoroutine(loadLevelAsync());
    }

    /// <summary>
    /// Real time is used, so the delay still passes while Time.timeScale is zero.
    /// </summary>
    IEnumerator loadLevelAsync(){
       
        yield return new WaitForSecondsRealtime (LoadingTime);
        gameObject.SetActive(false);
        LevelScreen.SetActive(true);
     }

     IEnumerator loadMenuAsync(){
       
        yield return new WaitForSecondsRealtime (LoadingTime);
        gameObject.SetActive(false);
        MenuScreen.SetActive(true);
     }



}
