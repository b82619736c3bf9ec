// The example: does the engine's part of loading the game's level on the stand-in and plays a
// scripted run of it, printing the game's own log lines and one line a step.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static GameObject s_Player;

    public static void Main()
    {
        UnityEngine.Random.InitState(1);
        Level.Load();
        s_Player = Level.player;
        var controller = s_Player.GetComponent<SimplePlatformController>();
        Engine.Frame();
        Console.WriteLine("caption: " + GameObject.FindGameObjectWithTag("Text").GetComponent<Text>().text);
        for (int click = 1; click <= 4; click++)
        {
            Engine.Frame(50);
            Press("Fire1");
            var caption = GameObject.FindGameObjectWithTag("Text");
            Console.WriteLine($"click {click}: caption {(caption == null ? "gone" : caption.GetComponent<Text>().text)}, player free: {controller.canMove}");
        }

        foreach (float h in new[] { 1f, 1f, -1f, 0f })
        {
            Input.axes["Horizontal"] = h;
            Engine.Frame();
            Report($"walk {h}");
        }
        Press("Jump");
        Engine.Frame();
        Report("jump");

        int held = 0;
        foreach (var creature in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            s_Player.transform.position = creature.transform.position + new Vector3(0, 0.9f, 0);
            Engine.Frame();
            var item = GameObject.FindGameObjectWithTag("Collectible");
            Console.WriteLine($"stomped {creature.name} at {creature.transform.position}, it dropped {item.name}");
            s_Player.transform.position = item.transform.position;
            Engine.Frame();
            if (GameObject.FindGameObjectWithTag("Collectible") == null)
                held++;
            Console.WriteLine($"lives {controller.lives}, ingredients held {held}");
        }

        s_Player.transform.position = new Vector3(0, 1, 0);
        Engine.Frame();
        var ending = GameObject.FindGameObjectWithTag("Finish");
        Console.WriteLine($"ending: {ending?.name} at {ending?.transform.position}, player stopped: {!controller.canMove}");
    }

    // Holds the button for one frame.
    static void Press(string button)
    {
        Input.buttons.Add(button);
        Engine.Frame();
        Input.buttons.Remove(button);
    }

    static void Report(string step)
    {
        Console.WriteLine($"{step}: velocity {s_Player.GetComponent<Rigidbody2D>().velocity}, facing right {s_Player.GetComponent<SimplePlatformController>().facingRight}, scale x {s_Player.transform.localScale.x}");
    }
}
