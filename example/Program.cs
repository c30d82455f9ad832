// The example host: it does Unity's part. It makes the objects of the two scenes of the build list
// in code, as Unity's scene files would, with blank placeholder textures and clips; it reads
// commands from standard input, one a line, turns them into touches, keys and frames, and after
// each one prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Holds no state of its own: the game lives in Engine's static lists, so constructing a new Game
/// restarts everything.
/// </summary>
public class Game
{
    public Game()
    {
        // The popup slot is static, so without this a dialog left open by an earlier Game would
        // still be printed and pressable in the new one.
        MNPopup.Shown = null;
        // Engine.Start resets the clock, time scale and notes, then builds level0 and calls Awake
        // on its behaviours; level1 is built only when a script asks for LoadLevel.
        Engine.Start(("level0", Level0), ("level1", Level1));
    }

    // A blank placeholder texture, known by its name only.
    static Texture2D Blank(string name) => new Texture2D { name = name };
    /// <summary>
    /// Names run from name+0 upward, so Textures("cd", 9) gives cd0 to cd8.
    /// </summary>
    static Texture[] Textures(string name, int count) => Enumerable.Range(0, count).Select(i => Blank(name + i)).ToArray();

    /// <summary>
    /// Only localPosition is set, so coordinates are relative to parent when one is given. Only
    /// objects given a texture get a Renderer, and only those appear in the printed object list.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, Texture texture = null, GameObject parent = null)
    {
        var made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y, z);
        if (texture != null) made.AddComponent<Renderer>().material.mainTexture = texture;
        return made;
    }

    /// <summary>
    /// Scene 0 has the camera at z -10 and a textured quad at the origin carrying the loading
    /// scripts. The fill texture goes to loadingscreen, not to the quad's Renderer.
    /// </summary>
    static void Level0()
    {
        Make("Main Camera", 0, 0, -10).AddComponent<Camera>();
        var quad = Make("loading", 0, 0, 0, Blank("loading"));
        quad.AddComponent<loadingscreen>().FillTexture = Blank("fill");
        quad.AddComponent<loadreszier>();
        quad.AddComponent<loadscreener>();
    }

    static void Level1()
    {
        var cam = Make("Main Camera", 0, 0, -19);
        cam.AddComponent<Camera>();
        cam.AddComponent<GlobalVariable>();
        var walk = cam.AddComponent<move>();
        cam.AddComponent<AudioSource>();
        var score = Make("score", 0, 0, 0).AddComponent<GUIText>();
        score.text = "Score 0";
        walk.scri = cam; walk.label = score;
        walk.audi = new AudioClip { name = "shot" };
        walk.audi2 = new AudioClip { name = "empty" };

        var ammo = Make("ammo", 0, 0, 0).AddComponent<schuss>();
        ammo.scri = cam; ammo.x = score; ammo.cd = Textures("cd", 9); ammo.myGuiStyle = new GUIStyle();

        // The menu starts at y -9128, far outside the view of a camera at y 0 looking 39 units
        // ahead to z 20. The tests find it back at -9128 whenever it is closed.
        var menu = Make("menu", 0, -9128, 20, Blank("menu"));
        var pop = menu.AddComponent<popup>();
        pop.scri = cam; pop.x = score; pop.warning2 = new AudioClip { name = "warning" };
        string[] buttons = { "replay", "home", "cancel", "exit" };
        for (int i = 0; i < buttons.Length; i++)
        {
            // Buttons sit at local x -18, -6, 6 and 18, 10 above the menu; with the menu at (-35,
            // 0, 20), replay is at (-53, 10, 20). Physics.Raycast treats each as a box of its 10
            // by 6 by 1 scale, so the Collider and scale are what let a tap hit it.
            var button = Make(buttons[i], i * 12 - 18, 10, 0, Blank(buttons[i]), menu);
            button.transform.localScale = new Vector3(10, 6, 1);
            button.AddComponent<Collider>();
        }

        var frames = Textures("target", 26);
        var target = Make("target", 0, -276, 200, frames[0]);
        var up = target.AddComponent<hochkomme>();
        up.scri = cam; up.label = score; up.frames = frames; up.audi = new AudioClip { name = "hit" };
        // As a child 1 nearer the camera, the marker follows the target and starts at world (0,
        // -276, 199).
        var marker = Make("marker", 0, 0, -1, Blank("marker"), target);
        marker.transform.localScale = new Vector3(0.7f, 1, 0.5f);
        marker.AddComponent<hitbiggoose>().scri = cam;

        // Frames 0 to 39 are the flight, and index 40 is the texture named dead, which the tests
        // read to tell a hit duck.
        var flight = Textures("duck", 40).Append(Blank("dead")).ToArray();
        foreach (int lane in new[] { 230, 350, 460 })
        {
            var duck = Make("duck" + lane, -2200, 0, lane, flight[0]);
            var animation = duck.AddComponent<Animation>();
            animation.scri = cam; animation.label = score; animation.frames = flight; animation.FPS = 25; animation.Loop = true;
            animation.audi = new AudioClip { name = "quack" };
            var fly = duck.AddComponent<enteflugscript>();
            fly.scri = cam; fly.label = score;
            duck.AddComponent<entetouch>().label = score;
        }

        Make("eu", 0, 0, 0).AddComponent<eu_bureaucrats>();

        // The smoke is at (0, 100, 200) and its ember 20 lower, at world y 80; after 3 seconds the
        // tests find the smoke gone and the ember still at (0, 80, 200).
        var smoke = Make("smoke", 0, 100, 200, Blank("smoke"));
        var timed = smoke.AddComponent<TimedObjectDestructor>();
        timed.timeOut = 3; timed.detachChildren = true;
        Make("ember", 0, -20, 0, Blank("ember"), smoke);
    }

    static Touch Finger(TouchPhase phase, float x, float y, float dx = 0, float dy = 0) =>
        new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy) };

    // Runs one command and returns what the screen then shows.
    public string Do(string line)
    {
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Every word after the first is read as a number, and a word that is not one gives 0, so
        // "key Escape" still yields one number; the guards below check counts per command.
        var n = word.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0).ToArray();
        switch (word.FirstOrDefault())
        {
            // Two frames: the touch begins, then ends at the same point, and GUI.Button presses
            // only on the Ended frame.
            case "tap" when n.Length == 2:
                Engine.Frame(new[] { Finger(TouchPhase.Began, n[0], n[1]) });
                Engine.Frame(new[] { Finger(TouchPhase.Ended, n[0], n[1]) });
                break;
            // The Moved touch carries both the new position and the delta: drag 300 400 10 5 goes
            // (300, 400), then (310, 405) with delta (10, 5), and ends there.
            case "drag" when n.Length == 4:
                Engine.Frame(new[] { Finger(TouchPhase.Began, n[0], n[1]) });
                Engine.Frame(new[] { Finger(TouchPhase.Moved, n[0] + n[2], n[1] + n[3], n[2], n[3]) });
                Engine.Frame(new[] { Finger(TouchPhase.Ended, n[0] + n[2], n[1] + n[3]) });
                break;
            case "pinch" when n.Length == 2:
                // Two fingers above each other at the centre of the screen.
                Engine.Frame(new[] { Finger(TouchPhase.Began, 400, 240 - n[0] / 2), Finger(TouchPhase.Began, 400, 240 + n[0] / 2) });
                // Each finger moves half the change in spacing: for pinch 100 300 the fingers go
                // from y 190 and 290 to 90 and 390, with deltas -100 and +100.
                Engine.Frame(new[] { Finger(TouchPhase.Moved, 400, 240 - n[1] / 2, 0, (n[0] - n[1]) / 2), Finger(TouchPhase.Moved, 400, 240 + n[1] / 2, 0, (n[1] - n[0]) / 2) });
                Engine.Frame(new[] { Finger(TouchPhase.Ended, 400, 240 - n[1] / 2), Finger(TouchPhase.Ended, 400, 240 + n[1] / 2) });
                break;
            // Only KeyCode names parse, here Escape or Menu; the key holds for that one frame, so
            // GetKeyDown sees it once.
            case "key" when word.Length == 2 && Enum.TryParse(word[1], out KeyCode key):
                Engine.Frame(key: key);
                break;
            // Seconds become frames at 30 a second, rounded: wait 1.1 runs 33 frames. The loop
            // stops early once a script quits.
            case "wait" when n.Length == 1:
                for (int i = (int)Math.Round(n[0] * 30); i > 0 && !Engine.quit; i--) Engine.Frame();
                break;
            // The label is the rest of the line after the first space, so labels with spaces work.
            // With no popup or no such label, the case falls to default. The frame after the press
            // lets scripts act on the answer.
            case "button" when MNPopup.Shown != null && MNPopup.Shown.Press(line.Substring(line.IndexOf(' ') + 1)):
                Engine.Frame();
                break;
            // Unknown or malformed commands run no frame; queued sounds and addresses wait for the
            // next screen.
            default:
                return "? " + line + "\n";
        }
        return Print();
    }

    /// <summary>
    /// The screen shows, in order: the level and time, each GUIText, the textures of the last
    /// repaint pass, each object with a Renderer, the camera, an open popup, then sounds and
    /// addresses.
    /// </summary>
    static string Print()
    {
        var shown = new StringBuilder(FormattableString.Invariant($"{Application.loadedLevelName} t={Time.time:0.00}\n"));
        foreach (var o in Engine.objects)
        {
            var text = o.GetComponent<GUIText>();
            if (text != null) shown.Append($"text {o.name}: {text.text}\n");
        }
        if (Engine.drawn.Count > 0) shown.Append("gui drew " + string.Join(" ", Engine.drawn) + "\n");
        foreach (var o in Engine.objects)
        {
            var look = o.GetComponent<Renderer>();
            if (look != null)
                shown.Append($"{o.name} at {o.transform.position} size {o.transform.localScale} {look.material.mainTexture?.name} {(look.enabled ? "shown" : "hidden")}\n");
        }
        shown.Append($"camera at {Camera.main.transform.position}\n");
        var native = MNPopup.Shown;
        if (native != null) shown.Append($"popup {native.title}: {native.message}{string.Concat(native.buttons.Select(b => $" [{b.label}]"))}\n");
        shown.Append(string.Concat(Engine.sounds.Select(s => "sound " + s + "\n")) + string.Concat(Engine.urls.Select(u => "url " + u + "\n")));
        if (Engine.quit) shown.Append("quit\n");
        // Clearing these here rather than per frame lets a screen list every sound and address
        // from the command's frames, while drawn holds only the last frame.
        Engine.sounds.Clear();
        Engine.urls.Clear();
        // The blank line ends each screen, so a quitting screen ends in quit and a blank line.
        return shown.Append('\n').ToString();
    }

    /// <summary>
    /// Reads commands until input ends or a script quits.
    /// </summary>
    public static void Main()
    {
        var game = new Game();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Console.Write(game.Do(line));
    }
}
