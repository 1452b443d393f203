/*
 * Plays the game through Example's command interface and checks visible objects, PlayerPrefs and
 * captured console output. Start resets the static state that tests would otherwise share, then
 * boots the menu. StartLevel goes on to GamePlay at level 1 and presses ok. Every wait of n
 * seconds runs round(60n) frames, and each other command runs one more, which the timing ranges
 * allow for.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps static state, so every test sits in this one class and runs alone.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    void Start(params (string key, int value)[] prefs)
    {
        // Prefs stay in memory across tests, so each test starts from an empty set plus its own
        // values.
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        AudioListener.pause = false;
        Application.quitRequested = false;
        Input.axes.Clear();
        // Output is redirected before Example.Start, so startup prints such as the banner ad and
        // the sound land in it.
        Console.SetOut(output);
        Example.Start();
    }

    void StartLevel(params (string key, int value)[] prefs)
    {
        // level 1 is appended after the given prefs, so a test's own "level" entry would be
        // overwritten.
        Start(prefs.Append(("level", 1)).ToArray());
        SceneManager.LoadScene("GamePlay");
        // ok sits on mission_panel, which GamePlay shows at start; the timer test below relies on
        // this press to start counting.
        Do("click ok");
    }

    static void Do(params string[] commands)
    {
        foreach (var command in commands) Example.Do(command);
    }

    static bool Shown(string name) { return GameObject.Find(name) != null; }

    /// <summary>
    /// Throws when the object is hidden or carries no Text.
    /// </summary>
    static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    [Fact]
    public void Menu_starts_from_a_fresh_install_and_from_a_saved_sound_off()
    {
        Start();
        Assert.Equal(1, PlayerPrefs.GetInt("un_lock"));
        Assert.Equal("100", Text("ScoreText"));
        // Range(2, 29) covers load_2 to load_30.
        Assert.All(Enumerable.Range(2, 29), n => Assert.True(Shown("load_" + n)));
        Assert.Contains("ad Banner shown", output.ToString());
        Assert.Contains("sound game_sound", output.ToString());

        // game_sount 2 is the value the game_soundOF button stores, as the next test checks, so
        // this starts with sound off.
        Start(("game_sount", 2));
        Assert.True(AudioListener.pause);
        Assert.True(Shown("btn_soundOFF"));
        Assert.False(Shown("btn_soundON"));
    }

    [Fact]
    public void Menu_buttons_move_between_screens_toggle_sound_and_open_the_store()
    {
        Start();
        Do("click play", "click click_stage_1");
        Assert.True(Shown("play_panal") && Shown("stage_panal") && !Shown("man_panal"));
        Do("click back");
        Assert.True(!Shown("play_panal") && Shown("stage_panal"));
        Do("click newTRuck");
        Assert.True(Shown("bacck_truck") && !Shown("bg") && !Shown("stage_panal"));
        Do("click newTRuck_back", "click back_stage");
        Assert.True(Shown("man_panal") && Shown("bg") && !Shown("stage_panal") && !Shown("bacck_truck"));

        var music = GameObject.Find("Menu manager").GetComponent<AudioSource>();
        Do("click music_ON");
        Assert.True(music.mute && Shown("btn_musicOFF") && !Shown("btn_musicON"));
        Do("click music_Off");
        Assert.True(!music.mute && Shown("btn_musicON"));
        Do("click game_soundOF");
        Assert.True(AudioListener.pause && Shown("btn_soundOFF") && PlayerPrefs.GetInt("game_sount") == 2);
        Do("click game_soundOn");
        Assert.True(!AudioListener.pause && Shown("btn_soundON") && PlayerPrefs.GetInt("game_sount") == 1);

        Do("click more", "click rateUS");
        Assert.Contains("open https://play.google.com/store/apps/developer?id=", output.ToString());
        Assert.Contains("open https://play.google.com/store/apps/details?id=", output.ToString());
    }

    [Fact]
    public void Back_key_returns_to_the_main_panel_then_toggles_the_quit_prompt()
    {
        Start();
        Do("click play", "click click_stage_1", "key Escape");
        Assert.True(Shown("man_panal") && !Shown("stage_panal") && !Shown("play_panal") && !Shown("btn_quit"));
        Do("key Escape");
        Assert.True(Shown("btn_quit") && !Shown("panal_menur_btn"));
        Do("key Escape");
        Assert.True(!Shown("btn_quit") && Shown("panal_menur_btn"));
        Do("key Escape", "click no_quit");
        Assert.True(!Shown("btn_quit") && Shown("panal_menur_btn"));

        Start();
        Do("key Escape", "click quit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void A_level_button_stores_its_level_and_the_bar_shows_ads_then_loads_GamePlay()
    {
        Start();
        Do("click play", "click click_stage_1");
        // level_2 is refused because its load_2 lock is still shown.
        Assert.False(Example.Press("level_2"));
        // 12 frames after play_level the rectangle ad is not yet up; the next wait brings it.
        Do("click level_1", "click play_level", "wait 0.2");
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.DoesNotContain("ad MediumRectangle shown", output.ToString());
        Do("wait 0.1");
        Assert.Contains("ad MediumRectangle shown", output.ToString());
        Do("wait 2.4");
        Assert.InRange(GameObject.Find("loadingBar").GetComponent<Slider>().value, 0.53f, 0.56f);
        Assert.DoesNotContain("ad Interstitial shown", output.ToString());
        Do("wait 0.4");
        Assert.Contains("ad Interstitial shown", output.ToString());
        Do("wait 1.2");
        // The scene stays MainMenu until the pending async load runs at the end of a later frame.
        Assert.Equal("MainMenu", SceneManager.sceneName);
        Do("wait 0.3");
        Assert.True(Shown("Player") && Shown("mission_panel"));
    }

    [Fact]
    public void Lock_overlays_follow_un_lock_and_the_stage_strip_moves_to_the_next_level()
    {
        Start(("un_lock", 17), ("nextLevel", 3));
        // With un_lock 17, exactly load_18 to load_30 stay shown.
        Assert.All(Enumerable.Range(2, 29), n => Assert.Equal(n > 17, Shown("load_" + n)));
        Assert.True(Shown("stage_panal") && !Shown("man_panal"));
        Assert.Equal(-754, GameObject.Find("panalStages").transform.position.x);
        // nextLevel is consumed by the menu, so a later menu start opens on the main panel.
        Assert.Equal(0, PlayerPrefs.GetInt("nextLevel"));
    }

    [Fact]
    public void The_timer_starts_with_ok_and_running_out_loses_the_level()
    {
        Start(("level", 1));
        SceneManager.LoadScene("GamePlay");
        Do("wait 1");
        // Without ok, a full second leaves the time text empty.
        Assert.Equal("", Text("time"));
        Do("click ok", "wait 2");
        Assert.Equal(" 01:37", Text("time"));
        Do("wait 98");
        Assert.True(Shown("gameover_panel"));
        Do("wait 3");
        Assert.True(Shown("man_panal") && !Shown("stage_panal"));
        // A lost level leaves un_lock and totalScore as a fresh start left them.
        Assert.Equal(1, PlayerPrefs.GetInt("un_lock"));
        Assert.Equal(100, PlayerPrefs.GetInt("totalScore"));
    }

    [Theory]
    [InlineData("bag", "Police")]
    [InlineData("enemy_sleep")]
    [InlineData("bomb")]
    public void A_won_level_stores_its_progress_once_and_the_menu_opens_on_the_stage_panel(params string[] hits)
    {
        StartLevel();
        foreach (var tag in hits) Do("hit " + tag);
        Assert.True(Shown("levelCompleat_panel"));
        // A second win after the panel shows hits Gamemanager's game_over guard, so the progress
        // below is stored once: un_lock 1 → 2, totalScore 100 + 100 = 200.
        Do("hit enemy_sleep");
        Assert.Equal(2, PlayerPrefs.GetInt("un_lock"));
        Assert.Equal(200, PlayerPrefs.GetInt("totalScore"));
        Do("wait 3");
        // The menu reopens on the stage panel with load_2 unlocked.
        Assert.True(Shown("stage_panal") && !Shown("load_2") && Shown("load_3"));
        Assert.Equal("200", Text("ScoreText"));
    }

    [Fact]
    public void Police_without_the_bag_ends_nothing_and_enemy_car_waits_out_its_scene()
    {
        // un_lock 5 is above level + 1, so the win leaves it at 5.
        StartLevel(("un_lock", 5));
        Do("hit Police");
        Assert.False(Shown("levelCompleat_panel"));
        // The enemy_car win lands only after about 12 s: hidden at 11.9 s plus the command frames,
        // shown by 12.1 s.
        Do("hit enemy_car", "wait 11.9");
        Assert.False(Shown("levelCompleat_panel"));
        Do("wait 0.2");
        Assert.True(Shown("levelCompleat_panel"));
        Assert.Equal(5, PlayerPrefs.GetInt("un_lock"));
    }

    [Fact]
    public void Axes_move_and_turn_the_player_jump_lands_and_the_pointer_follows_the_bag()
    {
        StartLevel();
        var player = GameObject.Find("Player").transform;
        // Vertical stays at 1 for 61 frames (the axis command's own frame plus 60); at speed 10
        // that is 61 × 10 / 60 ≈ 10.17.
        Do("axis Vertical 1", "wait 1", "axis Vertical 0");
        Assert.InRange(player.position.z, 10f, 10.5f);
        Do("axis Horizontal 1", "wait 1", "axis Horizontal 0");
        // Horizontal 1 turns for 61 frames at 90°/s: 61 × 1.5 = 91.5°.
        Assert.InRange(player.eulerAngles.y, 90f, 95f);
        // The jump's velocity of 5 moves the player up in the same frame's physics. It is back on
        // the ground in about 2 × 5 / 9.81 ≈ 1.02 s, well inside the 2 s wait.
        Do("click jump");
        Assert.True(player.position.y > 0);
        Do("wait 2");
        Assert.Equal(0, player.position.y);

        var pointer = GameObject.Find("pointer").transform;
        Assert.Equal(0, pointer.eulerAngles.y, 1);
        // Picking up the bag moves the pointer's target on to Police, at a 45° bearing from the
        // origin.
        Do("hit bag", "wait 0.1");
        Assert.Equal(45, pointer.eulerAngles.y, 1);
    }
}
