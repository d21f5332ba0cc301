// The scenes, built in code as Unity would load them: the GameObjects that the scripts Find, with the components
// they get and the public fields that Unity's inspector sets. Art is a blank Sprite with a name; sounds are empty clips.
using System;
using System.Collections.Generic;
using System.Linq;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Maps each scene name given to Host.Load or Application.LoadLevel to its builder; stage1_1
    /// and stage1_2 build the same course.
    /// </summary>
    public static readonly Dictionary<string, Action> all = new Dictionary<string, Action>
    {
        ["scene/title/Title"] = Title,
        ["scene/choose/Choose_your_character"] = Choose,
        ["scene/game_over/Game_over"] = Game_over,
        ["scene/talk/Talk"] = Talk,
        ["scene/main/stage1_1"] = Stage,
        ["scene/main/stage1_2"] = Stage,
        ["scene/main/stage1_boss"] = Boss,
    };

    /// <summary>
    /// The GameObject constructor adds it to GameObject.loaded, so making it puts it in the scene;
    /// z is always 0.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    // Sets public fields by name, as Unity's inspector does.
    static T Add<T>(GameObject g, params object[] fields) where T : Component, new()
    {
        T c = g.AddComponent<T>();
        // Fields come in name, value pairs. GetField finds only public fields, so a wrong or
        // non-public name gives null and SetValue throws; a value of the wrong type throws too.
        for (int i = 0; i < fields.Length; i += 2)
        {
            typeof(T).GetField((string)fields[i]).SetValue(c, fields[i + 1]);
        }
        return c;
    }

    /// <summary>
    /// Blank art known only by its name, which is what Host's show prints.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };

    static void Sounds(GameObject g, int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Each clip is named after its GameObject and index, so menu_image gets menu_image0.
            g.AddComponent<AudioSource>().clip = new AudioClip { name = g.name + i };
        }
    }

    static void Title()
    {
        GameObject mg = Make("variable_mg");
        Sounds(mg, 1);
        // One variable_mg is handed to the menu and to every button, so all of them refer to the
        // same instance.
        variable_mg v = mg.AddComponent<variable_mg>();
        GameObject menu = Make("menu_image", 4);
        menu.AddComponent<SpriteRenderer>();
        Sounds(menu, 1);
        Add<menu_image>(menu, "story", Art("story"), "challenge", Art("challenge"), "shop", Art("shop"), "option", Art("option"), "variable_mg", v);
        Button<tap_story>("story", -6, 3, 0, "variable_mg", v);
        Button<tap_challenge>("challenge", -6, 1, 0, "variable_mg", v);
        Button<tap_shop>("shop", -6, -1, 0, "variable_mg", v);
        Button<tap_option>("option", -6, -3, 0, "variable_mg", v);
        Button<tap_ok>("ok", 4, -4, 1, "variable_mg", v);
    }

    // A sprite that takes taps, with its on and off art and the other fields given.
    static void Button<T>(string name, float x, float y, int sounds, params object[] fields) where T : Component, new()
    {
        GameObject g = Make(name, x, y);
        g.AddComponent<SpriteRenderer>().sprite = Art(name + "_off");
        Sounds(g, sounds);
        g.AddComponent<TapGesture>();
        // on and off are appended after the given fields, so T must have public on and off fields;
        // for ok the sprite starts as ok_off and the fields are variable_mg, ok_on and ok_off.
        Add<T>(g, fields.Concat(new object[] { "on", Art(name + "_on"), "off", Art(name + "_off") }).ToArray());
    }

    static void Choose()
    {
        // There is no Char here, so the camera stays at the origin unless a script moves it.
        Make("Main Camera");
        foreach (string name in new[] { "char", "stage" })
        {
            GameObject g = Make(name);
            g.AddComponent<TapGesture>();
            Sounds(g, 1);
        }
        // Find returns the first GameObject of that name, here the one just made in the loop.
        GameObject.Find("char").AddComponent<go_char>();
        GameObject.Find("stage").AddComponent<go_stage>();
        GameObject st = Make("status", 0, -3);
        st.AddComponent<SpriteRenderer>().sprite = Art("bunny");
        Sounds(st, 2);
        st.AddComponent<FlickGesture>();
        Add<status>(st, "bunny", Art("bunny"), "jet", Art("jet"), "muscle", Art("muscle"));
        Make("bunny_pos").AddComponent<SpriteRenderer>().gameObject.AddComponent<bunny_pos>();
        Make("jet_pos").AddComponent<SpriteRenderer>().gameObject.AddComponent<jet_pos>();
        Make("muscle_pos").AddComponent<SpriteRenderer>().gameObject.AddComponent<muscle_pos>();
        GameObject display = Make("char_display", 5);
        display.AddComponent<Image>();
        Add<char_display>(display, "bunny", Art("bunny"), "jet", Art("jet"), "muscle", Art("muscle"));
        // Buttons 4 apart; while the camera is at 0, stage_01 at x -21.8 lies beyond See's 18-unit
        // reach and gets no OnBecameVisible, while the other two do.
        Button<stage_01>("stage_01", -21.8f, 0, 1);
        Button<stage_02>("stage_02", -17.8f, 0, 1);
        Button<stage_03>("stage_03", -13.8f, 0, 1);
        Add<stage_display>(Make("stage_display", -17.8f, 3), "stage_text", Make("stage_text").AddComponent<Text>());
        GameObject next = Make("next", -14, -4);
        next.AddComponent<TapGesture>();
        // An Image, not a SpriteRenderer, so See sends next no visibility messages.
        next.AddComponent<Image>().sprite = Art("next_off");
        Sounds(next, 1);
        Add<go_next>(next, "on", Art("next_on"), "off", Art("next_off"));
        GameObject music = Make("bgm_choose");
        Sounds(music, 1);
        music.AddComponent<bgm_choose>();
    }

    static void Game_over()
    {
        GameObject title = Make("title");
        title.AddComponent<TapGesture>();
        title.AddComponent<title>();
        // The fade Image starts fully transparent.
        Make("fade").AddComponent<Image>().color = new Color(0, 0, 0, 0);
        GameObject.Find("fade").AddComponent<fade>();
    }

    static void Talk()
    {
        // No camera here, so Host's See does nothing in this scene.
        Make("bunny_talk", -560).AddComponent<Image>().gameObject.AddComponent<bunny_talk>();
        Make("jet_talk", 560).AddComponent<Image>().gameObject.AddComponent<jet_talk>();
    }

    // The layers of the course that Char_move's masks pick out.
    const int ground = 8, uphill = 9, downhill = 10;

    static BoxCollider2D Box(GameObject g, float width, float height, bool trigger = false)
    {
        BoxCollider2D box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    // A course of ground boxes whose tops are at y -1: flat, uphill, downhill, flat, a pit at 400..420, flat to 1000.
    static void Course()
    {
        // Camera 6 units ahead of Char, an offset that Host keeps while Char moves.
        Make("Main Camera", 6);
        GameObject player = Make("Char");
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>().sprite = Art("char");
        // A 1 by 2 box centred at y 0 has its bottom at -1, resting on the course's top.
        Box(player, 1, 2);
        Sounds(player, 4);
        // Each mask has one bit, the layer's: ground is 1 << 8, which is 256.
        Add<Char_move>(player, "groundLayer", (LayerMask)(1 << ground), "uphillLayer", (LayerMask)(1 << uphill), "downhillLayer", (LayerMask)(1 << downhill));
        GameObject touch = Make("touch");
        touch.AddComponent<LongPressGesture>();
        touch.AddComponent<ReleaseGesture>();
        touch.AddComponent<FlickGesture>();
        touch.AddComponent<player_operation>();
        // Triples of from x, to x and layer; each becomes a box centred at y -2 and 2 high, so its
        // top is at -1. Uphill and downhill boxes are just as flat; only their layer differs. No
        // piece covers 400 to 420.
        float[] pieces = { -20, 100, ground, 100, 140, uphill, 140, 200, downhill, 200, 400, ground, 420, 1000, ground };
        for (int i = 0; i < pieces.Length; i += 3)
        {
            // E.g. 100, 140, uphill gives ground_100, centred at 120 and 40 wide.
            GameObject piece = Make("ground_" + pieces[i], (pieces[i] + pieces[i + 1]) / 2, -2);
            piece.layer = (int)pieces[i + 2];
            Box(piece, pieces[i + 1] - pieces[i], 2);
        }
        // gravityScale 0 means Simulate adds no fall, so the needle moves only by its velocity.
        Trigger<needle>("needle", 300, 0, 1).AddComponent<Rigidbody2D>().gravityScale = 0;
        GameObject sign = Make("ready", 1000);
        sign.AddComponent<Image>().sprite = Art("ready");
        Sounds(sign, 4);
        Add<ready>(sign, "go", Art("go"), "goal", Art("goal"));
        // Arguments run left to right, so Make creates time before Find looks it up.
        Add<time_display>(Make("time"), "time_text", GameObject.Find("time").AddComponent<Text>());
        GameObject panel = Make("result", 1000);
        panel.AddComponent<TapGesture>();
        Add<result>(panel, "result_time", Make("result_time").AddComponent<Text>(), "result_coin", Make("result_coin").AddComponent<Text>());
        Make("fade").AddComponent<Image>();
        GameObject[] trains = { Make("train_1"), Make("train_2"), Make("train_3") };
        foreach (GameObject train in trains) train.AddComponent<Image>();
        // The three train Images go into life_bar's Train array in order.
        Add<life_bar>(Make("life_bar"), "Train", trains);
        Make("sp_bar").AddComponent<Slider>().gameObject.AddComponent<sp_bar>();
        Add<speed_display>(Make("speed_display"), "speed_text", GameObject.Find("speed_display").AddComponent<Text>());
        GameObject face = Make("char_face");
        face.AddComponent<Image>();
        Add<char_face>(face, "bunny", Art("bunny_face"), "jet", Art("jet_face"), "muscle", Art("muscle_face"));
        GameObject[] smoke = { Make("smoke_0"), Make("smoke_1"), Make("smoke_2") };
        foreach (GameObject puff in smoke) puff.AddComponent<SpriteRenderer>().sprite = Art("smoke");
        Add<run_smoke>(Make("run_smoke"), "Smoke", smoke);
        // mountain1, sea1 and seed1 at x 0 and their twins 800 units on, with nothing but a
        // Transform.
        foreach (string name in new[] { "mountain", "sea", "seed" })
        {
            Make(name + "1");
            Make(name + "2", 800);
        }
        // One GameObject carries all three background scripts.
        Make("back_ground").AddComponent<back_ground_mountain>().gameObject.AddComponent<back_ground_sea>().gameObject.AddComponent<back_ground_seed>();
        GameObject music = Make("bgm");
        Sounds(music, 1);
        music.AddComponent<bgm>();
        Make("debug_fps").AddComponent<debug_fps>();
    }

    // A sprite with a sound and a trigger box, for the script T.
    static GameObject Trigger<T>(string name, float x, float y, float width) where T : Component, new()
    {
        GameObject g = Make(name, x, y);
        g.AddComponent<SpriteRenderer>().sprite = Art(name);
        Sounds(g, 1);
        // Being a trigger, this box is never pushed against in Simulate and only brings
        // OnTriggerEnter2D.
        Box(g, width, 1, true);
        g.AddComponent<T>();
        return g;
    }

    static void Stage()
    {
        Course();
        // The coins sit at y 0, inside the band that Char's box covers while it runs on the
        // ground.
        Trigger<get_silver_coin>("silver_coin", 40, 0, 1);
        Trigger<get_gold_coin>("gold_coin", 60, 0, 1);
        // At y -0.5 and 1 high, the dash board spans -1 to 0, lying on the ground.
        Trigger<dash_board>("dash_board", 230, -0.5f, 2);
        // A 2 by 20 trigger with no body: it stays put, and overlapping Char's box sends
        // OnTriggerEnter2D to both.
        Box(Make("goal", 650), 2, 20, true).gameObject.AddComponent<time_watch>();
    }

    static void Boss()
    {
        Course();
        // Only copies made by Instantiate, which adds them to loaded, take part in the frames.
        GameObject shell = Trigger<boss_needle>("boss_needle", 0, 0, 1);
        GameObject.loaded.Remove(shell);   // a prefab: out of the scene until Instantiate copies it in
        // Added after the removal, yet still among the shell's components, so each copy gets one.
        shell.AddComponent<Rigidbody2D>();
        GameObject boss = Make("boss", 10, 6);
        boss.AddComponent<SpriteRenderer>().sprite = Art("boss");
        Sounds(boss, 3);
        boss.AddComponent<ParticleSystem>();
        // The boss box is a trigger at (10, 6), 3 by 4, with no body to move it.
        Box(boss, 3, 4, true);
        Add<boss_1_move>(boss, "normal", Art("boss"), "red", Art("boss_red"), "needle", shell);
        Make("damage_fire").AddComponent<ParticleSystem>();
        Box(Make("respawn", 190), 2, 20, true);
        // Find gets the course needle at x 300, since the shell is named boss_needle.
        Add<respawn>(GameObject.Find("respawn"), "needle", GameObject.Find("needle"));
    }
}
