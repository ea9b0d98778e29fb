/*
 * Drives the engine from typed text. Start registers the three scene builders in level order,
 * loads one level and runs a first frame. Command splits each line into words, dispatches on the
 * first word joined to the word count, and then advances the engine by one or more frames, even
 * when the command threw. The commands press or tap input, click a tk2d button, fake a contact
 * between two named objects, wait, print an object's state, or list saved prefs. Objects are
 * looked up through Engine.Find, so templates withdrawn by Engine.Template can never be targeted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's host: holds the build's scene list and turns typed commands into input, contacts
/// and frames. Each command is followed by one frame.
/// </summary>
public static class Host
{
    public static void Start(int level = 0)
    {
        // The position in this list is the level number that Reset and level loads use: 0 is the
        // title, 1 is game over and 2 is the game.
        Engine.Levels = new List<Action> { Scenes.Title, Scenes.GameOver, Scenes.Game };
        Engine.Reset(level);
        Engine.Frame();
    }

    public static void Command(string line)
    {
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        int frames = 1;
        try
        {
            // A bad number, an unknown name inside a lambda or a missing component throws here;
            // the catch logs it, and the frame loop below still runs.
            Run(words, line, ref frames);
        }
        catch (Exception e)
        {
            Console.WriteLine("exception in " + line + ": " + e.Message);
        }
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    static void Run(string[] words, string line, ref int frames)
    {
        // The word count is part of the key, so "hit Hero Drone" becomes "hit3". A command given
        // the wrong number of arguments falls to default instead of indexing past the array.
        switch (words[0] + words.Length)
        {
            case "press2": Input.Press(words[1]); break;
            case "tap3": Input.Tap(float.Parse(words[1]), float.Parse(words[2])); break;
            case "click2": Do(words[1], g => g.GetComponent<tk2dUIItem>().Click()); break;
            case "hit3": Do(words[1], a => Do(words[2], b => Hit(a, b))); break;
            // Seconds become whole frames of FrameSeconds 0.02: "wait 1" gives 50 frames, and
            // "wait 0.001" rounds to 0 and is raised to 1. Frames are counted, not scaled time, so
            // at timeScale 0.5 "wait 1" moves game time by only 0.5 s.
            case "wait2": frames = Math.Max(1, (int)Math.Round(float.Parse(words[1]) / Engine.FrameSeconds)); break;
            case "show2": Do(words[1], Show); break;
            case "prefs1":
                foreach (var pref in PlayerPrefs.All) Console.WriteLine("pref " + pref.Key + " = " + pref.Value);
                break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }

    static void Do(string name, Action<GameObject> action)
    {
        GameObject g = Engine.Find(name);
        if (g) action(g);
        else Console.WriteLine("no object " + name);
    }

    /// <summary>Each side gets OnTriggerEnter2D, or OnCollisionEnter2D where neither collider is a trigger.</summary>
    static void Hit(GameObject a, GameObject b)
    {
        // Each object's single collider is used, so a contact can't pick which of several
        // colliders was hit.
        Collider2D ca = a.collider2D, cb = b.collider2D;
        if (!ca || !cb || !ca.enabled || !cb.enabled)
        {
            Console.WriteLine("no contact: a collider is missing or off");
        }
        else if (ca.isTrigger || cb.isTrigger)
        {
            Engine.SendMessage(a, "OnTriggerEnter2D", cb);
            Engine.SendMessage(b, "OnTriggerEnter2D", ca);
        }
        else
        {
            // A collision message carries a new Collision2D holding only the other side's
            // collider.
            Engine.SendMessage(a, "OnCollisionEnter2D", new Collision2D { collider = cb });
            Engine.SendMessage(b, "OnCollisionEnter2D", new Collision2D { collider = ca });
        }
    }

    static void Show(GameObject g)
    {
        Rigidbody2D body = g.rigidbody2D;
        Console.WriteLine(g.name + ": position " + g.transform.position + (body ? ", velocity " + body.velocity : "")
            + ", active " + g.activeInHierarchy);
        foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            // DeclaredOnly lists only fields declared on the component's own class, not inherited
            // ones. Delegate-typed fields, which include event backing fields, are skipped.
            var fields = c.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly)
                .Where(f => !typeof(Delegate).IsAssignableFrom(f.FieldType))
                .Select(f => f.Name + " = " + Describe(f.GetValue(c)));
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields));
        }
    }

    static string Describe(object value)
    {
        var obj = value as UnityEngine.Object;
        // A component is shown by its object's name, and any other engine object by its own name.
        // Strings are kept out of the list branch because they are enumerable as characters.
        if (obj != null) return obj is Component ? ((Component)obj).gameObject.name : obj.name;
        var list = value as System.Collections.IEnumerable;
        return list != null && !(value is string) ? "[" + string.Join(", ", list.Cast<object>().Select(Describe)) + "]" : value + "";
    }
}
