// Test helpers: each test starts a new run of the stand-in host.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    // A new run on the given prefs file (a new one by default), with the game's statics as at launch.
    public static void New(string prefs = null)
    {
        Host.Reset();
        Host.PrefsPath = prefs ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        GameSystem.restart = false;
        ChooseActor.gIndex = 0;
        sound.Volume_MultiplyType = 1;
        SaveStorage.InTimeSave = true;
        TimeControl.myTimeState = TimeControl.MyTimeState.Playing;
    }

    // The example's scenes, from "select" on, driven by its typed commands.
    public static void Game(params string[] commands)
    {
        New();
        Program.Setup();
        Host.Load("select");
        Host.Step(1 / 60f);
        Do(commands);
    }

    public static void Do(params string[] commands)
    {
        foreach (string c in commands) Program.Command(c);
    }

    // Through the opening into a round.
    public static GameSystem Round()
    {
        Game("press ChooseActor Next", "press FirstHandle goStart", "wait 3", "press Talk Next 1", "wait 3", "press Talk Next 2", "wait 1.5");
        return GameSystem.Instance;
    }

    public static GameObject Make(string name, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    public static AudioClip Clip(string name, float seconds)
    {
        return Host.Put(name, AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false));
    }

    // A camera at (0, 0, -10) holding the listener: 60 pixels a unit on the 800x600 screen.
    public static GameObject Camera()
    {
        GameObject c = Make("MainCamera");
        c.transform.position = new Vector3(0, 0, -10);
        c.AddComponent<Camera>();
        c.AddComponent<AudioListener>();
        return c;
    }
}
