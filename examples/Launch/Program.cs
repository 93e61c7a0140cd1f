// The start: plays the part of the Unity player that loads the first scene (one object carrying
// GameMainObj, LauncherManager and UserInput, the scene's touch picking), then runs frames and takes
// console commands on standard input.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

public static class Launch
{
    /// <summary>The first scene as Unity loads it: GameMainObj's Awake, then LauncherManager's Start starts the game.</summary>
    public static GameObject LoadFirstScene()
    {
        EngineHost.BeginLevel("Launcher");
        GameObject obj = new GameObject("GameMainObj");
        obj.AddComponent<GameMainObj>();
        obj.AddComponent<LauncherManager>();
        obj.AddComponent<UserInput>();
        return obj;
    }

    public static void Main()
    {
        LoadFirstScene();
        BlockingCollection<string> lines = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
                lines.Add(line);
            lines.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();
        while (!EngineHost.QuitRequested)
        {
            string line;
            if (lines.TryTake(out line))
            {
                string output = EngineHost.Execute(line);
                if (output.Length > 0)
                    Console.WriteLine(output.TrimEnd('\n'));
            }
            else if (lines.IsCompleted)
                break;
            else
                EngineHost.RunFor(EngineHost.FrameInterval);
        }
        EngineHost.Shutdown();
    }
}
