// The host's part: it builds the game's two scenes in code, as the Unity editor would have laid
// them out, and plays them from typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Holds the console host's state and commands. Start must run first: it registers the scene
/// builders and loads MainMenu. After that, each Do turns a command into input or a message, then
/// advances frames.
/// </summary>
public static class Example
{
    // Each button's handler and the object it sits on.
    static readonly Dictionary<string, string> buttons = new Dictionary<string, string>
    {
        ["play"] = "man_panal", ["more"] = "man_panal", ["rateUS"] = "man_panal",
        ["music_ON"] = "btn_musicON", ["music_Off"] = "btn_musicOFF",
        ["game_soundOF"] = "btn_soundON", ["game_soundOn"] = "btn_soundOFF",
        ["quit"] = "btn_quit", ["no_quit"] = "btn_quit",
        ["click_stage_1"] = "stage_panal", ["click_stage_2"] = "stage_panal", ["click_stage_3"] = "stage_panal",
        ["back_stage"] = "stage_panal", ["newTRuck"] = "stage_panal", ["back"] = "play_panal",
        ["play_level"] = "bacck_truck", ["newTRuck_back"] = "bacck_truck",
        ["ok"] = "mission_panel", ["jump"] = "playPanel",
    };

    public static void Main()
    {
        Start();
        string line;
        // The loop ends at end of input, on a typed "quit", or when the game's quit button calls
        // Application.Quit, which sets quitRequested.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Do(line.Trim());
        }
    }

    public static void Start()
    {
        // Registers level_1 to level_30, all on play_panal; Press separately refuses a level whose
        // matching load_ object is shown.
        for (int n = 1; n <= 30; n++) buttons["level_" + n] = "play_panal";
        // Each builder runs inside SceneManager.LoadScene after the scene list is cleared, so
        // every load rebuilds its objects from nothing.
        SceneManager.builders["MainMenu"] = MainMenu;
        SceneManager.builders["GamePlay"] = GamePlay;
        SceneManager.LoadScene("MainMenu");
        // One frame runs the menu scripts' Start methods before the first typed command.
        Engine.Frame();
    }

    /// <summary>Runs one typed command, then a frame (or the frames of a wait).</summary>
    public static void Do(string command)
    {
        // Arguments are split on single spaces; a command that needs an argument but has none,
        // such as a bare "click", throws when word[1] is read.
        var word = command.Split(' ');
        switch (word[0])
        {
            case "click":
                Press(word[1]);
                break;
            case "key":
                // The key lasts one frame only: Engine.Frame clears Input.key after Update, so
                // GetKeyDown sees it once.
                Input.key = Enum.Parse<KeyCode>(word[1]);
                break;
            case "axis":
                // An axis stays set until another axis command changes it, so it keeps acting
                // through later waits; invariant culture makes "0.5" parse in any locale.
                Input.axes[word[1]] = float.Parse(word[2], CultureInfo.InvariantCulture);
                break;
            case "hit":
                // Targets the first active object with that tag; OnCollisionEnter goes to every
                // script on Player.
                var other = GameObject.FindWithTag(word[1]);
                var player = GameObject.Find("Player");
                if (other == null || player == null) Console.WriteLine("nothing tagged " + word[1] + " to hit");
                else player.SendMessage("OnCollisionEnter", new Collision(other));
                break;
            case "wait":
                // A wait runs round(seconds × 60) frames and skips the extra frame below; "wait
                // 0.2" runs 12 frames.
                Engine.Run(float.Parse(word[1], CultureInfo.InvariantCulture));
                return;
            case "show":
                // Like an unknown command, show returns before Frame, so it advances no time.
                Show();
                return;
            default:
                Console.WriteLine("commands: click NAME, key Escape, axis Horizontal|Vertical VALUE, hit TAG, wait SECONDS, show, quit");
                return;
        }
        // click, key, axis and hit each advance exactly one frame, 1/60 s at timeScale 1.
        Engine.Frame();
    }

    /// <summary>Presses a button, if the object it sits on is shown and its level is not locked.</summary>
    public static bool Press(string handler)
    {
        // Refused when the handler is unknown, when its host object is hidden (Find sees only
        // active objects), or when its lock is shown: "level_5" checks "load_5". A name without
        // "level_" is checked unchanged.
        if (!buttons.TryGetValue(handler, out var on) || GameObject.Find(on) == null
            || GameObject.Find(handler.Replace("level_", "load_")) != null)
        {
            Console.WriteLine(handler + " can't be pressed now");
            return false;
        }
        (GameObject.Find("Menu manager") ?? GameObject.Find("Canvas")).SendMessage(handler);
        return true;
    }

    static void Show()
    {
        // Only active objects are listed, since FindObjectsOfType skips inactive ones.
        Console.WriteLine(SceneManager.sceneName + ": " + string.Join(" ", Object.FindObjectsOfType<Transform>().Select(t => t.gameObject.name)));
        foreach (var text in Object.FindObjectsOfType<Text>()) Console.WriteLine(text.gameObject.name + ": " + text.text);
        foreach (var bar in Object.FindObjectsOfType<Slider>()) Console.WriteLine("loading bar: " + bar.value.ToString("0%"));
        foreach (var name in new[] { "Player", "pointer", "panalStages" })
        {
            var o = GameObject.Find(name);
            // The facing is eulerAngles.y rounded to whole degrees.
            if (o != null) Console.WriteLine(name + " at " + o.transform.position + ", facing " + o.transform.eulerAngles.y.ToString("0") + "°");
        }
    }

    /// <summary>Fills each empty public field of a script with an object of its name, as Unity's scene holds them.</summary>
    static void Fill(Component script, Func<string, bool> shown)
    {
        // Skips inherited fields and fields already set, such as mission.gamemanager. Value-type
        // fields are also skipped, since their boxed value is never null.
        foreach (var field in script.GetType().GetFields().Where(f => f.DeclaringType == script.GetType() && f.GetValue(script) == null))
        {
            if (field.FieldType == typeof(AudioClip))
            {
                // Audio fields get a clip named after the field, with no GameObject; PlayOneShot
                // prints that name.
                field.SetValue(script, new AudioClip { name = field.Name });
                continue;
            }
            var o = new GameObject(field.Name);
            // The shown callback picks each new object's starting visibility from the field name.
            o.SetActive(shown(field.Name));
            if (field.FieldType == typeof(GameObject)) field.SetValue(script, o);
            else if (field.FieldType == typeof(GameObject[])) field.SetValue(script, new[] { o });
            else
            {
                // Component fields (Text, Slider and the like) force their object active whatever
                // shown says, so Find and FindObjectsOfType reach the component.
                o.SetActive(true);
                field.SetValue(script, o.AddComponent(field.FieldType));
            }
        }
    }

    public static void MainMenu()
    {
        var menu = new GameObject("Menu manager");
        menu.AddComponent<AudioSource>();
        var manager = menu.AddComponent<ManMenueManager>();
        manager.loadingTime = 5;
        // In the menu, only these panels and buttons start visible, plus every load_ lock; all
        // other fields start hidden.
        Fill(manager, name => name is "man_panal" or "panal_menur_btn" or "bg" or "panalStages" or "btn_musicON" or "btn_soundON" || name.StartsWith("load_"));
    }

    public static void GamePlay()
    {
        var gamemanager = new GameObject("Game manager").AddComponent<Gamemanager>();
        // Every GamePlay field object starts hidden, including the game-over and completion
        // panels.
        Fill(gamemanager, name => false);
        var targets = new Dictionary<string, GameObject>();
        foreach (var tag in new[] { "bag", "bomb", "Police", "enemy_sleep", "enemy_car" })
        {
            // The tag doubles as the name, and the Collider makes Collision.collider non-null.
            targets[tag] = new GameObject(tag) { tag = tag };
            targets[tag].AddComponent<Collider>();
        }
        // With the bag at (0,0,30) and the pointer at the origin, the pointer faces 0°. Police at
        // (40,0,40) gives atan2(40, 40) = 45°.
        targets["bag"].transform.position = new Vector3(0, 0, 30);
        targets["Police"].transform.position = new Vector3(40, 0, 40);
        var pointer = new GameObject("pointer");
        // While hidden, the pointer gets no Update, so it keeps its facing until something shows
        // it.
        pointer.SetActive(false);
        pointer.AddComponent<ArrowDirection>().targets = new[] { targets["bag"].transform, targets["Police"].transform };
        var player = new GameObject("Player");
        var mission = player.AddComponent<missions>();
        // These two fields are set before Fill, which therefore leaves them alone.
        mission.gamemanager = gamemanager;
        mission.pointer = pointer;
        Fill(mission, name => name is "mission_panel" or "player_cam");
        player.AddComponent<PlayerMovement>();
        player.AddComponent<Rigidbody>();
        Fill(new GameObject("Timer").AddComponent<timer>(), name => false);
        // Canvas receives in-game button messages such as ok and jump, through Press's fallback.
        new GameObject("Canvas").AddComponent<onclickCanves>();
    }
}
