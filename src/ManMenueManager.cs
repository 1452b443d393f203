/*
 * Drives the main menu scene: it switches between the main, stage, play, truck and quit panels,
 * keeps music and sound settings in PlayerPrefs, and hands the chosen level to the GamePlay scene.
 * A level button stores the level number under "level", hides the menus and shows the truck panel.
 * play_level then shows the loading text, which makes Update fill the loading slider, fire two ads
 * at set fractions and finally load GamePlay asynchronously. Start reads PlayerPrefs to restore
 * the sound state, hide lock overlays, seed defaults and, when "nextLevel" is above 1, reopen the
 * stage panel shifted toward that level. Escape handling in Update relies on the menue, level and
 * btns flags, which play, no_quit and Update itself keep in step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ManMenueManager : MonoBehaviour {
    private int level_play;
    public GameObject man_panal;
    public GameObject play_panal;
    public GameObject stage_panal;
    public GameObject txt_loading;
    public GameObject btn_back;
    public AudioClip game_sound;
    public AudioClip button_sound;
    private AudioSource Sound_Source;
    private AudioSource Sound;
    public GameObject btn_musicON;
    public GameObject btn_musicOFF;
    public GameObject btn_soundON;
    public GameObject btn_soundOFF;
    private bool music_on = true;
    /// <summary>
    /// menue, level and btns tell Escape which screen is showing. menue true with level false means
    /// the main panel with its buttons. The reverse means the stage screen or the open quit prompt.
    /// btns false makes Update restore the main buttons in the same keypress.
    /// </summary>
    private bool menue = true;
    private bool btns = true;
    private bool level;

    public GameObject btn_quit;
    public GameObject panal_menur_btn;
    public Text ScoreText;
    private int stage;

    /// <summary>
    /// Lock overlays for levels 2 to 30. LockOrUnlockCheck hides each one whose level number is at
    /// or below the stored "un_lock" value. Level 1 has no overlay.
    /// </summary>
    public GameObject load_2;
    public GameObject load_3;
    public GameObject load_4;
    public GameObject load_5;
    public GameObject load_6;
    public GameObject load_7;
    public GameObject load_8;
    public GameObject load_9;
    public GameObject load_10;
    public GameObject load_11;
    public GameObject load_12;
    public GameObject load_13;
    public GameObject load_14;
    public GameObject load_15;
    public GameObject load_16;
    public GameObject load_17;
    public GameObject load_18;
    public GameObject load_19;
    public GameObject load_20;

    public GameObject load_21;
    public GameObject load_22;
    public GameObject load_23;
    public GameObject load_24;
    public GameObject load_25;
    public GameObject load_26;
    public GameObject load_27;
    public GameObject load_28;
    public GameObject load_29;
    public GameObject load_30;
    AsyncOperation ao;
    [SerializeField]
    public float loadingTime;
    public Slider loadingBar;
    public GameObject loading_bar;
    public Text percent;
    float time1;
    bool loaded;


    private bool levelBtn_on;
    /// <summary>
    /// Together with loaded, these are once-only latches for the loading sequence, so each ad call
    /// and the scene load happen at most once per instance of the menu scene.
    /// </summary>
    private bool ads1;
    private bool ads2;

    public GameObject bg;
    public GameObject bacck_truck;

    // Use this for initialization
    void Start () {
        // Time.timeScale persists across scene loads, so this restores normal speed whatever the
        // scene before set.
        Time.timeScale = 1;

        // A "nextLevel" above 1 reopens the stage screen with the level panel shifted for that
        // level. The key is zeroed straight away, so a later menu load starts on the main panel.
        if (PlayerPrefs.GetInt("nextLevel") > 1)
        {
            LEVEL_NEXT = PlayerPrefs.GetInt("nextLevel");
            PlayerPrefs.SetInt("nextLevel", 0);
            stage_panal.SetActive(true);
            man_panal.SetActive(false);
            level = true;
            menue = false;
            fromNext();
        }
    
        // Sound_Source must be fetched before check_sound, because game_soundOF plays the click
        // through it.
        Sound_Source = GetComponent<AudioSource>();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        check_sound();
        if (!Sound_Source.isPlaying)
        {
            Sound_Source.PlayOneShot(game_sound);
        }
       
        // Running this before the defaults below changes nothing on a first run. A missing
        // "un_lock" reads as 0, and the seeded 1 would hide no overlay either, since the lowest
        // threshold is 2.
        LockOrUnlockCheck();

        initlizePlayerPrafrance();
        // Read after the defaults are seeded, so a first run shows 100.
        ScoreText.text = PlayerPrefs.GetInt("totalScore").ToString();
        AdsManager.Instance.HideAllAdsExclBanner();
     
    }
    /// <summary>
    /// Starts loading GamePlay in the background and yields once per frame until the load reports
    /// done.
    /// </summary>
    IEnumerator LoadYourAsyncScene() {

        print("salam0000000000000000000");
        var asyncLoad = SceneManager.LoadSceneAsync("GamePlay");
        while(!asyncLoad.isDone) {
            yield return null;
        }
    }


    // Update is called once per frame
    void Update () {

        // Escape returns from the stage and level screens to the main panel, and on the main panel
        // shows or hides the quit prompt.
        if (Input.GetKeyDown(KeyCode.Escape)){
            if (stage_panal.activeSelf)
            {
                man_panal.SetActive(true);
                stage_panal.SetActive(false);
            }
            // Both on the stage screen after play and with the quit prompt open, level is true and
            // menue false. This branch returns to the main panel and clears btns, so the branch
            // below restores the main buttons in the same press.
            if (level && !menue)
            {
                man_panal.SetActive(true);
                play_panal.SetActive(false);
                menue = true;
                level = false;
                btns = false;

            }
            // Exactly one of these two runs per press. From the main panel (menue true, level
            // false, btns true), the else branch opens the quit prompt. The next Escape goes
            // through the branch above and then this first one, closing the prompt again.
            if (!btns)
            {
                btn_quit.SetActive(false);
                panal_menur_btn.SetActive(true);
                btns = true;
            }
            else if(!level && menue)
            {
                btn_quit.SetActive(true);
                panal_menur_btn.SetActive(false);
                menue = false;
                level = true;
            }
        }





        // Active only once play_level has shown the loading text. With loadingTime 5, the bar
        // gains 0.2 per second: the rectangle banner fires after about 0.25 s, the interstitial
        // after 3 s and the scene load after 4.5 s.
        if (loadingBar.value <= 1 && txt_loading.activeSelf)
        {
            loadingBar.value += 1 / loadingTime * Time.deltaTime;
            if(loadingBar.value > 0.05f && !ads1)
            {
                ads1 = true;
              
                Debug.Log("Ad");
                AdsManager.Instance.ShowAdmobRectBanner();
            }
            if (loadingBar.value > 0.6f && !ads2)
            {
                ads2 = true;
              
                Debug.Log("Ad");
                AdsManager.Instance.ShowAdmobInterstitial();
            }
            // The load starts at 90 percent, not at 1. loaded stops a new coroutine from starting
            // on each later frame while the bar keeps filling.
            if (loadingBar.value > 0.90f && !loaded)
            {
                loaded = true;

               
                
                        print("lllllllllllllllllll");
                    
                StartCoroutine(LoadYourAsyncScene());
                    

            }

        }
	}

    /// <summary>
    /// Opens the stage screen and sets level true and menue false, so Escape returns to the main
    /// panel.
    /// </summary>
    public void play()
    {
        Sound_Source.PlayOneShot(button_sound);
        stage_panal.SetActive(true);
        man_panal.SetActive(false);
        level = true;
        menue = false;
    }


    public void click_stage_1()
    {
        Sound_Source.PlayOneShot(button_sound);
        play_panal.SetActive(true);
    }
    public void click_stage_2()
    {
        Sound_Source.PlayOneShot(button_sound);
    }
    public void click_stage_3()
    {

    }
    /// <summary>
    /// Mutes the menu AudioSource and shows the OFF button in place of the ON one, and music_Off
    /// reverses this. Only Sound_Source is affected, unlike game_soundOF, which pauses every source
    /// through AudioListener.
    /// </summary>
    public void music_ON()
    {
        Sound_Source.PlayOneShot(button_sound);
        Sound_Source.mute = true;
        btn_musicOFF.SetActive(true);
        btn_musicON.SetActive(false);
    }
    /// <summary>
    /// Unmutes and, when the source has stopped, restarts it with Play, which plays the source's
    /// assigned clip, not game_sound.
    /// </summary>
    public void music_Off()
    {
        Sound_Source.PlayOneShot(button_sound);

        if (!Sound_Source.isPlaying)
        {
            Sound_Source.Play();
        }
        Sound_Source.mute = false;

        btn_musicOFF.SetActive(false);
        btn_musicON.SetActive(true);
    }


    /// <summary>
    /// Applies the saved "game_sount" setting: 1 turns sound on and 2 turns it off. Any other
    /// value, including a missing key read as 0, leaves the listener and buttons as the scene has
    /// them.
    /// </summary>
    public void check_sound()
    {
        if (PlayerPrefs.GetInt("game_sount") == 1)
        {

            game_soundOn();

        }
            if (PlayerPrefs.GetInt("game_sount") == 2)
        {
            game_soundOF();
        }
    }
    /// <summary>
    /// Stores 2 so check_sound reapplies the off state on the next menu load, and pauses the global
    /// AudioListener.
    /// </summary>
    public void game_soundOF()
    {
        Sound_Source.PlayOneShot(button_sound);
        PlayerPrefs.SetInt("game_sount", 2);
        AudioListener.pause = true;
        btn_soundON.SetActive(false);
        btn_soundOFF.SetActive(true);

    }
    /// <summary>
    /// Stores 1 and unpauses the listener. Unlike game_soundOF it plays no click, so restoring the
    /// on state from check_sound in Start makes no sound.
    /// </summary>
    public void game_soundOn()
    {
        PlayerPrefs.SetInt("game_sount", 1);
        AudioListener.pause = false;
        btn_soundON.SetActive(true);
        btn_soundOFF.SetActive(false);
        PlayerPrefs.SetInt("game_sount", 1);
    }
    public void back_stage()
    {
        Sound_Source.PlayOneShot(button_sound);
        man_panal.SetActive(true);
        stage_panal.SetActive(false);
    }
    /// <summary>
    /// Returns from the play panel to the stage screen, and also undoes what newTRuck did to bg and
    /// the truck panel.
    /// </summary>
    public void back()
    {
        bg.SetActive(true);
        Sound_Source.PlayOneShot(button_sound);
        bacck_truck.SetActive(false);
        play_panal.SetActive(false);
        stage_panal.SetActive(true);
    }
    public void quit()
    {
        Sound_Source.PlayOneShot(button_sound);
        Application.Quit();
    }
    /// <summary>
    /// Closes the quit prompt and resets menue and level, so the next Escape opens it again.
    /// </summary>
    public void no_quit()
    {
        Sound_Source.PlayOneShot(button_sound);
        btn_quit.SetActive(false);
        panal_menur_btn.SetActive(true);
        menue = true;
        level = false;
    }
    public void more()
    {
        Sound_Source.PlayOneShot(button_sound);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void rateUS()
    {
        Sound_Source.PlayOneShot(button_sound);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
    }



    /// <summary>
    /// Swaps the stage screen and background for the truck panel. play_game calls it after a level
    /// is chosen, and newTRuck_back reverses it.
    /// </summary>
    public void newTRuck()
    {
        stage_panal.SetActive(false);
        bg.SetActive(false);
        bacck_truck.SetActive(true);
    }
    public void newTRuck_back()
    {
        stage_panal.SetActive(true);
        bg.SetActive(true);
        bacck_truck.SetActive(false);
    }
    /// <summary>
    /// Shows the loading text, which is the condition Update checks before filling the slider and
    /// loading GamePlay. Nothing else in this class starts that load.
    /// </summary>
    public void play_level()
    {
         txt_loading.SetActive(true);
        bacck_truck.SetActive(false);
    }

    /// <summary>
    /// Hides both level panels and shows the truck panel in the frame it is started. The one-second
    /// wait comes after all of that and delays nothing.
    /// </summary>
    IEnumerator play_game()
    {
        Time.timeScale = 1;
        Sound_Source.PlayOneShot(button_sound);
        stage_panal.SetActive(false);
        play_panal.SetActive(false);
        newTRuck();
        
        yield return new WaitForSeconds(1);
    }

    /// <summary>
    /// Each level_N handler stores N under the "level" key in PlayerPrefs, which persists into the
    /// next scene, and then starts play_game. level_1 to level_30 differ only in that number.
    /// </summary>
    public void level_1()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 1);
        StartCoroutine(play_game());
    }
    public void level_2()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 2);
        StartCoroutine(play_game());
    }
    public void level_3()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 3);
        StartCoroutine(play_game());
    }
    public void level_4()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 4);
        StartCoroutine(play_game());
    }
    public void level_5()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 5);
        StartCoroutine(play_game());
    }
    public void level_6()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 6);
        StartCoroutine(play_game());
    }
    public void level_7()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 7);
        StartCoroutine(play_game());
    }
    public void level_8()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 8);
        StartCoroutine(play_game());
    }
    public void level_9()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 9);
        StartCoroutine(play_game());
    }
    public void level_10()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 10);
        StartCoroutine(play_game());
    }
    public void level_11()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 11);
        StartCoroutine(play_game());
    }
    public void level_12()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 12);
        StartCoroutine(play_game());
    }
    public void level_13()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 13);
        StartCoroutine(play_game());
    }
    public void level_14()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 14);
        StartCoroutine(play_game());
    }
    public void level_15()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 15);
        StartCoroutine(play_game());
    }
    public void level_16()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 16);
        StartCoroutine(play_game());
    }
    public void level_17()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 17);
        StartCoroutine(play_game());
    }
    public void level_18()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 18);
        StartCoroutine(play_game());
    }
    public void level_19()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 19);
        StartCoroutine(play_game());
    }
    public void level_20()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 20);
        StartCoroutine(play_game());
    }
    public void level_21()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 21);
        StartCoroutine(play_game());
    }
    public void level_22()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 22);
        StartCoroutine(play_game());
    }
    public void level_23()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 23);
        StartCoroutine(play_game());
    }
    public void level_24()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 24);
        StartCoroutine(play_game());
    }
    public void level_25()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 25);
        StartCoroutine(play_game());
    }
    public void level_26()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 26);
        StartCoroutine(play_game());
    }
    public void level_27()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 27);
        StartCoroutine(play_game());
    }
    public void level_28()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 28);
        StartCoroutine(play_game());
    }
    public void level_29()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 29);
        StartCoroutine(play_game());
    }
    public void level_30()
    {
        stage = 2;
        PlayerPrefs.SetInt("level", 30);
        StartCoroutine(play_game());
    }



    /// <summary>
    /// Seeds first-run defaults only when a key is absent, so stored progress and score are kept:
    /// one unlocked level and a score of 100.
    /// </summary>
    void initlizePlayerPrafrance()
    {


        if (!PlayerPrefs.HasKey("un_lock"))
        {
            PlayerPrefs.SetInt("un_lock", 1);

        }
        if (!PlayerPrefs.HasKey("totalScore"))
        {
            PlayerPrefs.SetInt("totalScore", 100);
        }

    }




    /// <summary>
    /// Hides the lock overlay of every level up to the stored "un_lock" count. With un_lock 5,
    /// load_2 to load_5 are hidden, and load_6 to load_30 keep the state they have in the scene.
    /// </summary>
    void LockOrUnlockCheck()
    {

       
        if (PlayerPrefs.GetInt("un_lock") >= 2)
            load_2.SetActive(false);


        if (PlayerPrefs.GetInt("un_lock") >= 3)
            load_3.SetActive(false);

        if (PlayerPrefs.GetInt("un_lock") >= 4)
            load_4.SetActive(false);

        if (PlayerPrefs.GetInt("un_lock") >= 5)
            load_5.SetActive(false);

        if (PlayerPrefs.GetInt("un_lock") >= 6)
            load_6.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 7)
            load_7.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 8)
            load_8.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 9)
            load_9.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 10)
            load_10.SetActive(false);

        if (PlayerPrefs.GetInt("un_lock") >= 11)
            load_11.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 12)
            load_12.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 13)
            load_13.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 14)
            load_14.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 15)
            load_15.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 16)
            load_16.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 17)
            load_17.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 18)
            load_18.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 19)
            load_19.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 20)
            load_20.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 21)
            load_21.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 22)
            load_22.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 23)
            load_23.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 24)
            load_24.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 25)
            load_25.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 26)
            load_26.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 27)
            load_27.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 28)
            load_28.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 29)
            load_29.SetActive(false);
        if (PlayerPrefs.GetInt("un_lock") >= 30)
            load_30.SetActive(false);
    }


    /// <summary>
    /// Container of the level buttons, moved sideways by fromNext.
    /// </summary>
    public GameObject panalStages;
    /// <summary>
    /// Copied from "nextLevel" in Start before that key is zeroed.
    /// </summary>
    int LEVEL_NEXT;
    /// <summary>
    /// Shifts panalStages left by a fixed distance chosen by LEVEL_NEXT, which Start supplies only
    /// when it is above 1. Level 2 and anything above 10 keep the current x, and 9 and 10 share the
    /// 2390 offset. For LEVEL_NEXT 5, an x of 0 becomes -1277. Assigning a Vector2 to position sets
    /// z to 0.
    /// </summary>
    void fromNext()
    {
        switch (LEVEL_NEXT)
        {
        case 1:
            
                panalStages.transform.position = new Vector2(panalStages.transform.position.x, panalStages.transform.position.y);
                print("next wala chala ha");
            break;
        case 2:
            
                panalStages.transform.position = new Vector2(panalStages.transform.position.x, panalStages.transform.position.y);
            break;
        case 3:
           
                panalStages.transform.position = new Vector2(panalStages.transform.position.x - 754, panalStages.transform.position.y);
            break;
        case 4:
           
                panalStages.transform.position = new Vector2(panalStages.transform.position.x - 990, panalStages.transform.position.y);
            break;
        case 5:
            
                panalStages.transform.position = new Vector2(panalStages.transform.position.x - 1277, panalStages.transform.position.y);
            break;
        case 6:
           
                panalStages.transform.position = new Vector2(panalStages.transform.position.x - 1477, panalStages.transform.position.y);
            break;
        case 7:
            
                panalStages.transform.position = new Vector2(panalStages.transform.position.x - 1874, panalStages.transform.position.y);
            break;
        case 8:
            
                panalStages.transform.position = new Vector2(panalStages.transform.position.x - 2174, panalStages.transform.position.y);
            break;
        case 9:
            
                panalStages.transform.position = new Vector2(panalStages.transform.position.x - 2390, panalStages.transform.position.y);
            break;
        case 10:
            
                panalStages.transform.position = new Vector2(panalStages.transform.position.x - 2390, panalStages.transform.position.y);
            break;
        default:

                panalStages.transform.position = new Vector2(panalStages.transform.position.x, panalStages.transform.position.y);
            break;

        }
    }


}
