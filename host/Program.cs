using System;
using UnityEngine;

/// <summary>
/// Starts the game at the main menu, then reads a player's commands from standard input, one a
/// line, until the input ends or the game quits. The saved values are kept in the file named by
/// PLAYERPREFS_FILE, else playerprefs.txt here.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start(0);
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
            Commands.Run(line);
        if (Engine.Quit)
            Console.WriteLine("the game has quit");
    }

    /// <summary>Loads the scene at that build index and runs its first frame.</summary>
    public static void Start(int buildIndex)
    {
        Scenes.Register();
        Engine.LoadScene(buildIndex);
        Engine.Step(Commands.Frame);
        Debug.Flush();
    }
}
