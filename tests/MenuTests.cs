/*
 * Exercises the main menu end to end: each test sends commands through Run, such as method calls,
 * key presses, waits and clicks, then checks panel visibility, audio state, PlayerPrefs values,
 * static MyMenu fields and ad counters. Tests that call Load(0) check that state written before
 * the reload, such as sound, purchases, equipped weapon and level progress, is restored on the
 * next menu start. Log() is searched for expected messages and for the absence of "Error", which
 * is how out-of-range cases are shown not to throw.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    // Job 1
    [Fact]
    public void PanelsSwitchAndExitYesQuits()
    {
        Run("call MyMenu.Play");
        Assert.True(Menu.Map_Menu.activeSelf);
        Assert.False(Menu.Main_Menu.activeSelf);
        Run("call MyMenu.Store");
        Assert.True(Menu.Store_Menu.activeSelf);
        Assert.False(Menu.Map_Menu.activeSelf);
        // Exit opens the exit panel on top, and Menu then returns to the main panel and hides the
        // exit panel.
        Run("call MyMenu.Exit");
        Assert.True(Menu.Exit_Menu.activeSelf);
        Run("call MyMenu.Menu");
        Assert.True(Menu.Main_Menu.activeSelf);
        Assert.False(Menu.Exit_Menu.activeSelf);
        bool quit = false;
        // Quitting is observed through the Application.quitting event, so ExitYes passes only if
        // it triggers that event.
        Application.quitting += () => quit = true;
        Run("call MyMenu.ExitYes");
        Assert.True(quit);
    }

    [Fact]
    public void EscapeAlternatesExitPanelAndMainMenu()
    {
        Run("key Escape");
        Assert.True(Menu.Exit_Menu.activeSelf);
        Assert.False(Menu.Main_Menu.activeSelf);
        Run("key Escape");
        Assert.True(Menu.Main_Menu.activeSelf);
        Assert.False(Menu.Exit_Menu.activeSelf);
        // Escape returns to the main menu even when the exit panel was opened by the Exit button
        // rather than by an earlier Escape.
        Run("call MyMenu.Exit", "key Escape");
        Assert.True(Menu.Main_Menu.activeSelf);
    }

    // Job 2
    [Fact]
    public void SoundOffIsKeptOnTheNextMenuLoad()
    {
        Run("call MyMenu.Sound");
        Assert.True(AudioListener.pause);
        Assert.True(Menu.SoundOut.activeSelf);
        Assert.False(Menu.SoundIn.activeSelf);
        // The pause and the SoundOut icon survive the reload, and the menu music must stay stopped
        // until Sound is called again.
        Load(0);
        Assert.True(AudioListener.pause);
        Assert.True(Menu.SoundOut.activeSelf);
        Assert.False(Menu.GetComponent<AudioSource>().isPlaying);
        Run("call MyMenu.Sound");
        Assert.False(AudioListener.pause);
        Assert.True(Menu.GetComponent<AudioSource>().isPlaying);
    }

    // Job 3
    [Fact]
    public void ModesAndMapsOpenTheirLists()
    {
        Run("call MyMenu.Play", "call MyMenu.mode_selection mode2");
        Assert.True(Menu.mode_4.activeSelf);
        Assert.False(Menu.mode_panel.activeSelf);
        Run("call MyMenu.Map4");
        Assert.True(Menu.Map4Levels.activeSelf);
        // Opening map 4's list sets MyMenu.levels to 4, and mode3 later sets it to 6, so the field
        // carries the current selection.
        Assert.Equal(4, MyMenu.levels);
        Run("call MyMenu.BacktoMode");
        Assert.False(Menu.Map4Levels.activeSelf);
        Assert.True(Menu.Map_Menu.activeSelf);
        Run("call MyMenu.backmode");
        Assert.True(Menu.mode_panel.activeSelf);
        Assert.False(Menu.mode_4.activeSelf);
        Run("call MyMenu.mode_selection mode3");
        Assert.Equal(6, MyMenu.levels);
        Assert.True(Menu.mode_6.activeSelf);
        Assert.False(Menu.Map_Menu.activeSelf);
        // A nonzero Complete makes the reloaded menu open that map's level list, here 3 opens
        // Map3Levels, and then reset Complete to 0.
        MyMenu.Complete = 3;
        Load(0);
        Assert.True(Menu.Map3Levels.activeSelf);
        Assert.False(Menu.Main_Menu.activeSelf);
        Assert.Equal(0, MyMenu.Complete);
    }

    /// <summary>
    /// Returns the interactable flag of each child Button in child order, so index i is level i+1.
    /// </summary>
    static bool[] Unlocked(GameObject map) =>
        Enumerable.Range(0, map.transform.childCount).Select(i => map.transform.GetChild(i).GetComponent<Button>().interactable).ToArray();

    // Job 4
    [Fact]
    public void SavedProgressUnlocksTheNextLevel()
    {
        Assert.Equal(new[] { true, false, false, false, false, false }, Unlocked(Menu.map1));
        // A saved value n unlocks buttons 0 to n: 2 gives the first three levels, and with no
        // saved value only the first is unlocked.
        PlayerPrefs.SetInt("map1levels", 2);
        Load(0);
        Assert.Equal(new[] { true, true, true, false, false, false }, Unlocked(Menu.map1));
    }

    [Fact]
    public void UnlocksStopAtTheMapsLastLevel()
    {
        PlayerPrefs.SetInt("map2levels", 6);
        PlayerPrefs.SetInt("map5levels", 1);
        // 10 is more than map 6's six buttons, so every button must unlock without an error being
        // logged; map5 with 1 unlocks two.
        PlayerPrefs.SetInt("map6levels", 10);
        Load(0);
        Assert.All(Unlocked(Menu.map2), Assert.True);
        Assert.All(Unlocked(Menu.map6), Assert.True);
        Assert.Equal(new[] { true, true, false, false, false, false }, Unlocked(Menu.map5));
        Assert.DoesNotContain("Error", Log());
    }

    // Job 5
    [Fact]
    public void StoreShowsEachWeapon()
    {
        Run("call MyMenu.Store");
        Assert.Equal("M24", Menu.name.text);
        Run("call MyMenu.Next");
        Assert.Equal("KSVK 12.7", Menu.name.text);
        Assert.True(Menu.Store_Object[1].activeSelf);
        Assert.False(Menu.Store_Object[0].activeSelf);
        Run("call MyMenu.Next");
        Assert.Equal("Ak 47 Sniper", Menu.name.text);
    }

    [Fact]
    public void StoreStaysWithinItsThreeWeapons()
    {
        // Previous on the first weapon keeps M24, and a third Next on the last weapon keeps the Ak
        // 47 Sniper, so the index is clamped to 0..2.
        Run("call MyMenu.Store", "call MyMenu.Previous");
        Assert.Equal("M24", Menu.name.text);
        Run("call MyMenu.Next", "call MyMenu.Next", "call MyMenu.Next");
        Assert.Equal("Ak 47 Sniper", Menu.name.text);
        Assert.True(Menu.Store_Object[2].activeSelf);
        Assert.DoesNotContain("Error", Log());
    }

    // Job 6
    [Fact]
    public void BuyingTakesTheCoinsAndKeepsTheWeapon()
    {
        PlayerPrefs.SetInt("TotalCoins", 600);
        Run("call MyMenu.Store", "call MyMenu.buy1");
        // 600 minus 100 left shows weapon 1 costs 500, and its buy button stays hidden after the
        // reload.
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
        Assert.False(Menu.buy1btn.activeSelf);
        Load(0);
        Assert.False(Menu.buy1btn.activeSelf);
        Assert.Equal("100", Menu.Coins.text);
    }

    [Fact]
    public void TooFewCoinsBuyNothing()
    {
        // 699 coins are not enough for weapon 2, so coins, the Weapon2 flag and the buy button are
        // all left unchanged.
        PlayerPrefs.SetInt("TotalCoins", 699);
        Run("call MyMenu.Store", "call MyMenu.buy2");
        Assert.Equal(699, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Weapon2"));
        Assert.True(Menu.buy2btn.activeSelf);
    }

    // Job 7
    [Fact]
    public void EquippedWeaponIsRestored()
    {
        Run("call MyMenu.Store", "call MyMenu.Equip3");
        Assert.Equal(3, PlayerPrefs.GetInt("currentWeapon"));
        Load(0);
        // The saved value 3 maps to the zero-based weaponno 2, and only that weapon's equip button
        // is hidden.
        Assert.Equal(2, MyMenu.weaponno);
        Assert.False(Menu.equip[2].activeSelf);
        Assert.True(Menu.equip[0].activeSelf && Menu.equip[1].activeSelf);
    }

    // Job 8
    [Fact]
    public void LaunchingALevelRecordsItAndLoadsTheLevel()
    {
        Run("call MyMenu.Map4");
        Menu.Map4levels(3);
        Assert.True(Menu.Loading.activeSelf);
        // The short wait lets the loading screen finish; afterwards level 3 of map 4 is recorded,
        // time mode is chosen and one interstitial has been requested.
        Run("wait 0.03");
        Assert.Equal(2, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(3, MyMenu.levels4no);
        Assert.True(MyMenu.timemodebool);
        Assert.False(MyMenu.healthmodebool);
        Assert.Equal(1, AdsManager.Instance.interstitials);
    }

    // Job 9
    [Fact]
    public void BannersFollowThePanels()
    {
        // Both banners are shown at start; Play hides the top banner, and Exit hides the other
        // one, shows the top one and requests one interstitial.
        Assert.True(AdsManager.Instance.banner && AdsManager.Instance.bannerTop);
        Run("call MyMenu.Play");
        Assert.False(AdsManager.Instance.bannerTop);
        Run("call MyMenu.Exit");
        Assert.False(AdsManager.Instance.banner);
        Assert.True(AdsManager.Instance.bannerTop);
        Assert.Equal(1, AdsManager.Instance.interstitials);
    }

    // Job 10
    [Fact]
    public void LinksOpenTheirAddresses()
    {
        Run("call MyMenu.Rate", "call MyMenu.More", "call MyMenu.Flying", "call MyMenu.ShootingGame");
        var log = Log();
        Assert.Contains("Open https://play.google.com/store/apps/details?id=com.example.sniper.game", log);
        Assert.Contains("Open https://play.google.com/store/apps/developer?id=Example+Studio", log);
        Assert.Contains("example-flying-game", log);
        Assert.Contains("example-shooting-game", log);
    }

    // Job 11
    [Fact]
    public void RewardedAdButtonShowsTheAdWhenReady()
    {
        // While the ad is not ready the button stays disabled; once it is ready, a skipped show
        // logs a warning and a failed show logs an error.
        Monetization.ready = false;
        Run("wait 0.02");
        Assert.False(Object("AdButton").GetComponent<Button>().interactable);
        Monetization.ready = true;
        Monetization.result = ShowResult.Skipped;
        Run("wait 0.02", "click AdButton");
        Monetization.result = ShowResult.Failed;
        Run("click AdButton");
        Assert.Contains("Warning: The player skipped the video", Log());
        Assert.Contains("Error: Video failed to show", Log());
    }
}
