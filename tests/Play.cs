using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game through the example's scenes and commands, as a player would.</summary>
static class Play
{
    /// <summary>Starts the program; a new player has nothing saved.</summary>
    public static void Launch(bool newPlayer = true)
    {
        Scenes.Register();
        Host.Launch("StartUpGame", newPlayer);
    }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Commands.Run(line);
    }

    /// <summary>From the start scene through the pack selector to the stored pack's level list.</summary>
    public static void ToLevelList()
    {
        Run("call StartUpGame OpenMainScene", "wait 0.1", "swipe StartManager 0", "wait 0.1");
    }

    /// <summary>Opens the level of the list's N-th button and waits until its tiles have landed.</summary>
    public static void OpenLevel(int button)
    {
        Run("click ButtonLevel(Clone)#" + button, "wait 1.5");
    }

    public static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static GameObject[] Tiles()
    {
        return Host.Objects(false).Where(g => g.name == "Tile(Clone)").ToArray();
    }

    /// <summary>The slot (z * 3 + x) where a tile of a three-column board stands.</summary>
    public static int Slot(int tile)
    {
        Vector3 position = Tiles()[tile].transform.localPosition;
        return (int)(position.z * 3 + position.x);
    }

    public static string Output(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            Run(lines);
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }
}
