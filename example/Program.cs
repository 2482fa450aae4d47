// The game's start: registers the scenes, loads "Start" and passes on the player's typed commands,
// one a line (see Commands.cs), until the input ends or the game quits. An optional first argument
// names the PlayerPrefs file, which keeps the player's choices from one start to the next.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Host.Reset();
        PlayerPrefs.Open(args.Length > 0 ? args[0] : null);
        Scenes.Register();
        Host.LoadFirst("Start");
        string line;
        while (!Host.Quitted && (line = Console.ReadLine()) != null && Commands.Run(line)) { }
    }
}
