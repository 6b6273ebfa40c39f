// The start: does Unity's part for the game's scripts. It sets up each scene that the game loads, plays
// the lines typed on standard input and prints what a player would see after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    /// <summary>
    /// Set once the sceneLoaded and quitting handlers are added, so later Start calls (each test
    /// constructor calls it, and some tests call it again) do not add them again and set up each
    /// loaded scene more than once.
    /// </summary>
    static bool wired;

    /// <summary>
    /// Set by the Application.quitting handler and cleared by Start; Play's step loop and Main's
    /// read loop both stop on it.
    /// </summary>
    public static bool Quit { get; private set; }

    /// <summary>Sets the display's size, loads Scenes/MainMenu and runs its first step.</summary>
    public static void Start(int width = 1920, int height = 1080)
    {
        if (!wired)
        {
            // Builds each loaded scene from its name through Scenes.SetUp; a name with no set-up
            // there leaves the scene empty.
            SceneManager.sceneLoaded += (scene, mode) => Scenes.SetUp(scene.name);
            Application.quitting += () => Quit = true;
            wired = true;
        }
        // Cleared so that a new Start after ExitGame can play again.
        Quit = false;
        Display.main.systemWidth = width;
        Display.main.systemHeight = height;
        // Begins with the input an empty `SECONDS` line would give: no held buttons and Horizontal
        // at 0.
        Input.Hold();
        Input.SetAxis("Horizontal", 0);
        SceneManager.LoadScene("Scenes/MainMenu");
        Engine.Step();
        Engine.Step();
    }

    /// <summary>Plays `click NAME` or `SECONDS [INPUT ...]`; false for a line it cannot read.</summary>
    public static bool Play(string line)
    {
        // Empty entries are dropped, so extra spaces between words change nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "click")
        {
            // The first MainMenu component in the scene receives the call. A method that MainMenu
            // only inherits is not found because of DeclaredOnly, so `click` on such a name, or in
            // a scene without a MainMenu, returns false.
            var menu = Engine.Scene().Select(o => o.GetComponent<MainMenu>()).FirstOrDefault(m => m != null);
            var button = typeof(MainMenu).GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (menu == null || button == null) return false;
            button.Invoke(menu, null);
            Engine.Step();
            Engine.Step();
            return true;
        }
        // Parsed with the invariant culture, so "0.5" reads the same on any machine. A negative or
        // unreadable time, such as "soon", rejects the line.
        if (words.Length == 0 || !float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) || seconds < 0)
            return false;
        float horizontal = 0;
        var mouse = Input.mousePosition;
        // Every input word is checked before any is applied, so one bad word leaves the held input
        // and mouse as they were. For example "mouse=960,1080" gives (960, 1080, 0).
        // "Horizontal=-1" sets -1, but "Horizontal=0.5" is refused. If a word repeats, the last
        // one wins.
        foreach (var input in words.Skip(1))
        {
            var parts = input.Split('=');
            var xy = parts.Length == 2 ? parts[1].Split(',') : null;
            if (parts.Length == 1 && (input == "Fire1" || input == "Fire2" || input == "Cancel")) continue;
            if (parts[0] == "Horizontal" && xy?.Length == 1 && (xy[0] == "-1" || xy[0] == "0" || xy[0] == "1"))
                horizontal = float.Parse(xy[0], CultureInfo.InvariantCulture);
            else if (parts[0] == "mouse" && xy?.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
                     && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var y))
                mouse = new Vector3(x, y, 0);
            else
                return false;
        }
        // Only bare words are held; for "0.5 Fire1 Horizontal=1" that is just Fire1.
        Input.Hold(words.Skip(1).Where(w => !w.Contains('=')).ToArray());
        Input.SetAxis("Horizontal", horizontal);
        Input.mousePosition = mouse;
        // Runs round(seconds / Time.deltaTime) steps. With a 0.02 step, 0.5 seconds gives 25
        // steps, and 0.01 gives 0.5, which Math.Round takes to even, 0, so no step runs. The loop
        // ends early once the game quits.
        for (var i = Math.Round(seconds / Time.deltaTime); i > 0 && !Quit; i--) Engine.Step();
        return true;
    }

    /// <summary>The scene, the camera, and each active sprite, text, canvas and playing clip.</summary>
    public static string Show()
    {
        var text = new StringBuilder($"scene {SceneManager.GetActiveScene().name}, camera {(Camera.main ? Camera.main.gameObject.name : "none")}\n");
        // Inactive objects, such as hidden menu panels and their children, are left out.
        foreach (var o in Engine.Scene().Where(o => o.activeInHierarchy))
        {
            var t = o.transform;
            var angle = t.rotation.eulerAngles.z;
            if (o.GetComponent<Renderer>() is Renderer r)
                text.Append(FormattableString.Invariant($"  {o.name} at ({t.position.x:0.00}, {t.position.y:0.00}) scale {t.localScale.x:0.###} {Name(r.material.color)}{(angle != 0 ? $" turned {angle:0}" : "")}\n"));
            if (o.GetComponent<TMP_Text>() is TMP_Text label) text.Append($"  {o.name}: {label.text}\n");
            if (o.GetComponent<Canvas>() is Canvas canvas) text.Append(FormattableString.Invariant($"  canvas {o.name} {canvas.scaleFactor:0.000}\n"));
            if (o.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying) text.Append($"  music {audio.clip.name}\n");
        }
        // TrimEnd drops the last newline, so the text ends on the last object.
        return text.ToString().TrimEnd();
    }

    /// <summary>
    /// Only exact matches are named. Any other colour prints its channels to at most two decimals,
    /// so (0.5, 0.25, 1) shows as "rgb(0.5, 0.25, 1)".
    /// </summary>
    static string Name(Color c) =>
        c.Equals(Color.white) ? "white" : c.Equals(Color.red) ? "red" : c.Equals(Color.green) ? "green" : FormattableString.Invariant($"rgb({c.r:0.##}, {c.g:0.##}, {c.b:0.##})");
}

public static class Program
{
    public static int Main(string[] args)
    {
        int width = 1920, height = 1080;
        // No argument keeps 1920x1080. One argument must split on 'x' into two ints, such as
        // "1280x720". Anything else, like "1280" or two arguments, prints the usage and exits with
        // 2.
        var size = args.Length == 1 ? args[0].Split('x') : new[] { "1920", "1080" };
        if (args.Length > 1 || size.Length != 2 || !int.TryParse(size[0], out width) || !int.TryParse(size[1], out height))
        {
            Console.Error.WriteLine("usage: dotnet run --project Example [-- WIDTHxHEIGHT]");
            return 2;
        }
        Host.Start(width, height);
        Console.WriteLine(Host.Show());
        string line;
        // Reads until standard input ends or the game quits. Each line is answered with the new
        // view, or with a hint when Play refuses it.
        while (!Host.Quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Host.Play(line) ? Host.Show()
                : $"cannot play \"{line}\" here: type click NAME (a menu button), or SECONDS followed by inputs to hold (Fire1, Fire2, Cancel, Horizontal=-1|0|1, mouse=X,Y)");
        if (Host.Quit) Console.WriteLine("the game quit");
        return 0;
    }
}
