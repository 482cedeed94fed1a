// The start, the menu, and the theme, level and tank screens, played through typed commands.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds its own state, starting with Scenes.Start either directly or through
/// Play.ToMenu, and then drives the game only with typed commands and PlayerPrefs, checking which
/// named objects are present.
/// </summary>
public class ScreenTests
{
    [Fact]
    public void SplashLeadsToTheMenuAndSavedCoinsStay()
    {
        Scenes.Start();
        PlayerPrefs.SetInt(Constants.COINS, 1200);
        // Four seconds in, the splash is still up; 1.1 seconds more brings the menu, so it appears
        // between 4 and 5.1 seconds, which is why Play.ToMenu waits 5.2.
        Play.Type("wait 4");
        Assert.True(Play.Shown("GameSplash"));
        Assert.False(Play.Shown("Menu"));
        Play.Type("wait 1.1");
        Assert.True(Play.Shown("Menu"));
        Assert.True(Play.Shown("Play"));
        // The 500 fallback is only used if the key is missing, so reading 1200 shows the value set
        // during the splash is kept.
        Assert.Equal(1200, PlayerPrefs.GetInt(Constants.COINS, 500));
    }

    [Fact]
    public void PlayOpensTheThemeScreenAfterLoading()
    {
        Play.ToMenu();
        // Loading after Play takes between 1.9 and 2.1 seconds: the menu is still present at 1.9
        // and gone after another 0.2.
        Play.Type("click Play", "wait 1.9");
        Assert.True(Play.Shown("Menu"));
        Play.Type("wait 0.2");
        Assert.False(Play.Shown("Menu"));
        Assert.True(Play.Shown("ThemeSelection"));
    }

    [Fact]
    public void RateUsAndMoreAppsOpenTheStore()
    {
        Play.ToMenu();
        // Said captures console output, so the store links are checked by the line the host prints
        // when a URL is opened.
        Assert.Contains("Opened market://details?id=com.example.tankbattle", Play.Said("click RateUs"));
        Assert.Contains("Opened https://play.google.com/store/apps/developer?id=Sample+Game+Studio", Play.Said("click MoreApps"));
    }

    [Fact]
    public void AnAdOnlineEarns500CoinsAndOfflineSaysNoAd()
    {
        Play.ToMenu();
        Assert.Contains("rewarded video shown", Play.Said("click WatchAd"));
        Assert.True(Play.Shown("CoinsEarned"));
        Play.Type("click Hide", "network off");
        Assert.False(Play.Shown("CoinsEarned"));
        // Offline, nothing containing "Ad:" is printed, so no ad is shown and the AdNotAvailable
        // panel appears instead.
        Assert.DoesNotContain("Ad:", Play.Said("click WatchAd"));
        Assert.True(Play.Shown("AdNotAvailable"));
        // The coin label is read on the tank screen: 500 to start plus one online reward of 500
        // gives 1000, so the offline click added nothing.
        Play.Type("click Hide", "click Play", "wait 2", "click Forest", "wait 2", "click Level1", "wait 2");
        Assert.False(Play.Shown("AdNotAvailable"));
        Assert.Equal("1000", Play.Text("Coins"));
    }

    [Fact]
    public void UnlockAllOpensTanksOneToFiveAndTheForestLevels()
    {
        Play.ToMenu();
        Play.Type("click UnlockAll", "click Play", "wait 2", "click Forest", "wait 2");
        Assert.True(Play.Find("Level20").GetComponent<Button>().interactable);
        Play.Type("click Level20", "wait 2");
        // The loop checks six tanks, one per Next click: tanks 1 to 5 are owned and show
        // PlayPanel, while tank 6 is not.
        for (int tank = 1; tank <= 6; tank++)
        {
            Assert.Equal(tank <= 5, Play.Shown("PlayPanel"));
            Play.Type("click Next");
        }
    }

