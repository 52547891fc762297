/*
 * Drives the main menu scene: it switches which top-level panel is visible, restores the sound and
 * weapon choices from PlayerPrefs, and unlocks level buttons on six maps from stored progress.
 * Awake sets up audio from the "sound" key. Start then reads the static Complete value to reopen
 * one map's level list, resets it to 0 and enables level buttons. Each level-launch handler stores
 * the picked level in one of six static fields, zeroes the others, sets the static mode flags and
 * loads scene index 2, and the static fields outlive that load. Update keeps the top banner in
 * step with the visible panel, fills the store text from index, and toggles the exit panel on
 * Escape using isQuit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Needs an AudioSource on the same GameObject, because Awake fetches it with GetComponent and
/// later methods call Play and Stop on it without a null check.
/// </summary>
public class MyMenu : MonoBehaviour
{

    /// <summary>
    /// Main_Menu, Map_Menu, Store_Menu and Exit_Menu are the top-level panels, and most handlers
    /// leave at most one of them visible.
    /// </summary>
    public GameObject Main_Menu;

    public GameObject Map_Menu;

    public GameObject Store_Menu;

    public GameObject Exit_Menu;

    /// <summary>
    /// Every level-launch handler shows this panel before the scene load, and Update keeps the top
    /// banner up while it is active.
    /// </summary>
    public GameObject Loading;

    /// <summary>
    /// Each map has one level-list panel; Start shows one of them when Complete is 1 to 6, and the
    /// BacktoMode handlers hide all six.
    /// </summary>
    public GameObject Map1Levels;
    public GameObject Map2Levels;
    public GameObject Map3Levels;
    public GameObject Map4Levels;
    public GameObject Map5Levels;
    public GameObject Map6Levels;

    /// <summary>
    /// These containers hold the level buttons; Start unlocks children by index from 0 upward, so
    /// child order must match level order.
    /// </summary>
    public GameObject map1;
    public GameObject map2;
    public GameObject map3;
    public GameObject map4;
    public GameObject map5;
    public GameObject map6;

    /// <summary>
    /// A buy button is hidden for good once its Weapon1 or Weapon2 key holds 1, both in Start and
    /// right after a purchase.
    /// </summary>
    public GameObject buy1btn;
    public GameObject buy2btn;
    public GameObject Coinspanel;

    /// <summary>
    /// Next and Previous step through these store previews with index kept in 0..2, so at least
    /// three entries are needed.
    /// </summary>
    public GameObject[] Store_Object;

    /// <summary>
    /// These are the equip buttons: the one for the current weapon is hidden and the other two are
    /// shown, and indexes 0 to 2 are used directly.
    /// </summary>
    public GameObject[] equip;

    /// <summary>
    /// Always shows the stored TotalCoins value, refreshed in Start and after each purchase.
    /// </summary>
    public Text Coins;
    /// <summary>
    /// Update writes name, firetype, firerate and magzinesize every frame from index while the
    /// store is open.
    /// </summary>
    public Text name;
    public Text firetype;
    public Text firerate;
    public Text kickpower;
    public Text magzinesize;
    public Text SentVal;

    /// <summary>
    /// This is the position of the visible store preview; it starts at 0 and only Next and Previous
    /// change it, within 0..2.
    /// </summary>
    int index;
    public Slider slidVal;
    public GameObject SoundIn, SoundOut;
    public AudioClip Soundclip, VoiceClip;
    AudioSource source;

    /// <summary>
    /// Flipped by Escape, Exit and Menu. Escape shows Main_Menu when this is true and Exit_Menu
    /// when it is false, then flips it.
    /// </summary>
    bool isQuit;

    /// <summary>
    /// Map1 to Map6 set this to the number of the map whose level list is open, and mode_selection
    /// sets it to 6 for "mode3".
    /// </summary>
    public static int levels;
    /// <summary>
    /// These are static so they survive the load of scene 2. A launch handler puts the picked level
    /// in one levelsno field and sets the rest to 0. Complete values 1 to 6 make Start reopen that
    /// map's list. weaponno is 0 to 2 for the equipped weapon.
    /// </summary>
    public static int levelsno, levels2no, levels3no, levels4no, levels5no, levels6no, Complete, weaponno;

    private void Awake()
    {
        // Writes TotalCoins back with its current value, which is 0 when the key is missing, so
        // the key exists from then on.
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins"));
        source = GetComponent<AudioSource>();

        // The -1 default tells a first launch apart from a stored 0, which means muted; a first
        // launch acts as sound on and stores 1, so later launches take the next branch.
        if (PlayerPrefs.GetInt("sound", -1) == -1)
        {
            AudioListener.pause = false;
            SoundIn.SetActive(true);
            SoundOut.SetActive(false);
            source.clip = Soundclip;
            source.Play();
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.pause = false;
            SoundOut.SetActive(false);
            SoundIn.SetActive(true);
            source.clip = Soundclip;
            source.Play();

        }
        else
        {
            // Muted: AudioListener.pause silences all audio, and the menu music is not started.
            AudioListener.pause = true;
            SoundOut.SetActive(true);
            SoundIn.SetActive(false);
        }

    }
    /// <summary>
    /// mode_1 to mode_6 are the groups that mode_selection shows. mode_panel is the mode chooser,
    /// and back_mode and back_menu swap which back button is visible.
    /// </summary>
    public GameObject mode_1;
    public GameObject mode_2;
    public GameObject mode_3;
    public GameObject mode_4;
    public GameObject mode_5;
    public GameObject mode_6;
    public GameObject mode_panel;
    public GameObject back_mode;
    public GameObject back_menu;

    /// <summary>
    /// The level-launch handlers set these static flags before loading the game scene, and Start
    /// clears both so each menu visit begins with neither set.
    /// </summary>
    public static bool timemodebool = false;
    public static bool healthmodebool = false;

    void Start()
    {
        // Time.timeScale is global and persists across scene loads, so it is set back to normal
        // speed here.
        Time.timeScale = 1;
        timemodebool= false;
        healthmodebool= false;
        AdsManager.Instance.hideBannertop();
        AdsManager.Instance.showBanner();
        // A 0 here means the key is absent, that is, a first run. Weapon 0 is equipped by default,
        // and because currentWeapon is still 0 none of the branches below match, so this default
        // stays.
        if (PlayerPrefs.GetInt("1stintall") == 0)
        {
            equip[0].SetActive(false);
            equip[1].SetActive(true);
            equip[2].SetActive(true);
            weaponno = 0;
            PlayerPrefs.SetInt("1stintall", 1);
        }

        // Maps the stored currentWeapon 1..3 to weaponno 0..2 and hides the matching equip button;
        // any other value leaves the buttons as the scene set them.
        if (PlayerPrefs.GetInt("currentWeapon") == 1)
        {
            equip[0].SetActive(false);
            equip[1].SetActive(true);
            equip[2].SetActive(true);
            weaponno = 0;
        }
        else if (PlayerPrefs.GetInt("currentWeapon") == 2)
        {
            equip[1].SetActive(false);
            equip[0].SetActive(true);
            equip[2].SetActive(true);
            weaponno = 1;
        }
        else if (PlayerPrefs.GetInt("currentWeapon") == 3)
        {
            equip[2].SetActive(false);
            equip[0].SetActive(true);
            equip[1].SetActive(true);
            weaponno = 2;
        }

        Coins.text = PlayerPrefs.GetInt("TotalCoins").ToString();

        if (PlayerPrefs.GetInt("Weapon1") == 1)
        {
            buy1btn.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Weapon2") == 1)
        {
            buy2btn.SetActive(false);
        }

        // Complete 0 shows the main menu. Values 1 to 6 hide the four panels, open that map's
        // level list and reset Complete to 0, so the next menu load opens the main menu. Maps 1 to
        // 3 also show mode_1..3, maps 4 and 5 show mode_3 and mode_4, and map 6 shows no mode
        // group. Any other value leaves the panels as the scene set them.
        if (Complete == 0)
        {
            Main_Menu.SetActive(true);
            Map_Menu.SetActive(false);
            Store_Menu.SetActive(false);
            Exit_Menu.SetActive(false);
        }
        else if (Complete == 1)
        {
            Main_Menu.SetActive(false);
            Map_Menu.SetActive(false);
            Store_Menu.SetActive(false);
            Exit_Menu.SetActive(false);
            Map1Levels.SetActive(true);
            Map2Levels.SetActive(false);
            mode_1.SetActive(true);
            mode_2.SetActive(true);
            mode_3.SetActive(true);
            Complete = 0;
        }
        else if (Complete == 2)
        {
            Main_Menu.SetActive(false);
            Map_Menu.SetActive(false);
            Store_Menu.SetActive(false);
            Exit_Menu.SetActive(false);
            Map1Levels.SetActive(false);
            Map2Levels.SetActive(true);
            Map3Levels.SetActive(false);
            Map4Levels.SetActive(false);
            Map5Levels.SetActive(false);
            Map6Levels.SetActive(false);
            mode_1.SetActive(true);
            mode_2.SetActive(true);
            mode_3.SetActive(true);
            Complete = 0;
        }
        else if (Complete == 3)
        {
            Main_Menu.SetActive(false);
            Map_Menu.SetActive(false);
            Store_Menu.SetActive(false);
            Exit_Menu.SetActive(false);
            Map1Levels.SetActive(false);
            Map2Levels.SetActive(false);
            Map4Levels.SetActive(false);
            Map5Levels.SetActive(false);
            Map3Levels.SetActive(true);
            Map6Levels.SetActive(false);
            mode_1.SetActive(true);
            mode_2.SetActive(true);
            mode_3.SetActive(true);
            Complete = 0;
        }
        else if (Complete == 4)
        {
            Main_Menu.SetActive(false);
            Map_Menu.SetActive(false);
            Store_Menu.SetActive(false);
            Exit_Menu.SetActive(false);
            Map1Levels.SetActive(false);
            Map2Levels.SetActive(false);
            Map3Levels.SetActive(false);
            Map4Levels.SetActive(true);
            Map5Levels.SetActive(false);
            Map6Levels.SetActive(false);
            mode_3.SetActive(true);
            mode_4.SetActive(true);
            Complete = 0;
        }
        else if (Complete == 5)
        {
            Main_Menu.SetActive(false);
            Map_Menu.SetActive(false);
            Store_Menu.SetActive(false);
            Exit_Menu.SetActive(false);
            Map1Levels.SetActive(false);
            Map2Levels.SetActive(false);
            Map3Levels.SetActive(false);
            Map4Levels.SetActive(false);
            Map6Levels.SetActive(false);
            Map5Levels.SetActive(true);
            mode_3.SetActive(true);
            mode_4.SetActive(true);
            Complete = 0;
        }
        else if (Complete == 6)
        {
            Main_Menu.SetActive(false);
            Map_Menu.SetActive(false);
            Store_Menu.SetActive(false);
            Exit_Menu.SetActive(false);
            Map1Levels.SetActive(false);
            Map2Levels.SetActive(false);
            Map3Levels.SetActive(false);
            Map4Levels.SetActive(false);
            Map5Levels.SetActive(false);
            Map6Levels.SetActive(true);
            Complete = 0;
        }

        print(PlayerPrefs.GetInt("map1levels"));

        // The stored value v drives the unlock. Below the cap the loop enables children 0..v,
        // which is v+1 buttons, so the level after the stored count is open. At the cap or above
        // it enables children 0..v-1. For example, v=2 enables 0,1,2, and v=6 enables 0..5.
        // Buttons are only switched on here, never off. A v beyond the child count would ask
        // GetChild for a child that does not exist.
        if (PlayerPrefs.GetInt("map1levels") < 6)
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("map1levels"); i++)
            {
                map1.transform.GetChild(i).GetComponent<Button>().interactable = true;

            }

        }
        else
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("map1levels") - 1; i++)
            {
                map1.transform.GetChild(i).GetComponent<Button>().interactable = true;

            }
        }

        // Same unlock rule as map 1 with a cap of 6, applied to the map2levels key.
        if (PlayerPrefs.GetInt("map2levels") < 6)
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("map2levels"); i++)
            {
                map2.transform.GetChild(i).GetComponent<Button>().interactable = true;

            }

        }
        else
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("map2levels") - 1; i++)
            {
                map2.transform.GetChild(i).GetComponent<Button>().interactable = true;

            }
        }

        if (PlayerPrefs.GetInt("map3levels") < 6)
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("map3levels"); i++)
            {
                map3.transform.GetChild(i).GetComponent<Button>().interactable = true;

            }

        }
        else
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("map3levels") - 1; i++)
            {
                map3.transform.GetChild(i).GetComponent<Button>().interactable = true;

            }
        }

        if (PlayerPrefs.GetInt("map4levels") < 6)
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("map4levels"); i++)
            {
                map4.transform.GetChild(i).GetComponent<Button>().interactable = true;

            }

        }
        else
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("map4levels") - 1; i++)
            {
                map4.transform.GetChild(i).GetComponent<Button>().interactable = true;

            }
        }

        if (PlayerPrefs.GetInt("map5levels") < 6)
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("map5levels"); i++)
            {
                map5.transform.GetChild(i).GetComponent<Button>().interactable = true;

            }

        }
        else
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("map5levels") - 1; i++)
            {
                map5.transform.GetChild(i).GetComponent<Button>().interactable = true;

            }
        }

        // Map 6 uses a cap of 10 instead of 6: v=9 enables children 0..9, and v=10 enables 0..9 as
        // well.
        if (PlayerPrefs.GetInt("map6levels") < 10)
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("map6levels"); i++)
            {
                map6.transform.GetChild(i).GetComponent<Button>().interactable = true;

            }

        }
        else
        {
            for (int i = 0; i <= PlayerPrefs.GetInt("map6levels") - 1; i++)
            {
                map6.transform.GetChild(i).GetComponent<Button>().interactable = true;

            }
        }
    }

    public static float stValue = 0;

    void Update()
    {

        // Checked every frame, so the top banner is shown only while the main, exit or loading
        // panel is active, and AdsManager is called on each frame.
        if (Main_Menu.activeSelf || Exit_Menu.activeSelf || Loading.activeSelf)
            AdsManager.Instance.showBannertop();
        else
            AdsManager.Instance.hideBannertop();


        // The store text is rewritten each frame from index; an index outside 0..2 would leave the
        // previous text in place.
        if (Store_Menu.activeSelf)
        {
            if (index == 0)
            {
                name.text = "M24";
                firetype.text = "Single";
                firerate.text = "0.5";

                magzinesize.text = "1";
            }
            else if (index == 1)
            {
                name.text = "KSVK 12.7";
                firetype.text = "Semi";
                firerate.text = "0.2";

                magzinesize.text = "7";
            }
            else if (index == 2)
            {
                name.text = "Ak 47 Sniper";
                firetype.text = "Auto";
                firerate.text = "0.1";

                magzinesize.text = "14";
            }
        }

        // Escape toggles between the exit and main panels. With isQuit false, Main_Menu is hidden,
        // Exit_Menu is shown, an interstitial is requested, the bottom banner is hidden, and
        // isQuit becomes true. The next Escape reverses this, also restoring Coinspanel. Map and
        // Store are closed in both directions.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Main_Menu.SetActive(isQuit);
            Map_Menu.SetActive(false);
            Store_Menu.SetActive(false);
            Exit_Menu.SetActive(!isQuit);
            // This reads the state just set, so it matches isQuit's value before the flip below.
            if (Exit_Menu.activeSelf)
            {
                AdsManager.Instance.showAdmobUnityInterstitial();
                AdsManager.Instance.hideBanner();
            }
            else
            {
                Coinspanel.SetActive(true);
                AdsManager.Instance.showBanner();
            }
            isQuit = !isQuit;
        }
    }

    /// <summary>
    /// Play and Map produce the same state, with only Map_Menu visible.
    /// </summary>
    public void Play()
    {
        Main_Menu.SetActive(false);
        Map_Menu.SetActive(true);
        Store_Menu.SetActive(false);
        Exit_Menu.SetActive(false);
    }
    public void Map()
    {
        Main_Menu.SetActive(false);
        Map_Menu.SetActive(true);
        Store_Menu.SetActive(false);
        Exit_Menu.SetActive(false);
    }
    /// <summary>
    /// Opens the store; its text comes from Update on the following frames.
    /// </summary>
    public void Store()
    {
        Main_Menu.SetActive(false);
        Map_Menu.SetActive(false);
        Store_Menu.SetActive(true);
        Exit_Menu.SetActive(false);
    }
    public void Sound()
    {
        // Any value other than 1, including 0 or a missing key, counts as muted, so a press turns
        // sound on. Save writes each change to disk at once.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.pause = true;
            SoundOut.SetActive(true);
            SoundIn.SetActive(false);
            PlayerPrefs.SetInt("sound", 0);
            PlayerPrefs.Save();
        }
        else
        {
            AudioListener.pause = false;
            SoundOut.SetActive(false);
            SoundIn.SetActive(true);
            source.clip = Soundclip;
            source.Play();
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.Save();

        }
    }

    /// <summary>
    /// NewGames and Settings both leave none of the four top-level panels visible.
    /// </summary>
    public void NewGames()
    {
        Main_Menu.SetActive(false);
        Map_Menu.SetActive(false);
        Store_Menu.SetActive(false);
        Exit_Menu.SetActive(false);
    }

    public void Settings()
    {
        Main_Menu.SetActive(false);
        Map_Menu.SetActive(false);
        Store_Menu.SetActive(false);
        Exit_Menu.SetActive(false);

    }
    /// <summary>
    /// Shows the exit panel with an interstitial and hides the coins panel. isQuit is flipped,
    /// normally from false to true, so a following Escape brings the main menu back.
    /// </summary>
    public void Exit()
    {

        AdsManager.Instance.showAdmobUnityInterstitial();
        Main_Menu.SetActive(false);
        Map_Menu.SetActive(false);
        Store_Menu.SetActive(false);
        Coinspanel.SetActive(false);
        Exit_Menu.SetActive(true);
        AdsManager.Instance.hideBanner();
        isQuit = !isQuit;
    }

    /// <summary>
    /// Launch pattern for a level: set the mode flags, put i in this map's static and zero the
    /// other five, stop the music, show Loading, then load scene index 2. This map uses health
    /// mode.
    /// </summary>
    public void Map1levels(int i)
    {   
        healthmodebool = true;
        timemodebool = false;
        levelsno = i;
        source.Stop();
        Loading.SetActive(true);
        levels2no = 0;
        levels3no = 0;
        levels5no = 0;
        levels4no = 0;
        levels6no = 0;
        Application.LoadLevel(2);
        AdsManager.Instance.ShowInterstitial();
    }
    /// <summary>
    /// Same as Map1levels for map 2, except the interstitial is requested before the fields are
    /// set.
    /// </summary>
    public void Map2levels(int i)
    {   
        healthmodebool= true;
        timemodebool = false;
        AdsManager.Instance.ShowInterstitial();
        levels2no = i;
        source.Stop();
        Loading.SetActive(true);
        levelsno = 0;
        levels3no = 0;
        levels5no = 0;
        levels4no = 0;
        levels6no = 0;
        Application.LoadLevel(2);
    }

    /// <summary>
    /// Same as Map1levels for map 3, but no interstitial is requested.
    /// </summary>
    public void Map3levels(int i)
    {   
        healthmodebool= true;
        timemodebool = false;
        levels3no = i;
        source.Stop();
        Loading.SetActive(true);
        levels2no = 0;
        levelsno = 0;
        levels5no = 0;
        levels4no = 0;
        levels6no = 0;
        Application.LoadLevel(2);
    }

    /// <summary>
    /// Maps 4 and 5 use time mode: timemodebool is true and healthmodebool is false.
    /// </summary>
    public void Map4levels(int i)
    {
        healthmodebool= false;
        timemodebool = true;
        AdsManager.Instance.ShowInterstitial();
        levels4no = i;
        source.Stop();
        Loading.SetActive(true);
        levels2no = 0;
        levelsno = 0;
        levels3no = 0;
        levels5no = 0;
        levels6no = 0;
        Application.LoadLevel(2);
    }

    public void Map5levels(int i)
    {   
        healthmodebool = false;
        timemodebool = true;
        AdsManager.Instance.ShowInterstitial();
        levels5no = i;
        source.Stop();
        Loading.SetActive(true);
        levels2no = 0;
        levelsno = 0;
        levels3no = 0;
        levels4no = 0;
        levels6no = 0;
        Application.LoadLevel(2);
    }

    /// <summary>
    /// Sets only timemodebool. healthmodebool keeps its current value, which Start leaves false on
    /// a freshly started menu.
    /// </summary>
    public void Map6levels(int i)
    {   
        timemodebool = true;
        levels6no = i;
        source.Stop();
        Loading.SetActive(true);
        levels2no = 0;
        levelsno = 0;
        levels3no = 0;
        levels4no = 0;
        levels5no = 0;

        AdsManager.Instance.ShowInterstitial();
        Application.LoadLevel(2);
    }

    /// <summary>
    /// Writes into levels6no as well, so it shares that slot with Map6levels. It sets
    /// healthmodebool to true and leaves timemodebool as it is.
    /// </summary>
    public void Map7levels(int i)
    {   
        levels6no = i;
        source.Stop();
        Loading.SetActive(true);
        levels2no = 0;
        levelsno = 0;
        levels3no = 0;
        levels4no = 0;
        levels5no = 0;

        AdsManager.Instance.ShowInterstitial();
        healthmodebool = true;
        Application.LoadLevel(2);
    }

    /// <summary>
    /// Returns to the mode chooser: all six mode groups are hidden and back_menu replaces
    /// back_mode.
    /// </summary>
    public void backmode()
    {
        back_menu.SetActive(true);
        back_mode.SetActive(false);
        mode_panel.SetActive(true);
        mode_1.SetActive(false);
        mode_2.SetActive(false);
        mode_3.SetActive(false);
        mode_4.SetActive(false);
        mode_5.SetActive(false);
        mode_6.SetActive(false);

    }
    /// <summary>
    /// Compares exact strings, and any other value does nothing. The checks are separate ifs, but
    /// only one can match. "mode3" also hides Map_Menu and records map 6 in levels.
    /// </summary>
    public void mode_selection(string mode)
    {
        if (mode == "mode1")
        {
            mode_1.SetActive(true);
            mode_2.SetActive(true);
            mode_3.SetActive(true);
            mode_panel.SetActive(false);
            back_mode.SetActive(true);
        }
        if (mode == "mode2")
        {
            mode_1.SetActive(false);
            mode_2.SetActive(false);
            mode_3.SetActive(false);
            mode_4.SetActive(true);
            mode_5.SetActive(true);
            mode_panel.SetActive(false);
            back_mode.SetActive(true);
        }
        if (mode == "mode3")
        {
            mode_1.SetActive(false);
            mode_2.SetActive(false);
            mode_3.SetActive(false);
            mode_4.SetActive(false);
            mode_5.SetActive(false);
            mode_6.SetActive(true);
            Map_Menu.SetActive(false);
            mode_panel.SetActive(false);
            back_mode.SetActive(true);
            levels = 6;
        }
    }


    /// <summary>
    /// Costs 500 coins. With fewer coins nothing changes. The new balance and the ownership flag
    /// are written to PlayerPrefs without an explicit Save.
    /// </summary>
    public void buy1()
    {
        if (PlayerPrefs.GetInt("TotalCoins") >= 500)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 500);
            PlayerPrefs.SetInt("Weapon1", 1);
            Coins.text = PlayerPrefs.GetInt("TotalCoins").ToString();
            buy1btn.SetActive(false);
        }
    }
    /// <summary>
    /// Same as buy1 with a price of 700 coins and the Weapon2 key.
    /// </summary>
    public void buy2()
    {
        if (PlayerPrefs.GetInt("TotalCoins") >= 700)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 700);
            PlayerPrefs.SetInt("Weapon2", 1);
            Coins.text = PlayerPrefs.GetInt("TotalCoins").ToString();
            buy2btn.SetActive(false);
        }
    }

    /// <summary>
    /// Restarts the menu music, hides all six level lists and returns to Map_Menu with the mode
    /// chooser hidden.
    /// </summary>
    public void BacktoMode()
    {
        source.Play();
        Map1Levels.SetActive(false);
        Map2Levels.SetActive(false);
        Map3Levels.SetActive(false);
        Map4Levels.SetActive(false);
        Map5Levels.SetActive(false);
        Map6Levels.SetActive(false);
        Main_Menu.SetActive(false);
        Map_Menu.SetActive(true);
        mode_panel.SetActive(false);
        Store_Menu.SetActive(false);
        Exit_Menu.SetActive(false);

    }



    /// <summary>
    /// Same as BacktoMode, and also makes back_mode the visible back button.
    /// </summary>
    public void BacktoMode1()
    {
        source.Play();
        Map1Levels.SetActive(false);
        Map2Levels.SetActive(false);
        Map3Levels.SetActive(false);
        Map4Levels.SetActive(false);
        Map5Levels.SetActive(false);
        Map6Levels.SetActive(false);
        Main_Menu.SetActive(false);
        Map_Menu.SetActive(true);
        mode_panel.SetActive(false);
        Store_Menu.SetActive(false);
        Exit_Menu.SetActive(false);
        back_menu.SetActive(false);
        back_mode.SetActive(true);

    }
    /// <summary>
    /// Same as BacktoMode, and also clears Complete so a later Start opens the main menu.
    /// </summary>
    public void BacktoMode3()
    {
        source.Play();
        Map1Levels.SetActive(false);
        Map2Levels.SetActive(false);
        Map3Levels.SetActive(false);
        Map4Levels.SetActive(false);
        Map5Levels.SetActive(false);
        Map6Levels.SetActive(false);
        Main_Menu.SetActive(false);
        Map_Menu.SetActive(true);
        mode_panel.SetActive(false);
        Store_Menu.SetActive(false);
        Exit_Menu.SetActive(false);
        Complete = 0;

    }
    /// <summary>
    /// Unlike the other back handlers, this returns to Main_Menu with the mode chooser and
    /// back_menu showing.
    /// </summary>
    public void BacktoMode2()
    {
        source.Play();
        Map1Levels.SetActive(false);
        Map2Levels.SetActive(false);
        Map3Levels.SetActive(false);
        Map4Levels.SetActive(false);
        Map5Levels.SetActive(false);
        Map6Levels.SetActive(false);
        Main_Menu.SetActive(true);
        Map_Menu.SetActive(false);
        mode_panel.SetActive(true);
        Store_Menu.SetActive(false);
        Exit_Menu.SetActive(false);
        back_menu.SetActive(true);
        back_mode.SetActive(false);

    }

    /// <summary>
    /// Rate and More each open an external store page through Application.OpenURL.
    /// </summary>
    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sniper.game");
    }

    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void Share()
    {
    }
    /// <summary>
    /// Returns from the exit panel to the main menu and flips isQuit back, normally to false, so
    /// Escape stays in step with the visible panel.
    /// </summary>
    public void Menu()
    {
        Main_Menu.SetActive(true);
        Map_Menu.SetActive(false);
        Store_Menu.SetActive(false);
        Exit_Menu.SetActive(false);
        Coinspanel.SetActive(true);
        isQuit = !isQuit;
        AdsManager.Instance.showBanner();
    }
    /// <summary>
    /// Map1 to Map6 each stop the music, open that map's level list and record the map number in
    /// levels.
    /// </summary>
    public void Map1()
    {
        source.Stop();
        Main_Menu.SetActive(false);
        Map_Menu.SetActive(false);
        Store_Menu.SetActive(false);
        Map1Levels.SetActive(true);
        Exit_Menu.SetActive(false);
        levels = 1;
    }
    public void Map3()
    {
        source.Stop();
        Main_Menu.SetActive(false);
        Map_Menu.SetActive(false);
        Store_Menu.SetActive(false);
        Map3Levels.SetActive(true);
        Exit_Menu.SetActive(false);
        levels = 3;
    }
    public void Map4()
    {
        source.Stop();
        Main_Menu.SetActive(false);
        Map_Menu.SetActive(false);
        Store_Menu.SetActive(false);
        Map4Levels.SetActive(true);
        Exit_Menu.SetActive(false);
        levels = 4;
    }
    public void Map5()
    {
        source.Stop();
        Main_Menu.SetActive(false);
        Map_Menu.SetActive(false);
        Store_Menu.SetActive(false);
        Map5Levels.SetActive(true);
        Exit_Menu.SetActive(false);
        levels = 5;
    }
    public void Map6()
    {
        source.Stop();
        Main_Menu.SetActive(false);
        Map_Menu.SetActive(false);
        Store_Menu.SetActive(false);
        Map6Levels.SetActive(true);
        Exit_Menu.SetActive(false);
        levels = 6;
    }
    public void Map2()
    {
        source.Stop();
        Main_Menu.SetActive(false);
        Map_Menu.SetActive(false);
        Store_Menu.SetActive(false);
        Exit_Menu.SetActive(false);
        Map2Levels.SetActive(true);
        levels = 2;
    }
    public void Item1()
    {
    }
    public void Item2()
    {
    }
    public void Item3()
    {
    }

    /// <summary>
    /// Application.Quit ends the app in a player build and has no effect in the editor.
    /// </summary>
    public void ExitYes()
    {
        Application.Quit();
    }

    /// <summary>
    /// Equip1 to Equip3 hide the chosen button and show the other two. They store a 1-based
    /// currentWeapon, which Start reads back, and a 0-based weaponno. No explicit Save is called.
    /// </summary>
    public void Equip1()
    {
        equip[0].SetActive(false);
        print("1 pressed");
        equip[1].SetActive(true);
        equip[2].SetActive(true);
        PlayerPrefs.SetInt("currentWeapon", 1);
        weaponno = 0;
    }
    public void Equip2()
    {
        equip[1].SetActive(false);
        equip[0].SetActive(true);
        equip[2].SetActive(true);
        PlayerPrefs.SetInt("currentWeapon", 2);
        weaponno = 1;
    }
    public void Equip3()
    {
        equip[2].SetActive(false);

        equip[1].SetActive(true);
        equip[0].SetActive(true);
        PlayerPrefs.SetInt("currentWeapon", 3);
        weaponno = 2;
    }
    /// <summary>
    /// Moves one preview forward and does nothing at the last one (index 2); the current preview is
    /// hidden before the next is shown.
    /// </summary>
    public void Next()
    {
        if (index < 2)
        {
            Store_Object[index].SetActive(false);
            index++;
            Store_Object[index].SetActive(true);
        }


    }

    /// <summary>
    /// Moves one preview back and does nothing at index 0.
    /// </summary>
    public void Previous()
    {
        if (index > 0)
        {
            Store_Object[index].SetActive(false);
            index--;
            Store_Object[index].SetActive(true);

        }

    }



    /// <summary>
    /// Flying and ShootingGame each open an external store page through Application.OpenURL.
    /// </summary>
    public void Flying()
    {
        Application.OpenURL("https://itunes.apple.com/us/app/example-flying-game/id0000000001?mt=8");
    }
    public void ShootingGame()
    {
        Application.OpenURL("https://itunes.apple.com/us/app/example-shooting-game/id0000000002?mt=8");
    }
}
