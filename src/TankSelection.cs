/*
 * Drives the tank selection screen: it shows one model from Tanks at a time, lets the player step
 * through them, buy one with coins kept in PlayerPrefs or earn coins from a rewarded video, then
 * switches to the main or level screen after a loading delay. CurrentTank is 1-based, so every
 * array access uses CurrentTank-1. Initialize runs on each OnEnable and fills TankPrice and
 * TotalTanks, which the Next, Previous and Buy handlers depend on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class TankSelection : MonoBehaviour
{
    string[] TankName = {"Viper", "Roamer", "Phantom", "Paladin", "Warrior", "The Hunter", "Twister", "Crusader", "The Guardian"};
    public GameObject Loading;
    public GameObject LevelScreen;
    public GameObject MainScreen;
    public GameObject Popup_LessCoins;
    public GameObject Popup_EarnedCoins;
    public GameObject Popup_NoAd;
    public Image Zoom;
    public Image Damage;
    public Image Reload;
    public Image Ammo;
    public GameObject BuyPanel;
    public GameObject PlayPanel;
    public Text priceTxt;
    public Text coinsTxt;
    public GameObject TanksObject;
    public GameObject NextBtn;
    public GameObject PreviousBtn;
    /// <summary>
    /// Tank models in display order; index i holds tank number i+1, and only one is meant to be
    /// active at a time.
    /// </summary>
    public GameObject[] Tanks;

    /// <summary>
    /// Highest tank number the Next button may reach, read from PlayerPrefs in Initialize with
    /// Tanks.Length as the default.
    /// </summary>
    int TotalTanks=1;
    int[] TankPrice;
    int CurrentTank=1;
    int totalCoins;

    public float LoadingTime=2.0f;

    void Start()
    {
  
    }
  
    void Update()
    {
       
    }

    void OnEnable(){
      Initialize();
      
    }

    /// <summary>
    /// Buys the shown tank when the saved balance, 500 if none is saved, is at least its price, so
    /// a price equal to the balance is allowed. For example, a price of 300 with 500 coins stores
    /// the BUYTANK flag for this tank and saves 200. Otherwise the tank view is hidden behind the
    /// low-coins popup.
    /// </summary>
    public void BtnClick_BuyTank()
    {
      int currentSelectedTankPrice=Constants.getPrice(CurrentTank);
      totalCoins=PlayerPrefs.GetInt(Constants.COINS,500);
      if(currentSelectedTankPrice>totalCoins){
        TanksObject.SetActive(false);
        Popup_LessCoins.SetActive(true);
      }
      else
      {
        PlayerPrefs.SetInt(Constants.BUYTANK+CurrentTank, 1);

        totalCoins=PlayerPrefs.GetInt(Constants.COINS,500);
        totalCoins=totalCoins-currentSelectedTankPrice;
        PlayerPrefs.SetInt(Constants.COINS, totalCoins);
        coinsTxt.text =string.Empty+ totalCoins.ToString();
        BuyPanel.SetActive(false);
        PlayPanel.SetActive(true);
      }
      
    }

    /// <summary>
    /// Moves to the next tank only within TotalTanks, swapping the active model and refreshing
    /// price, stats and buy state. With TotalTanks 3, moving from 2 to 3 hides NextBtn because 4
    /// would exceed the limit.
    /// </summary>
    public void BtnClick_NextTank()
    {
      if(CurrentTank+1<=TotalTanks)
      {
        Tanks[CurrentTank-1].SetActive(false);
        CurrentTank++;
        Tanks[CurrentTank-1].SetActive(true);

        priceTxt.text=TankPrice[CurrentTank-1].ToString();

        PreviousBtn.SetActive(true);
        if((CurrentTank+1)>TotalTanks){
          NextBtn.SetActive(false);
        }
        IsTankBought();
        SetImageFillRate(CurrentTank);

      }
     
    }
    /// <summary>
    /// Mirrors BtnClick_NextTank; reaching tank 1 hides PreviousBtn.
    /// </summary>
    public void BtnClick_PreviousTank()
    {

      if (CurrentTank-1>=1)
      {
        Tanks[CurrentTank-1].SetActive(false);
        CurrentTank--;
        Tanks[CurrentTank-1].SetActive(true);
        priceTxt.text=TankPrice[CurrentTank-1].ToString();
        NextBtn.SetActive(true);
        if((CurrentTank-1)<1){
          PreviousBtn.SetActive(false);
        }
        IsTankBought();
        SetImageFillRate(CurrentTank);
      }

    }

    /// <summary>
    /// Needs an Ads object in the scene, otherwise only the popups close. When a rewarded video is
    /// available, 500 coins are added to the saved balance as soon as the video is requested;
    /// otherwise the no-ad popup is shown.
    /// </summary>
    public void BtnClick_WatchVideo()
    {
      BtnClick_ClosePopUp();
      if(FindObjectOfType<Ads>())
      {
          if(Advertisements.Instance.IsRewardVideoAvailable())
          {
            FindObjectOfType<Ads>().showRewardedVideo();
            TanksObject.SetActive(false);
            Popup_EarnedCoins.SetActive(true);
            totalCoins=PlayerPrefs.GetInt(Constants.COINS,500);
            totalCoins=totalCoins+500;
            PlayerPrefs.SetInt(Constants.COINS, totalCoins);
            coinsTxt.text =string.Empty+ totalCoins.ToString();

          }
          else
          {
            TanksObject.SetActive(false);
            Popup_NoAd.SetActive(true);
          }
        
      }

    }
    public void BtnClick_ClosePopUp()
    {
      Popup_LessCoins.SetActive(false);
      Popup_EarnedCoins.SetActive(false);
      Popup_NoAd.SetActive(false);
      TanksObject.SetActive(true);
    }

    /// <summary>
    /// Saves the chosen tank number, then hides its model and starts the delayed switch to the main
    /// screen.
    /// </summary>
    public void BtnClick_SelectTank()
    {
      PlayerPrefs.SetInt(Constants.CURRENTTANK, CurrentTank);
      Tanks[CurrentTank-1].SetActive(false);
      StartCoroutine(loadGame());
    }

    public void BtnClick_Back()
    {
      Tanks[CurrentTank-1].SetActive(false);
      StartCoroutine(loadLevelSelection());
    }

    /// <summary>
    /// Sets the four stat bars for a tank number, each fill between 0 and 1; numbers outside 1 to 7
    /// leave the bars at their previous values.
    /// </summary>
    void SetImageFillRate(int index)
    {
      switch (index)
      {
        case 1:
            Zoom.fillAmount=0.2f;
            Damage.fillAmount=0.5f;
            Reload.fillAmount=0.3f;
            Ammo.fillAmount=0.4f;
          break;

          case 2:
            Zoom.fillAmount=0.3f;
            Damage.fillAmount=0.4f;
            Reload.fillAmount=0.2f;
            Ammo.fillAmount=0.7f;
          break;
          case 3:
            Zoom.fillAmount=0.6f;
            Damage.fillAmount=0.6f;
            Reload.fillAmount=0.3f;
            Ammo.fillAmount=0.5f;
          break;

          case 4:
            Zoom.fillAmount=0.4f;
            Damage.fillAmount=0.8f;
            Reload.fillAmount=0.5f;
            Ammo.fillAmount=0.6f;
          break;
          case 5:
            Zoom.fillAmount=1f;
            Damage.fillAmount=0.9f;
            Reload.fillAmount=0.7f;
            Ammo.fillAmount=0.5f;
           break;

           case 6:
            Zoom.fillAmount=0.3f;
            Damage.fillAmount=0.4f;
            Reload.fillAmount=0.2f;
            Ammo.fillAmount=0.7f;
          break;
          case 7:
            Zoom.fillAmount=0.6f;
            Damage.fillAmount=0.6f;
            Reload.fillAmount=0.3f;
            Ammo.fillAmount=0.5f;
            break;
      }
    }

    /// <summary>
    /// Rebuilds the view: a price is cached for every model at index i for tank i+1, tank 1 is
    /// shown with its price, and PreviousBtn is hidden since no tank comes before it.
    /// </summary>
    void Initialize(){
      TotalTanks=PlayerPrefs.GetInt(Constants.TOTALTANKS,Tanks.Length);
      CurrentTank=PlayerPrefs.GetInt(Constants.CURRENTTANK,1);

      CurrentTank=1;//changed to 1 always ,,to set first tank active in inspector

      totalCoins=PlayerPrefs.GetInt(Constants.COINS,500);
      coinsTxt.text =totalCoins+string.Empty;
      TanksObject.SetActive(true);
      TankPrice=new int [Tanks.Length];
      for (int i = 0; i < Tanks.Length; i++)
      {
        TankPrice[i]=Constants.getPrice(i+1);

      }
        Tanks[0].SetActive(true);
        priceTxt.text =Constants.getPrice(1).ToString();
        PreviousBtn.SetActive(false);
        NextBtn.SetActive(true);
        IsTankBought();
        SetImageFillRate(CurrentTank);
    }
    /// <summary>
    /// Chooses the buy or play panel from the saved flag for CurrentTank; 1 means bought, and any
    /// other value, including an unset key, means not bought.
    /// </summary>
    void IsTankBought(){
      int isBought=PlayerPrefs.GetInt(Constants.BUYTANK+CurrentTank,0);
      //bought
      if(isBought==1)
      {
        BuyPanel.SetActive(false);
        PlayPanel.SetActive(true);
      }
      //not bought
      else 
      {
        BuyPanel.SetActive(true);
        PlayPanel.SetActive(false);
      }
    }

      /// <summary>
      /// Hides every popup, the loading view and this screen itself, leaving the caller to activate
      /// the next screen.
      /// </summary>
      private void CloseAll(){
         Popup_LessCoins.SetActive(false);
         Popup_EarnedCoins.SetActive(false);
         Popup_NoAd.SetActive(false);
         TanksObject.SetActive(false);
         Loading.gameObject.SetActive(false);
         gameObject.SetActive(false); //disable TankSelection Object
      }

     /// <summary>
     /// WaitForSecondsRealtime lets the LoadingTime delay pass even when Time.timeScale is zero.
     /// </summary>
     IEnumerator loadGame(){
        Loading.SetActive(true);
        yield return new WaitForSecondsRealtime (LoadingTime);
        CloseAll();
        MainScreen.SetActive(true);
     }

     /// <summary>
     /// Same as loadGame, but it hides the tank view first and ends on LevelScreen.
     /// </summary>
     IEnumerator loadLevelSelection(){
        TanksObject.SetActive(false);
        Loading.SetActive(true);
        yield return new WaitForSecondsRealtime (LoadingTime);
        CloseAll();
        LevelScreen.SetActive(true);
     }



}
