using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time, each from a freshly built scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    /// <summary>A fresh engine with the scene built and its first frame run.</summary>
    public static void Start(string scene)
    {
        Engine.Reset();
        Scenes.Build(scene);
        Scenes.Run(Scenes.Step);
    }

    public static void Press(KeyCode key)
    {
        Engine.PressKey(key);
        Scenes.Run(Scenes.Step);
    }

    /// <summary>What the game logs while it acts.</summary>
    public static string Log(Action act)
    {
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { act(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }
}
