// The start, doing Unity's part: builds the scenes, loads Splash, runs the player's commands.
using System;
using System.Linq;
using System.Reflection;
using static System.Console;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public static class Player
{
    /// <summary>
    /// Each entry is a builder that SceneManager.Switch looks up by name and calls after it has
    /// emptied GameObject.All, so a scene holds only what its builder creates.
    /// </summary>
    static Player()
    {
        SceneManager.Scenes["Splash"] = () => Add<Splash>("Splash");
        SceneManager.Scenes["MainMenu"] = MainMenu;
        SceneManager.Scenes["Level"] = Level;
    }

    /// <summary>
    /// Creates a new GameObject with one component of type T; with active false, PlayerLoop.Step
    /// sends no Awake to the object's behaviours until it is activated.
    /// </summary>
    static T Add<T>(string name, bool active = true) where T : Component, new() => new GameObject(name, active).AddComponent<T>();

    static void MainMenu()
    {
        Add<Camera>("Camera").gameObject.AddComponent<AudioListener>();
        var menu = Add<MenuManager>("Menu");
        menu.Music = Add<AudioSource>("AudioSound");
        menu.Music.gameObject.AddComponent<AudioSound>();
        Add<SaveManager>("SaveManager");
        menu.Cash = Add<TextMeshProUGUI>("Cash");
        (menu.SoundsToggle = Add<Toggle>("Sound")).onValueChanged += on => menu.SoundOff();
        (menu.MusicToggle = Add<Toggle>("Music")).onValueChanged += on => menu.MusicOff();
        (menu.SensitivitSlider = Add<Slider>("Sensitivity")).onValueChanged += value => menu.setSensitivity();
        // The loading bar starts inactive, so it is hidden and is skipped by FindObjectsOfType
        // until it is shown.
        menu.sliderBar = Add<Slider>("Loading", false);
        menu.loading = menu.sliderBar.gameObject;
    }

    static void Level()
    {
        var game = Add<GameManager>("GameManager");
        game.Controls = new GameObject("Controls");
        game.ActivityFailedPanel = Add<PanelControls>("ActivityFailed", false).gameObject;
        var timer = Add<MyTimer>("Timer");
        timer.timerText = timer.gameObject.AddComponent<TextMeshProUGUI>();
        timer.LevelTimes = new float[] { 65, 12, 120 };
        var floor = Add<Renderer>("Floor");
        // The Level test expects these two values to be printed as LightMapIndexNumber=2 and
        // LightMapOffset after one frame.
        floor.lightmapIndex = 2;
        floor.lightmapScaleOffset = new Vector4(0.5f, 0.5f, 0.25f, 0);
        floor.gameObject.AddComponent<Tiling>();
    }

    static void Main()
    {
        // A load only records the next scene, and Run's Step(0) performs the switch; commands are
        // then read until ReadLine returns null at the end of input.
        Run("load Splash");
        for (string line; (line = ReadLine()) != null;) Run(line);
    }

    static void Show()
    {
        // PlayerPrefs.Saved is a SortedDictionary, so saved keys print in key order, each as
        // "[key, value]".
        WriteLine($"Scene {SceneManager.Active}, timeScale {Time.timeScale}, sleepTimeout {Screen.sleepTimeout}, prefs {{{string.Join(" ", PlayerPrefs.Saved)}}}");
        foreach (var g in GameObject.All)
        {
            Write(g.name + (g.activeSelf ? ":" : " (inactive):"));
            foreach (var c in g.Components)
            {
                Write(" " + c.GetType().Name);
                // GetMembers also returns methods, which are neither properties nor fields and so
                // give null; only strings and value types print, so references such as gameObject
                // are left out.
                foreach (var m in c.GetType().GetMembers())
                {
                    var v = m is PropertyInfo p ? p.GetValue(c) : (m as FieldInfo)?.GetValue(c);
                    if (v is string || v?.GetType().IsValueType == true) Write($" {m.Name}={v}");
                }
            }
            WriteLine();
        }
    }

    public static void Run(string line)
    {
        var words = line.Split(' ');
        try
        {
            switch (words[0])
            {
                case "wait":
                    // Time passes in frames of 0.1 s, each scaled by Time.timeScale: "wait 4.9"
                    // gives Math.Round(49.0) = 49 steps.
                    for (var frames = Math.Round(float.Parse(words[1]) * 10); frames > 0; frames--) PlayerLoop.Step(0.1f);
                    break;
                case "load":
                    SceneManager.LoadScene(words[1]);
                    // A zero-length step makes the switch and runs the new scene's Awake,
                    // OnEnable, Start and Update without moving Time.time.
                    PlayerLoop.Step(0);
                    break;
                case "click":
                    // Takes the first component on an active object that has a public method with
                    // this exact name, and calls it with no arguments; a method that needs
                    // arguments throws, and the catch below reports it.
                    var button = UnityEngine.Object.FindObjectsOfType<Component>()
                        .FirstOrDefault(c => c.GetType().GetMethod(words[1]) != null) ?? throw new Exception("nothing has " + words[1]);
                    button.GetType().GetMethod(words[1]).Invoke(button, null);
                    break;
                case "set":
                    // Takes "Object.Property value". The object is found by name in
                    // GameObject.All, so inactive objects can be set too. Convert.ChangeType turns
                    // "False" into a bool and "0.7" into a float. A word with no dot makes name[1]
                    // throw, and the catch reports it.
                    var name = words[1].Split('.');
                    var component = GameObject.All.Where(g => g.name == name[0]).SelectMany(g => g.Components)
                        .FirstOrDefault(c => c.GetType().GetProperty(name[1]) != null) ?? throw new Exception("nothing has " + words[1]);
                    var property = component.GetType().GetProperty(name[1]);
                    property.SetValue(component, Convert.ChangeType(words[2], property.PropertyType));
                    break;
                case "show":
                    Show();
                    break;
                default:
                    throw new Exception("unknown command");
            }
        }
        catch (Exception e)
        {
            // Exceptions thrown inside a method called through reflection arrive wrapped, so the
            // inner exception's message is the one that is printed.
            WriteLine($"Cannot run '{line}': {(e.InnerException ?? e).Message}");
        }
    }
}
