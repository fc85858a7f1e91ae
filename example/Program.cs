/*
 * Each input line becomes one command: key, hold and release set keys, wait, click, touch, drag
 * and lift advance the engine by frames, and show prints the active objects. A missing word, an
 * unknown key name or an unreadable number raises a SystemException, which Main reports before it
 * reads the next line. The finger field keeps the last touched or dragged point so that lift is
 * sent where the pointer was.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The start. It does the host's part for the game's scripts on the engine stand-in: it loads the
// scene given as the first argument (default 0), reads typed commands and prints what they show.
public static class Program
{
    static Vector2 finger;

    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                // Run gives false for the quit command, and also once a script has set Engine.quit
                // during the frames that the command ran.
                if (!Run(line, Console.Out))
                    break;
            }
            catch (SystemException)
            {
                Console.WriteLine("cannot read: " + line);
            }
        }
        Console.WriteLine("quit");
    }

    // Runs one typed command; false once the program is to end.
    public static bool Run(string line, TextWriter output)
    {
        // Runs of spaces give no empty words, so a blank line has no first word and falls to the
        // null case, which steps no frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "key":
                // The key is held for exactly one frame: Hold also marks it pressed, Step clears
                // the pressed set at its end, and Release then drops it from held.
                KeyCode key = Enum.Parse<KeyCode>(words[1]);
                Engine.Hold(key);
                Engine.Step();
                Engine.Release(key);
                break;
            case "hold":
                Engine.Hold(Enum.Parse<KeyCode>(words[1]));
                break;
            case "release":
                Engine.Release(Enum.Parse<KeyCode>(words[1]));
                break;
            case "wait":
                // Seconds become whole frames: wait 1 gives 1 / 0.02 = 50 frames, while wait 0.01
                // gives Math.Round(0.5) = 0, because the default rounding goes to even, so no
                // frame runs.
                for (int i = (int)Math.Round(Number(words[1]) / Engine.frame); i > 0 && !Engine.quit; i--)
                    Engine.Step();
                break;
            case "click":
                // Objects are searched in creation order; b && skips objects that have no Button,
                // and the first button with a matching method name wins.
                Button button = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Button>())
                    .FirstOrDefault(b => b && b.method == words[1]);
                if (button)
                    Engine.Step(button.Press);
                else
                    output.WriteLine("no button for " + words[1]);
                break;
            case "touch":
                finger = new Vector2(Number(words[1]), Number(words[2]));
                Engine.Step(() => Engine.Touch(finger));
                break;
            case "drag":
                finger = new Vector2(Number(words[1]), Number(words[2]));
                Engine.Step(() => Engine.Drag(finger));
                break;
            case "lift":
                Engine.Step(() => Engine.Lift(finger));
                break;
            case "show":
                Show(output);
                break;
            case "quit":
                return false;
            default:
                output.WriteLine("unknown command: " + line);
                break;
        }
        return !Engine.quit;
    }

    static void Show(TextWriter output)
    {
        output.WriteLine("scene " + Engine.scene);
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            // The tag is shown only when one is set, and the position is shown to two decimals, as
            // in red_ship [Player] (-3.00, 0.00).
            string line = o.name + (o.CompareTag("Untagged") ? "" : " [" + o.tag + "]") + " " + Pair(o.transform.position);
            Text text = o.GetComponent<Text>();
            if (text)
                line += " text \"" + text.text + "\"";
            Image image = o.GetComponent<Image>();
            if (image)
                line += " sprite " + (image.sprite ? image.sprite.name : "none");
            AudioSource audio = o.GetComponent<AudioSource>();
            if (audio)
                line += audio.isPlaying ? " playing" : " silent";
            Animator animator = o.GetComponent<Animator>();
            if (animator && animator.trigger != null)
                line += " trigger " + animator.trigger;
            Joystick joystick = o.GetComponent<Joystick>();
            if (joystick)
                line += " direction " + Pair(joystick.Direction);
            output.WriteLine(line);
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static string Pair(Vector2 v) => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", v.x, v.y);
}
