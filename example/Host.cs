// Plays Unity's part for the game's scripts: loads a scene (built in Scenes.cs), runs frames at 60 a second
// and hands the touches and keys that a user types to the gestures and to Input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
    /// <summary>
    /// Index 0 is null so that IndexOf gives 1 to 3 only for a stage; Main stores that index, e.g.
    /// 2 for scene/main/stage1_2, in status.stage_num.
    /// </summary>
    static readonly string[] stages = { null, "scene/main/stage1_1", "scene/main/stage1_2", "scene/main/stage1_boss" };
    /// <summary>
    /// Commands that act on a named GameObject; anything else but wait and key is reported as
    /// unknown.
    /// </summary>
    static readonly string[] touches = { "tap", "hold", "release", "flick", "show" };

    readonly TextWriter output;
    /// <summary>
    /// GameObjects that have had Start, so each gets it once, in the first Frame after it appears.
    /// </summary>
    readonly HashSet<GameObject> started = new HashSet<GameObject>();
    /// <summary>
    /// GameObjects now inside the view box, so See sends a message only when that changes.
    /// </summary>
    readonly HashSet<GameObject> seen = new HashSet<GameObject>();
    GameObject view, player;   // the Main Camera follows Char as its child would
    /// <summary>
    /// Camera offset from Char taken at Load, e.g. (6, 0, 0) in a stage, where the camera starts at
    /// x 6 and Char at 0.
    /// </summary>
    Vector3 follow;

    public Host(TextWriter output)
    {
        this.output = output;
        // Makes float.Parse in Command and the numbers Show prints use a dot whatever the
        // machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    }

    // dotnet run --project example [SCENE [CHARACTER]]: a stage started here is played with that character (default: jet).
    public static void Main(string[] args)
    {
        Host host = new Host(Console.Out);
        string scene = args.Length > 0 ? args[0] : "scene/title/Title";
        if (Array.IndexOf(stages, scene) > 0)
        {
            status.stage_num = Array.IndexOf(stages, scene);
            // Character 2 unless given; a non-number here throws out of Main, since only Command
            // catches FormatException.
            status.character_num = args.Length > 1 ? int.Parse(args[1]) : 2;
        }
        host.Load(scene);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            host.Command(line);
        }
    }

    // All GameObjects go; static fields stay, as in Unity.
    public void Load(string scene)
    {
        if (!Scenes.all.TryGetValue(scene, out Action build))
        {
            output.WriteLine("no scene " + scene);
            return;
        }
        GameObject.loaded.Clear();
        started.Clear();
        seen.Clear();
        build();
        view = GameObject.Find("Main Camera");
        player = GameObject.Find("Char");
        // Without Char the offset is zero and See leaves the camera where the scene put it.
        follow = player == null ? new Vector3() : view.transform.position - player.transform.position;
        output.WriteLine("scene: " + scene);
    }

    public void Frame()
    {
        // One sixtieth of a second, scaled: about 0.0167 at timeScale 1, and 0 at timeScale 0.
        Time.deltaTime = Time.timeScale / 60;
        // Order: Start for new objects, one physics step, Update, visibility, then destroys and a
        // requested load. ToArray takes a snapshot, so objects made during these calls are first
        // reached next frame.
        foreach (GameObject g in GameObject.loaded.ToArray())
        {
            if (started.Add(g)) g.SendMessage("Start");
        }
        Physics2D.Simulate(Time.deltaTime);
        foreach (GameObject g in GameObject.loaded.ToArray())
        {
            g.SendMessage("Update");
        }
        See();
        // A key set by Command is seen by GetKeyDown during the next frame only.
        Input.keyDown = null;
        UnityEngine.Object.DestroyPending();
        // Loading after the destroys means a LoadLevel call swaps the scene between frames, not
        // partway through an Update pass.
        if (Application.levelToLoad != null)
        {
            string next = Application.levelToLoad;
            Application.levelToLoad = null;
            Load(next);
        }
    }

    // What Unity's renderer does: OnBecameVisible and OnBecameInvisible as a sprite comes into or leaves the camera's view.
    void See()
    {
        if (view == null) return;
        if (player != null) view.transform.position = player.transform.position + follow;
        foreach (GameObject g in GameObject.loaded.ToArray())
        {
            if (g.GetComponent<SpriteRenderer>() == null) continue;
            Vector3 d = g.transform.position - view.transform.position;
            // A box of 36 by 20 units around the camera: with the camera at x 6, a sprite at x 30
            // is 24 away and unseen.
            bool visible = Math.Abs(d.x) < 18 && Math.Abs(d.y) < 10;
            if (visible == seen.Contains(g)) continue;
            if (visible) seen.Add(g);
            else seen.Remove(g);
            g.SendMessage(visible ? "OnBecameVisible" : "OnBecameInvisible");
        }
    }

    // wait N, tap NAME, flick NAME DX DY, hold NAME, release NAME, key K, show NAME.
    public void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // The target is every word after the command, so names may hold spaces; flick leaves off
        // its last two words, DX and DY, so flick status -3 0 targets status. For wait the name is
        // the frame count.
        string name = string.Join(" ", words.Skip(1).Take(words[0] == "flick" ? words.Length - 3 : words.Length - 1));
        GameObject g = GameObject.Find(name);
        // Any other command, show included, falls to FlickGesture, which is used only for flick.
        Gesture gesture = words[0] switch
        {
            "tap" => g?.GetComponent<TapGesture>(),
            "hold" => g?.GetComponent<LongPressGesture>(),
            "release" => g?.GetComponent<ReleaseGesture>(),
            _ => g?.GetComponent<FlickGesture>()
        };
        // The checks run in this order so that show works on any GameObject, whether or not it has
        // a gesture.
        try
        {
            // wait 60 runs 60 frames, one second; a count or DX DY that is not a number lands in
            // the catch below.
            if (words[0] == "wait") for (int i = int.Parse(name); i > 0; i--) Frame();
            else if (words[0] == "key") Input.keyDown = name;
            else if (!touches.Contains(words[0])) output.WriteLine("unknown command: " + line);
            else if (g == null) output.WriteLine("no GameObject " + name);
            else if (words[0] == "show") output.WriteLine(Show(g));
            else if (gesture == null) output.WriteLine(name + " takes no " + words[0]);
            else if (gesture is TapGesture tap) tap.Tap();
            else if (gesture is LongPressGesture press) press.Press();
            else if (gesture is ReleaseGesture release) release.Release();
            else ((FlickGesture)gesture).Flick(new Vector2(float.Parse(words[^2]), float.Parse(words[^1])));
        }
        catch (FormatException)
        {
            output.WriteLine("not a number: " + line);
        }
    }

    static string Show(GameObject g)
    {
        // One line of position, scale and whatever sprite, colour, text, slider and sound the
        // components hold.
        string s = g.name + ": position " + Show(g.transform.position.x, g.transform.position.y, g.transform.position.z)
            + " scale " + Show(g.transform.localScale.x, g.transform.localScale.y);
        SpriteRenderer renderer = g.GetComponent<SpriteRenderer>();
        Image image = g.GetComponent<Image>();
        if (renderer != null) s += " sprite " + renderer.sprite?.name + " color " + Show(renderer.color) + " material " + Show(renderer.material.color);
        if (image != null) s += " sprite " + image.sprite?.name + " color " + Show(image.color);
        if (g.GetComponent<Text>() != null) s += " text \"" + g.GetComponent<Text>().text + "\"";
        if (g.GetComponent<Slider>() != null) s += " value " + g.GetComponent<Slider>().value;
        AudioSource audio = g.GetComponent<AudioSource>();
        if (audio != null) s += " pitch " + audio.pitch + (audio.isPlaying ? " playing" : " stopped");
        return s;
    }

    static string Show(Color c) => Show(c.r, c.g, c.b, c.a);

    /// <summary>
    /// Rounds to two places and adds 0 to turn -0 into 0, so a tiny negative prints 0 rather than
    /// -0; 0.5 prints 0.5 and 2 prints 2.
    /// </summary>
    static string Show(params float[] values) => "(" + string.Join(", ", values.Select(v => (Math.Round(v, 2) + 0).ToString("0.##"))) + ")";
}
