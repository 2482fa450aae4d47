// The game's start: registers the scenes, loads "Start" and passes on the player's typed commands.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.Reset();
        PlayerPrefs.Open(args.Length > 0 ? args[0] : null);
        Scenes.Register();
        Host.LoadFirst("Start");
    }
}
