using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads a new scene on the stand-in engine with no input held and runs its first frame.
static class Scenes
{
    static int s_Count;

    static void Clear()
    {
        Input.buttons.Clear();
        Input.axes.Clear();
        Time.timeScale = 1;
    }

    public static void Load(Action build)
    {
        Clear();
        Engine.LoadScene(Engine.AddScene($"Assets/Test{s_Count++}.unity", build));
        Engine.Frame();
    }

    // The example's level, seeded.
    public static SimplePlatformController Level()
    {
        Clear();
        UnityEngine.Random.InitState(1);
        global::Level.Load();
        Engine.Frame();
        return global::Level.player.GetComponent<SimplePlatformController>();
    }

    // The four clicks through the captions, which free the player.
    public static void Free()
    {
        for (int click = 0; click < 4; click++)
            Program.Click();
    }
}