    [Fact]
    public void ResetClearsTheProgress()
    {
        Play.ToMenu();
        // Reset runs after UnlockAll, so Level2 locked and tank 1 back on BuyPanel show that both
        // the level mark and the purchases were cleared.
        Play.Type("click UnlockAll", "click Reset", "click Play", "wait 2", "click Forest", "wait 2");
        Assert.False(Play.Find("Level2").GetComponent<Button>().interactable);
        Play.Type("click Level1", "wait 2");
        Assert.True(Play.Shown("BuyPanel"));
    }

    [Fact]
    public void ThemesOpenTheirPanelAndBackGoesToTheScreenBefore()
    {
        Play.ToMenu();
        Play.Type("click Play", "wait 2", "click Desert", "wait 2");
        Assert.Equal("Desert", PlayerPrefs.GetString(Constants.THEME, ""));
        Assert.True(Play.Shown("DesertPanel"));
        Assert.False(Play.Shown("ForestPanel"));
        Play.Type("click Back", "wait 2", "click Forest", "wait 2");
        Assert.True(Play.Shown("ForestPanel"));
        Assert.False(Play.Shown("DesertPanel"));
        // The first Back leaves the forest panel and the second leaves theme selection.
        Play.Type("click Back", "wait 2", "click Back", "wait 2");
        Assert.True(Play.Shown("Menu"));
        Assert.False(Play.Shown("ThemeSelection"));
    }

    [Fact]
    public void LevelButtonsOpenUpToTheUnlockMark()
    {
        Play.ToMenu();
        // The mark is set before the level screen opens, because the buttons read it when that
        // screen is built.
        PlayerPrefs.SetInt(Constants.MAXUNLOCKEDLEVEL, 3);
        Play.Type("click Play", "wait 2", "click Forest", "wait 2");
        Assert.Equal("LEVEL 20", Play.Text("Level20"));
        Assert.True(Play.Find("Level3").GetComponent<Button>().interactable);
        Assert.False(Play.Find("Level4").GetComponent<Button>().interactable);
        // Clicking a locked level only prints a message, and the level screen stays.
        Assert.Contains("Level4 is locked", Play.Said("click Level4", "wait 2"));
        Assert.True(Play.Shown("LevelSelection"));
        Play.Type("click Level3", "wait 2");
        Assert.Equal(3, PlayerPrefs.GetInt(Constants.CURRENTLEVEL, 0));
        Assert.True(Play.Shown("TankSelection"));
    }

    [Fact]
    public void DesertLevelsAreStoredTwentyOnAndOpenTwentyOn()
    {
        Play.ToMenu();
        Play.Type("click UnlockAll", "click Play", "wait 2", "click Desert", "wait 2");
        // UnlockAll leaves desert Level1 locked, so its mark is below 21.
        Assert.False(Play.Find("Level1").GetComponent<Button>().interactable);
        PlayerPrefs.SetInt(Constants.MAXUNLOCKEDLEVEL, 22);
        // The panel is reopened so its buttons read the new mark of 22: Level2 needs 22 and opens,
        // Level3 needs 23 and stays locked.
        Play.Type("click Back", "wait 2", "click Desert", "wait 2");
        Assert.True(Play.Find("Level2").GetComponent<Button>().interactable);
        Assert.False(Play.Find("Level3").GetComponent<Button>().interactable);
        Play.Type("click Level2", "wait 2");
        // The desert Level2 is stored as 20 + 2 = 22.
        Assert.Equal(22, PlayerPrefs.GetInt(Constants.CURRENTLEVEL, 0));
    }

