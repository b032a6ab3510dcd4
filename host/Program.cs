/*
 * Drives the game from text: each input line becomes held keys, mouse state, queued UI actions and
 * a frame count, which Step feeds to StandInEngine before printing one status line for the active
 * scene. Start must run first. Only its first call registers the scenes and runs the load-time
 * methods, while every call resets quit, mouse and input and loads a scene.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Tools.Actor;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part. Reads one input line a step, runs its frames and prints the
/// state of the scene after it.
/// </summary>
public static class Program
{
    static bool initialized;
    /// <summary>
    /// Kept between lines; only Start resets it.
    /// </summary>
    static Vector3 mousePosition = new Vector3(960, 540);

    public static int Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "Menu");
        string line;
        while (!StandInEngine.quitRequested && (line = Console.ReadLine()) != null)
        {
            var status = Step(line);
            if (status != null) Console.WriteLine(status);
        }
        return 0;
    }

    /// <summary>Registers the scenes, runs the load-time methods once and loads the scene.</summary>
    public static void Start(string sceneName)
    {
        // Makes float.Parse and the "0.00" format use a dot on any machine, so "mouse=10.5,20"
        // gives 10.5.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        if (!initialized)
        {
            initialized = true;
            Scenes.Register();
            // Calls every static method in the assembly holding AnimalData, public or not, that
            // carries the attribute, with no arguments.
            foreach (var type in typeof(AnimalData).Assembly.GetTypes())
                foreach (var method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>() != null) method.Invoke(null, null);
        }
        StandInEngine.quitRequested = false;
        mousePosition = new Vector3(960, 540);
        // Clears input so the new scene's Awake and Start see none left over from an earlier line.
        Input.SetFrame(new KeyCode[0], new bool[3], mousePosition);
        // Only "Level" picks index 1; any other name loads index 0, the Menu, which
        // Scenes.Register adds first.
        StandInEngine.LoadScene(sceneName == "Level" ? 1 : 0);
    }

    /// <summary>Runs one input line; returns its status line, or null for a blank or comment line.</summary>
    public static string Step(string line)
    {
        // Text after # is a comment; a line left empty gives null and prints nothing.
        int hash = line.IndexOf('#');
        if (hash >= 0) line = line.Substring(0, hash);
        line = line.Trim();
        if (line == "") return null;

        int frames = 1;
        var keys = new HashSet<KeyCode>();
        var clicks = new List<Action>();
        var mouseButtons = new bool[3];
        // Tokens: "N*" sets the frame count (the last one wins), Mouse0 holds the left button,
        // mouse=x,y moves the pointer, and click= and slider= queue UI actions. Any other token
        // must be a KeyCode name or Enum.Parse throws. "RightArrow Space 10*" holds both keys for
        // ten frames.
        foreach (var token in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            if (token.EndsWith("*")) frames = int.Parse(token.TrimEnd('*'));
            else if (token == "Mouse0") mouseButtons[0] = true;
            else if (token.StartsWith("mouse="))
            {
                var xy = token.Substring(6).Split(',');
                mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]));
            }
            else if (token.StartsWith("click=")) clicks.Add(() => Click(token.Substring(6)));
            else if (token.StartsWith("slider=")) clicks.Add(() => Find<Slider>().value = float.Parse(token.Substring(7)));
            else keys.Add(Enum.Parse<KeyCode>(token));
        }

        // Keys and buttons stay held for every frame of the line; a quit stops the remaining
        // frames.
        for (int i = 0; i < frames && !StandInEngine.quitRequested; i++)
        {
            Input.SetFrame(keys, mouseButtons, mousePosition);
            // Queued actions run only in the first frame, between the Start and Update messages.
            StandInEngine.RunFrame(i == 0 ? () => clicks.ForEach(click => click()) : null);
        }
        return Status();
    }

    // A UI press: calls the public method on that scene component.
    static void Click(string target)
    {
        var parts = target.Split('.');
        // "A.B" calls the public parameterless method B on the first live object whose first
        // MonoBehaviour is of type A; First throws if none matches.
        var component = StandInEngine.Objects.Select(o => o.GetComponent<MonoBehaviour>()).First(c => c != null && c.GetType().Name == parts[0]);
        component.GetType().GetMethod(parts[1]).Invoke(component, null);
    }

    static T Find<T>() => StandInEngine.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    /// <summary>
    /// 0.7 prints as "0.70".
    /// </summary>
    static string F(float f) => f.ToString("0.00");
    static string P(Vector3 v) => "(" + F(v.x) + "," + F(v.y) + ")";

    static string Status()
    {
        var s = new StringBuilder();
        var scene = SceneManager.GetActiveScene().name;
        s.Append(scene);
        if (scene == "Menu")
        {
            var menu = Find<Menu>();
            var active = StandInEngine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<Canvas>() != null).Select(o => o.name);
            s.Append(" | canvases " + string.Join(",", active));
            s.Append(" | op " + menu.op.enabled + " pl " + menu.pl.enabled);
            s.Append(" | volume eff " + F(menu.eff.volume) + " main " + F(menu.main.volume) + " | slider " + F(Find<Slider>().value));
            s.Append(" | screen " + Screen.width + "x" + Screen.height);
        }
        else
        {
            var player = Find<PlayerBehavior>();
            // While the player's AS is null the line ends here, without the sounds part and
            // without clearing the sound list, so those sounds show on a later line.
            if (player.AS == null) return s.Append(" | loading").ToString();
            s.Append(" | player " + player.animalType + " " + P(player.transform.position)
                + " hp " + F(player.GetActorData(DataVar.Health)) + "/" + F(player.GetActorDataMax(DataVar.Health))
                + " charge " + F(player.abilityCharge) + " " + player.actorState + (player.actorInvisible ? " invisible" : ""));
            foreach (var enemy in StandInEngine.Objects.Select(o => o.GetComponent<EnemyBehavior>()).Where(e => e != null && e.AS != null))
                s.Append(" | enemy " + enemy.animalType + " " + P(enemy.transform.position) + " hp " + F(enemy.GetActorData(DataVar.Health)) + " " + enemy.actorState);
            var gui = Find<GUI>();
            s.Append(" | hud " + F(gui.healthbar.GetComponent<Image>().fillAmount) + " " + F(gui.abilityBar.GetComponent<Image>().fillAmount));
            s.Append(" | camera " + P(Camera.main.transform.position) + "," + F(Camera.main.transform.position.z));
            var music = Find<BackgroundMusic>();
            s.Append(" | music " + F(music.ASml.volume) + " " + F(music.ASgl.volume));
        }
        // Spaces are stripped, so "obj: clip" prints as "obj:clip".
        s.Append(" | sounds " + string.Join(",", StandInEngine.soundsPlayed).Replace(" ", ""));
        StandInEngine.soundsPlayed.Clear();
        return s.ToString();
    }
}
