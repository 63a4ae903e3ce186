// Runs the game: plays the Unity player's part, with typed commands for the keyboard and mouse
// and a text rendering for the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Starts on the scene given as the first argument, or scene 0 without one; int.Parse throws on
    /// a non-numeric argument. Each input line is then run as one command until ReadLine returns
    /// null at end of input.
    /// </summary>
    static void Main(string[] args)
    {
        Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Do(line);
        }
    }

    public static void Start(int scene)
    {
        // The array position is the scene number passed to Start: the menu is 0, the farm 1 and
        // the top-down scene 2.
        Player.scenes = new Action[] { Scenes.Menu, Scenes.Farm, Scenes.TopDown };
        Player.Load(scene);
    }

    //one typed command
    public static void Do(string line)
    {
        // Repeated spaces are dropped, so a blank line gives no words, an empty command and the
        // usage message.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        float seconds;
        // The checks run left to right, so Hold adds keys only once the word count and the seconds
        // have passed. The invariant culture makes "0.34" parse with a dot on any machine. "hold
        // A+W 1" holds A and W together for one second.
        if (command == "hold" && words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && Hold(words[1]))
        {
            Run(seconds);
        }
        else if (command == "press" && words.Length == 2 && Hold(words[1]))
        {
            // A press is a hold that lasts a single fixed step.
            Run(Time.fixedDeltaTime);
        }
        else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            Run(seconds);
        }
        else if (command == "click" && words.Length == 2 && Scenes.buttons.ContainsKey(words[1]))
        {
            // The button's action runs first, then one fixed step lets the game react to it.
            Scenes.buttons[words[1]]();
            Run(Time.fixedDeltaTime);
        }
        else if (command == "show" && words.Length == 1)
        {
            Show();
        }
        else
        {
            // Malformed commands and unknown key names both land here, since a failed Hold makes
            // its branch false.
            Console.WriteLine("I don't know \"" + line + "\": hold KEY[+KEY] SECONDS, press KEY, wait SECONDS, click BUTTON, show");
        }
    }

    static bool Hold(string keys)
    {
        // Names are parsed case-sensitively as KeyCode members, so "D" works and "d" does not. On
        // the first bad name the held set is emptied, so no earlier name in the same command stays
        // held.
        foreach (string name in keys.Split('+'))
        {
            KeyCode key;
            if (!Enum.TryParse(name, out key))
            {
                Input.held.Clear();
                return false;
            }
            Input.held.Add(key);
        }
        return true;
    }

    //the game runs that long with the keys held, then they are let go
    static void Run(float seconds)
    {
        // The step count is the duration divided by the fixed step and rounded; with a 0.02 s
        // step, 0.34 s gives 17 steps. Zero or negative seconds run no steps, but the keys are
        // still cleared.
        for (int i = 0; i < Math.Round(seconds / Time.fixedDeltaTime); i++)
        {
            Player.Step();
        }
        // Both input sets are emptied after every run, so each command starts with nothing held.
        Input.held.Clear();
        Input.last.Clear();
    }

    //what the screen would show
    static void Show()
    {
        Console.WriteLine("scene " + Player.scene + ", day " + clock.day + ", cursor " + (Cursor.visible ? "visible" : "hidden"));
        foreach (GameObject o in Player.objects)
        {
            // Objects that are inactive themselves or under an inactive parent are skipped.
            if (!o.activeInHierarchy)
            {
                continue;
            }
            // The layer is printed only when it is not the default layer 0.
            string line = o.name + " " + o.transform.position + (o.layer != 0 ? " layer " + o.layer : "");
            SpriteRenderer sr = o.GetComponent<SpriteRenderer>();
            if (sr != null)
            {
                line += " " + sr.sortingLayerName + " " + sr.color;
            }
            Rigidbody2D rb = o.GetComponent<Rigidbody2D>();
            if (rb != null)
            {
                line += " velocity " + rb.velocity.x + "," + rb.velocity.y;
            }
            ParticleSystem particles = o.GetComponent<ParticleSystem>();
            if (particles != null)
            {
                line += " particles " + particles.startLifetime + "s " + particles.emission.rateOverDistance + "/unit";
            }
            Text text = o.GetComponent<Text>();
            if (text != null)
            {
                // A null text prints as empty, and newlines are escaped so each object stays on
                // one output line. The size is printed only when it is above zero.
                line += " \"" + (text.text ?? "").Replace("\n", "\\n") + "\"" + (text.fontSize > 0 ? " size " + text.fontSize : "");
            }
            Animator anim = o.GetComponent<Animator>();
            if (anim != null)
            {
                foreach (KeyValuePair<string, object> p in anim.parameters)
                {
                    line += " " + p.Key + "=" + p.Value;
                }
            }
            Console.WriteLine(line);
        }
    }
}
