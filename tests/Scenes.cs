using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads a new scene made by build on the stand-in engine, with no input held.
static class Scenes
{
    public static void Load(Action build)
    {
        Input.buttons.Clear();
        Input.axes.Clear();
        Time.timeScale = 1;
        Engine.LoadScene(Engine.AddScene("Assets/Test.unity", build));
    }
}