    [Fact]
    public void NextAndPreviousBrowseTheTanksAndHideAtTheEnds()
    {
        Play.ToTankScreen();
        Assert.False(Play.Shown("Previous"));
        Play.Type("click Next");
        Assert.True(Play.Shown("Tank2"));
        Assert.False(Play.Shown("Tank1"));
        Assert.Equal("800", Play.Text("Price"));
        // Tank 2 shows price 800 and an ammo bar filled to 0.7.
        Assert.Equal(0.7f, Play.Find("Ammo").GetComponent<Image>().fillAmount);
        // Seven more Next clicks move from tank 2 to tank 9, the last one, where Next is hidden.
        Play.Type("click Next", "click Next", "click Next", "click Next", "click Next", "click Next", "click Next");
        Assert.True(Play.Shown("Tank9"));
        Assert.Equal("6000", Play.Text("Price"));
        Assert.False(Play.Shown("Next"));
        // Eight Previous clicks return from tank 9 to tank 1.
        Play.Type("click Previous", "click Previous", "click Previous", "click Previous", "click Previous", "click Previous", "click Previous", "click Previous");
        Assert.True(Play.Shown("Tank1"));
        Assert.True(Play.Shown("Next"));
        Assert.False(Play.Shown("Previous"));
        Play.Type("click Next", "click Next", "click Next", "click Next", "click Next", "click Next", "click Next", "click Next");
        // Leaving the screen while tank 9 is shown and reopening it starts again at tank 1.
        Play.Type("click Back", "wait 2", "click Level1", "wait 2");
        Assert.True(Play.Shown("Tank1"));
        Assert.True(Play.Shown("Next"));
    }

    [Fact]
    public void BuyingTakesThePriceAndTooFewCoinsOpenThePopup()
    {
        Play.ToTankScreen();
        // Buying tank 1 uses up the 500 starting coins, leaving 0.
        Play.Type("click Buy");
        Assert.Equal("0", Play.Text("Coins"));
        Assert.True(Play.Shown("PlayPanel"));
        Assert.False(Play.Shown("BuyPanel"));
        // Tank 2 costs 800, more than the 0 coins left, so the LessCoins popup replaces the Tanks
        // panel and tank 2's purchase entry stays 0.
        Play.Type("click Next", "click Buy");
        Assert.True(Play.Shown("LessCoins"));
        Assert.False(Play.Shown("Tanks"));
        Assert.Equal(0, PlayerPrefs.GetInt(Constants.BUYTANK + 2, 0));
        Play.Type("click Close");
        Assert.True(Play.Shown("Tanks"));
        Assert.False(Play.Shown("LessCoins"));
    }

    [Fact]
    public void WatchVideoEarnsCoinsOnlineAndSaysNoAdOffline()
    {
        Play.ToTankScreen();
        Play.Type("click WatchVideo");
        Assert.True(Play.Shown("EarnedCoins"));
        // The reward adds 500 to the starting 500.
        Assert.Equal("1000", Play.Text("Coins"));
        Play.Type("click Close", "network off", "click WatchVideo");
        Assert.True(Play.Shown("NoAd"));
        Assert.Equal("1000", Play.Text("Coins"));
    }

    [Fact]
    public void SelectStoresTheTankAndOpensTheGameAndBackReturnsToTheLevels()
    {
        Play.ToMenu();
        // UnlockAll makes tank 2 owned, so Select works on it without buying.
        Play.Type("click UnlockAll", "click Play", "wait 2", "click Forest", "wait 2", "click Level1", "wait 2", "click Back", "wait 2");
        Assert.True(Play.Shown("LevelSelection"));
        Assert.False(Play.Shown("TankSelection"));
        Play.Type("click Level1", "wait 2", "click Next", "click Select", "wait 2");
        Assert.Equal(2, PlayerPrefs.GetInt(Constants.CURRENTTANK, 0));
        Assert.True(Play.Shown("GamePlay"));
        // The chosen tank is created from its prefab, and the created object carries Unity's
        // "(Clone)" suffix.
        Assert.True(Play.Shown("PlayerTank2(Clone)"));
    }

    [Fact]
    public void DisplayTanksTurnOnTheirStand()
    {
        Play.ToTankScreen();
        float before = Play.Find("Tank1").transform.eulerAngles.y;
        Play.Type("wait 1");
        // The stand turns the tank 5 degrees per second, checked to one decimal place.
        Assert.Equal(before + 5, Play.Find("Tank1").transform.eulerAngles.y, 1);
    }
}
