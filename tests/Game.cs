using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example host in this process, as a new run of the program would start.</summary>
public abstract class Game : IDisposable
{
    protected const string ToCars = "load levelselection\nwait 2\ntap level1\nwait 1";
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Game()
    {
        Console.SetOut(output);
    }

    /// <summary>The scripts' and the ad stand-ins' static fields as the process began.</summary>
    static readonly (FieldInfo field, object value)[] statics = typeof(carscript).Assembly.GetTypes().Append(typeof(Chartboost)).Append(typeof(Advertisement))
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null))).ToArray();

    /// <summary>A new run of the program: static state as at a process start, then the host's start.</summary>
    protected void Start(params string[] args)
    {
        foreach (var (field, value) in statics)
        {
            field.SetValue(null, value is Dictionary<string, string> d ? new Dictionary<string, string>(d) : value);
        }
        Program.Start(new[] { "--prefs", prefs }.Concat(args).ToArray());
    }

    /// <summary>Prefs as a player who reached that level would have them: cars 00 and 01 and levels up to it unlocked.</summary>
    protected void Reached(int level, params string[] more)
    {
        var lines = Enumerable.Range(0, 10).Select(i => "playercar0" + i + "locked=" + (i < 2 ? "no" : "yes"))
            .Concat(Enumerable.Range(1, 16).Select(i => "level" + i + "_locked=" + (i <= level ? "no" : "yes")))
            .Append("currentUnlockedLevel=level" + level).Concat(more);
        File.WriteAllLines(prefs, lines);
    }

    /// <summary>Runs the commands, one a line, and returns what they printed.</summary>
    protected string Run(string commands)
    {
        return Logged(() =>
        {
            foreach (string line in commands.Split('\n'))
            {
                Program.Command(line);
            }
        });
    }

    /// <summary>What the action printed.</summary>
    protected string Logged(Action action)
    {
        int from = output.GetStringBuilder().Length;
        action();
        return output.ToString().Substring(from);
    }

    /// <summary>Moves the finish line to just ahead of the player's car, and runs a second.</summary>
    protected string CrossTheFinish()
    {
        At("finishline").position = At("playercar").position + new Vector3(0, 0.5f, -5);
        return Run("wait 1");
    }

    protected static Transform At(string path)
    {
        return GameObject.Find(path).transform;
    }

    protected static string Text(string path)
    {
        return GameObject.Find(path).GetComponentInChildren<TextMesh>().text;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }
}
