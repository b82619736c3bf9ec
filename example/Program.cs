// The example: does the engine's part of loading the game's level on the stand-in and plays a
// scripted run of it, printing the game's own log lines and one line a step.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        UnityEngine.Random.InitState(1);
        Level.Load();
        var controller = Level.player.GetComponent<SimplePlatformController>();
        Engine.Frame();
        Console.WriteLine("caption: " + GameObject.FindGameObjectWithTag("Text").GetComponent<Text>().text);
        for (int click = 1; click <= 4; click++)
        {
            Click();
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
            var item = Collect(creature);
            if (GameObject.FindGameObjectWithTag("Collectible") == null)
                held++;
            Console.WriteLine($"stomped {creature.name} at {creature.transform.position}, picked up {item.name}: lives {controller.lives}, ingredients held {held}");
        }

        Level.player.transform.position = new Vector3(0, 1, 0);
        Engine.Frame();
        var ending = GameObject.FindGameObjectWithTag("Finish");
        Console.WriteLine($"ending: {ending?.name} at {ending?.transform.position}, player stopped: {!controller.canMove}");
    }

    // Stomps the creature from just above, then steps onto the ingredient that it dropped.
    public static GameObject Collect(GameObject creature)
    {
        Level.player.transform.position = creature.transform.position + new Vector3(0, 0.9f, 0);
        Engine.Frame();
        var item = GameObject.FindGameObjectWithTag("Collectible");
        Level.player.transform.position = item.transform.position;
        Engine.Frame();
        return item;
    }

    // Lets the 50 frames pass that MunsterText waits between clicks, then clicks Fire1.
    public static void Click()
    {
        Engine.Frame(50);
        Press("Fire1");
    }

    // Holds the button for some frames.
    public static void Press(string button, int frames = 1)
    {
        Input.buttons.Add(button);
        Engine.Frame(frames);
        Input.buttons.Remove(button);
    }

    static void Report(string step)
    {
        Console.WriteLine($"{step}: velocity {Level.player.GetComponent<Rigidbody2D>().velocity}, facing right {Level.player.GetComponent<SimplePlatformController>().facingRight}, scale x {Level.player.transform.localScale.x}");
    }
}
