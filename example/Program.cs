/*
 * Main connects Application.quitting to a flag that ends the input loop, builds the scene, and
 * then handles one command per line until quit is set or input ends. Command maps the first word
 * to Engine calls or to printed state. Time moves on only with wait, so hold, release, send and
 * show all act between frames. Send and Show find objects through Named, which prints a miss and
 * returns null, and the command then does nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the engine's part for the scripts. It loads the scene that Level builds, then runs
/// frames from commands typed one a line, and delivers by hand the hits, clip events and clicks that
/// the engine's physics, clips and UI would send.
/// </summary>
public static class Program
{
    static bool quit;

    public static void Main()
    {
        Application.quitting += () =>
        {
            Console.WriteLine("quit");
            // Engine.Run does not check this flag, so the rest of a wait's frames still run; the
            // loop stops only before the next line is read.
            quit = true;
        };
        Level.Load();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // Text after # is dropped and runs of spaces collapse: "hold a d # walk" gives hold,
            // a, d, and a blank or comment-only line gives no words.
            string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
            {
                Command(words);
            }
        }
    }

    static void Command(string[] words)
    {
        switch (words[0])
        {
            case "hold":
                // Press also marks each key as down, so GetKeyDown is true during the next frame
                // only, while GetKey stays true until release.
                words.Skip(1).ToList().ForEach(Engine.Press);
                break;
            case "release":
                words.Skip(1).ToList().ForEach(Engine.Release);
                break;
            case "wait":
                // Each frame is 0.02 s, so wait 50 advances Time.time by 1; a missing or
                // non-numeric count makes int.Parse throw.
                Engine.Run(int.Parse(words[1]));
                break;
            case "send":
                Send(words);
                break;
            case "show":
                if (words.Length == 1)
                {
                    Console.WriteLine($"time {Text(Time.time)}, scene {SceneManager.GetActiveScene().buildIndex}, screen {Screen.width} x {Screen.height} {(Screen.fullScreen ? "full screen" : "windowed")}, camera at {Camera.main.transform.position}");
                }
                else
                {
                    Show(string.Join(" ", words.Skip(1)));
                }
                break;
            case "list":
                foreach (GameObject live in Engine.Objects)
                {
                    Console.WriteLine(live.activeSelf ? live.name : live.name + " (inactive)");
                }
                break;
            default:
                Console.WriteLine($"unknown command {words[0]}");
                break;
        }
    }

    /// <summary>
    /// send OBJECT METHOD [OTHER [TIMES]]: OTHER goes as a Collision2D to OnCollisionEnter2D, as its
    /// Collider2D to OnTriggerEnter2D, else as the object itself.
    /// </summary>
    static void Send(string[] words)
    {
        GameObject target = Named(words[1]);
        if (target == null)
        {
            return;
        }
        object value = null;
        if (words.Length > 3)
        {
            GameObject other = Named(words[3]);
            if (other == null)
            {
                return;
            }
            // For send Player OnCollisionEnter2D Ground, the method gets a Collision2D built from
            // Ground. For OnTriggerEnter2D it gets Ground's Collider2D, which is null if Ground
            // has none. Any other method gets Ground itself, and with only three words the value
            // stays null.
            value = words[2] == "OnCollisionEnter2D" ? new Collision2D(other) : words[2] == "OnTriggerEnter2D" ? other.GetComponent<Collider2D>() : other;
        }
        // TIMES repeats the call with no frame in between, so every call sees the same Time.time.
        for (int i = words.Length > 4 ? int.Parse(words[4]) : 1; i > 0; i--)
        {
            target.SendMessage(words[2], value);
        }
    }

    static void Show(string name)
    {
        GameObject shown = Named(name);
        if (shown == null)
        {
            return;
        }
        Console.WriteLine($"{shown.name}: {(shown.activeSelf ? "active" : "inactive")} at {shown.transform.position}");
        foreach (Component component in shown.GetComponents<Component>().Where(component => !(component is Transform)))
        {
            List<string> values = new List<string>();
            foreach (MemberInfo member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                // Reads fields and properties without index parameters; members declared on
                // Component itself are excluded, and only numbers, bools, strings, vectors and
                // enums are printed.
                object value = member is FieldInfo field ? field.GetValue(component) : member is PropertyInfo property && property.GetIndexParameters().Length == 0 ? property.GetValue(component) : null;
                if (member.DeclaringType != typeof(Component) && (value is float || value is int || value is bool || value is string || value is Vector2 || value is Vector3 || value is Enum))
                {
                    values.Add($"{member.Name} {Text(value)}");
                }
            }
            if (component is Animator animator)
            {
                // Animator bools are not public members, so they are added separately.
                values.AddRange(animator.bools.Select(pair => $"{pair.Key} {pair.Value}"));
            }
            Console.WriteLine($"  {component.GetType().Name}: {string.Join(", ", values)}");
        }
    }

    static GameObject Named(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null)
        {
            Console.WriteLine($"no object {name}");
        }
        return found;
    }

    static string Text(object value)
    {
        // Floats print with at most two decimals in invariant culture: 1.2345 prints as 1.23 and
        // 2f prints as 2.
        return value is float number ? number.ToString("0.##", CultureInfo.InvariantCulture) : value.ToString();
    }
}
