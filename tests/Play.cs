using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The game and the engine keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example as a player would: commands in, the printed screen out.
class Play
{
    static readonly string[] ducks = { "duck230", "duck350", "duck460" };
    readonly Game game;
    public string Shown = "";

    public Play(bool fresh = true, TextWriter log = null)
    {
        if (fresh) File.Delete("PlayerPrefs.txt");
        Console.SetError(log ?? TextWriter.Null);
        game = new Game();
    }

    public static Play Level1()
    {
        var play = new Play();
        play.Do("wait 1.1");
        return play;
    }

    public string Do(string command) => Shown = game.Do(command);

    public float[] At(string name)
    {
        var m = Regex.Match(Shown, $@"^{name} at \(([-\d.]+), ([-\d.]+), ([-\d.]+)\)", RegexOptions.Multiline);
        return m.Success ? new[] { 1, 2, 3 }.Select(i => float.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture)).ToArray() : null;
    }

    // The texture, and shown or hidden.
    public string Look(string name) => Regex.Match(Shown, $@"^{name} at .*\) (\S+ \S+)$", RegexOptions.Multiline).Groups[1].Value;

    public int Score => int.Parse(Regex.Match(Shown, @"text score: Score (\d+)").Groups[1].Value);

    // Taps the screen point over (x, y) at that depth before the camera; the game projects a press to 235.
    public Vector2 ScreenOver(float x, float y, float depth = 235)
    {
        var cam = At("camera");
        float high = depth * MathF.Tan(MathF.PI / 6), wide = high * 800 / 480;
        return new Vector2(400 + (x - cam[0]) / wide * 400, 240 + (y - cam[1]) / high * 240);
    }

    public string TapAt(float x, float y, float depth = 235)
    {
        var p = ScreenOver(x, y, depth);
        return Do(FormattableString.Invariant($"tap {p.x} {p.y}"));
    }

    public string TapOn(string name) => TapAt(At(name)[0], At(name)[1], At(name)[2] - At("camera")[2]);

    public void WaitFor(Func<bool> ready)
    {
        for (int i = 0; i < 60000 && !ready(); i++) Do("wait 0.1");
        Assert.True(ready());
    }

    bool Near(string name, float[] to, float by) => Math.Abs(At(name)[0] - to[0]) < by && Math.Abs(At(name)[1] - to[1]) < by;
    bool Alone(string name) => new[] { "target" }.Concat(ducks).All(other => other == name || !Near(other, At(name), 200));

    // Waits until the pop-up target stands up before the camera, with no duck near it.
    public float[] TargetUp()
    {
        WaitFor(() => At("target")[1] > -28 && Near("target", At("camera"), 100) && Alone("target"));
        return At("target");
    }

    // Waits until a duck flies before the camera, away from the others and from the target.
    public string DuckInView()
    {
        string duck = null;
        WaitFor(() => (duck = ducks.FirstOrDefault(d => Near(d, At("camera"), 100) && !Look(d).StartsWith("dead") && Alone(d))) != null);
        return duck;
    }
}
