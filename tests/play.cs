using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the game through the example's commands, from a save of its own.</summary>
public abstract class play
{
    protected play()
    {
        PlayerPrefs.file = Path.GetTempFileName();
    }

    /// <summary>Starts the game, or starts it again on the same save, and returns what it printed.</summary>
    protected static string start()
    {
        return printed(host.start);
    }

    protected static string send(params string[] commands)
    {
        return printed(() => { foreach (string c in commands) host.run(c); });
    }

    static string printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    protected static GameObject obj(string name)
    {
        return Engine.objects.Find(o => o.name == name);
    }

    protected static bool shown(string name)
    {
        return obj(name).activeSelf;
    }

    protected static string text(string name)
    {
        return obj(name).GetComponent<Text>().text;
    }
}
