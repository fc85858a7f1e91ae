/*
 * Register ties build indices 0 to 5 to builder methods, which Engine.Load calls after clearing
 * the old scene. The builders create objects with Make, which places each one at an offset from
 * its parent. They attach components with Add, which sets fields by name through reflection from
 * alternating name and value arguments. Round first builds template objects such as lasers, the
 * enemy and the powerups. It hands them to Engine.Prefab so they leave the running scene, and only
 * then builds the spawner, ships and asteroid that refer to them.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The scenes of the build. They are not engine files: each builder makes the objects with the game's
// classes and sets their serialized fields as the engine's inspector would. Art and sound are
// named blank placeholders.
public static class Scenes
{
    public static void Register()
    {
        // Scenes 1 and 2 share the Round builder and differ only in its flag.
        Engine.Register(0, Title);
        Engine.Register(1, () => Round(false));
        Engine.Register(2, () => Round(true));
        Engine.Register(3, Menu);
        Engine.Register(4, Credits);
        Engine.Register(5, JoystickExample);
    }

    static void Title()
    {
        Add<DescendingScroller>(Make("background"));
        Add<Mainmenu>(Make("title"));
        GameObject music = Make("music");
        Add<AudioSource>(music, "clip", new AudioClip { name = "theme" });
        Add<undo_aud>(music);
        Add<highscorer>(Make("highscorer"));
        Add<dontno>(Make("dontno"));
    }

    static void Menu()
    {
        GameObject menu = Make("menu");
        FourButton buttons = Add<FourButton>(menu);
        Button(menu, "Single Player", buttons, "LoadSceneOne");
        Button(menu, "Two Players", buttons, "LoadSceneTwo");
        Button(menu, "Credits", buttons, "LoadSceneFour");
        Button(menu, "Quit", buttons, "QuitGame");
        Add<HorizontalDrifter>(Make("drifter", null, -12.5f, 2));
        Add<mainen>(Make("mainen", null, 5));
        Add<dontdestroy>(Make("dontdestroy"));
    }

    static void Credits()
    {
        GameObject canvas = Make("Canvas");
        Add<CreditsTyper>(canvas, "dev", Add<Text>(Make("dev", canvas)), "time", 0.1f);
    }

    // Scene 1 is the single-player round; scene 2 adds the blue ship and its lives.
    static void Round(bool two)
    {
        Add<DescendingScroller>(Make("background"));
        GameObject canvas = Make("Canvas");
        // Four sprites named lives0 to lives3 are made, and each lives image starts on lives3, the
        // last of them.
        Sprite[] lives = Enumerable.Range(0, 4).Select(i => new Sprite { name = "lives" + i }).ToArray();
        // In scene 1, livesimg2 is set to null; the game over and restart texts are passed as
        // their GameObjects, not as their Text components.
        Add<GameUi>(canvas, "scoretext", Add<Text>(Make("score", canvas)), "highscoretext", Add<Text>(Make("highscore", canvas)),
            "livess", lives, "livesimg", Add<Image>(Make("lives", canvas), "sprite", lives[3]),
            "livesimg2", two ? Add<Image>(Make("lives2", canvas), "sprite", lives[3]) : null,
            "gameover_text", Add<Text>(Make("gameover", canvas), "text", "GAME OVER").gameObject,
            "restarttext", Add<Text>(Make("restart", canvas), "text", "PRESS R TO RESTART").gameObject);

        GameObject laser = Laser(null, 0);
        GameObject triple = Make("triple_shot");
        // The three lasers of the triple shot are children of triple_shot at x offsets 0, 1 and 2
        // from it.
        for (int i = 0; i < 3; i++)
            Laser(triple, i);
        GameObject enemy = Make("enemy", null, 0, 0, "Enemy");
        Add<enemy>(enemy, "explosion", new AudioClip { name = "explosion" });
        Add<Animator>(enemy);
        Add<AudioSource>(enemy);
        Add<BoxCollider2D>(enemy);
        string[] kinds = { "triple_shot_powerup", "speed_powerup", "shield_powerup", "heal_powerup" };
        // Each powerup's powerid is its index in kinds, so the triple shot is 0 and heal is 3; the
        // chain ends on the GameObject so that it can be made a prefab.
        GameObject[] powerups = kinds.Select((name, i) => Add<BoxCollider2D>(Add<powerup>(Make(name), "powerid", i).gameObject).gameObject).ToArray();
        GameObject pause = Make("pause_menu");
        pauseesc esc = Add<pauseesc>(pause);
        Button(pause, "Resume", esc, "resume");
        Button(pause, "Main Menu", esc, "mainmenu");
        GameObject blast = Make("explosion");
        Add<explosion>(blast);
        // Prefab takes each template and its children out of Engine.objects, so they get no frames
        // or contacts but can still be copied.
        foreach (GameObject prefab in powerups.Concat(new[] { laser, triple, enemy, pause, blast }))
            Engine.Prefab(prefab);

        GameObject spawner = Make("spawn_manager");
        Add<AudioSource>(spawner);
        Add<spawn_manager>(spawner, "enemyprefab", enemy, "enemycontainer", Make("enemy_container"), "powerups", powerups,
            "powerbuzz", new AudioClip { name = "power_up" }, "menu", pause);
        // In a two-player round the red ship starts at x -3 and the blue one at 3; alone, the red
        // ship starts at 0.
        Ship("red_ship", "Player", true, two ? -3 : 0, laser, triple, null);
        if (two)
            Ship("blue_ship", "Player2", false, 3, laser, triple, Stick<FixedJoystick>("joystick", 1400, 200));
        GameObject rock = Make("astroid", null, 0, 3);
        Add<astroid>(rock, "astroidprefb", blast);
        Add<BoxCollider2D>(rock, "size", new Vector2(1.5f, 1.5f));
    }

    static void Ship(string name, string tag, bool red, float x, GameObject laser, GameObject triple, Joystick stick)
    {
        GameObject ship = Make(name, null, x, 0, tag);
        Add<AudioSource>(ship);
        if (!red)
            Add<Rigidbody2D>(ship);
        Add<BoxCollider2D>(ship);
        GameObject[] parts = { Make("shield", ship), Make("left_wing", ship), Make("right_wing", ship) };
        // Shield and wings start inactive, so show leaves them out until a script enables them.
        foreach (GameObject part in parts)
            part.SetActive(false);
        Add<Player>(ship, "isred", red, "is3shot", false, "x", x, "Lazerprefab", laser, "thripleshot", triple, "movementjoy", stick,
            "shieldvis", parts[0], "leftwing", parts[1], "rightwing", parts[2], "lazer_aud", new AudioClip { name = "laser" });
    }

    static GameObject Laser(GameObject holder, float x)
    {
        GameObject laser = Make("laser", holder, x, 0, "Lazer");
        Add<Lazer>(laser);
        Add<BoxCollider2D>(laser, "size", new Vector2(0.2f, 0.6f));
        return laser;
    }

    static void JoystickExample()
    {
        Stick<FixedJoystick>("fixed", 250, 200);
        Stick<FloatingJoystick>("floating", 700, 400);
        Stick<DynamicJoystick>("dynamic", 1150, 400);
        VariableJoystick variable = Stick<VariableJoystick>("variable", 1600, 400, "joystickType", JoystickType.Dynamic);
        GameObject body = Make("body");
        Add<JoystickPlayerExample>(body, "speed", 5f, "variableJoystick", variable, "rigidBody", Add<Rigidbody>(body));
    }

    // A joystick's area centred at screen pixel (x, 200), with a background of radius 100 in it.
    static T Stick<T>(string name, float x, float size, params object[] fields) where T : Joystick, new()
    {
        RectTransform area = Rect(name, null, x, 200, size);
        RectTransform background = Rect("background", area, 0, 0, 200);
        // Extra field pairs come after background and handle, so VariableJoystick gets its
        // joystickType here, and a repeated name would overwrite the earlier value.
        return Add<T>(area.gameObject, new object[] { "background", background, "handle", Rect("handle", background, 0, 0, 100) }.Concat(fields).ToArray());
    }

    static RectTransform Rect(string name, Transform parent, float x, float y, float size)
    {
        RectTransform rect = new GameObject(name).AddComponent<RectTransform>();
        // The parent setter keeps the world position, and anchoredPosition then sets the offset
        // from the parent's centre, so the handle at (0, 0) sits on the background's centre.
        rect.parent = parent;
        rect.anchoredPosition = new Vector2(x, y);
        rect.sizeDelta = new Vector2(size, size);
        return rect;
    }

    static void Button(GameObject parent, string name, Component target, string method)
    {
        Add<Button>(Make(name, parent), "target", target, "method", method);
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.parent = parent ? parent.transform : null;
        // For example, Laser(triple, 1) lands at triple_shot's position (0, 0) plus (1, 0), which
        // is (1, 0).
        made.transform.position = (parent ? parent.transform.position : new Vector3(0, 0)) + new Vector3(x, y);
        return made;
    }

    // Sets serialized fields by name, private ones and those of base classes too, as the inspector does.
    static T Add<T>(GameObject o, params object[] fields) where T : Component, new()
    {
        T component = o.AddComponent<T>();
        // Arguments alternate name and value, so Add<Button>(o, "target", t, "method", "Press")
        // sets two fields; a value of the wrong type makes SetValue throw.
        for (int i = 0; i < fields.Length; i += 2)
            Field(typeof(T), (string)fields[i]).SetValue(component, fields[i + 1]);
        return component;
    }

    public static FieldInfo Field(Type type, string name)
    {
        // GetField does not return private fields declared in a base class, so the search climbs
        // the chain, and Joystick's private handle is found on Joystick for a FixedJoystick. A
        // name that no class in the chain declares ends in a NullReferenceException once the chain
        // runs out.
        return type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ?? Field(type.BaseType, name);
    }
}
