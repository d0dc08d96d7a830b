/*
 * Base for all scene tests. The constructor resets the engine, the prefs and the shared statics,
 * and the static helpers find objects, step frames, start a level and capture console output.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh scene, cleared PlayerPrefs and level 0.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        // The level number, the menu display count and the prefs persist between tests, so each is
        // reset here. Parallel runs are disabled for the same reason.
        EngineHost.NewScene();
        PlayerPrefs.DeleteAll();
        GameConstants.levelNo = 0;
        MASHApplication.MainMenuDisplayCount = 0;
        Scenes.Register();
    }

    /// <summary>
    /// Takes the first object with the name and throws when there is none.
    /// </summary>
    protected static GameObject Find(string name) { return EngineHost.Objects.First(o => o.name == name); }

    protected static T Find<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) EngineHost.Frame();
    }

    /// <summary>GamePlayScene for the level, after its first frame.</summary>
    protected static LionController Play(int level)
    {
        GameConstants.levelNo = level;
        EngineHost.Load("GamePlayScene");
        // One frame runs the scene's start-up before the lion is looked up.
        EngineHost.Frame();
        return Find<LionController>("DudePlayer");
    }

    /// <summary>What the action prints.</summary>
    protected static string Printed(Action action)
    {
        TextWriter before = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        // Console.Out is restored even if the action throws.
        try { action(); } finally { Console.SetOut(before); }
        return output.ToString();
    }
}
