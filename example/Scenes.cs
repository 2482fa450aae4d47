// Registers the game's scenes and prefabs with the engine stand-in.
using UnityEngine;

/// <summary>
/// Registers each scene name with its layout, with the five names in Levels sharing
/// LevelScene.Layout, and builds the level cars and the loading-screen prefab.
/// </summary>
public static class Scenes
{
    public static readonly string[] Levels = { "City", "Valley", "Snowy", "Desert", "Arena" };

    public static void Register()
    {
        Host.Scene("Start", StartScene.Layout);
        Host.Scene("Garage", GarageScene.Layout);
        // Fills the car array that LevelScene.Layout gives each spawner, so it must run before any
        // level scene is laid out.
        LevelScene.Prefabs();
        foreach (var level in Levels)
        {
            string name = level;
            Host.Scene(name, () => LevelScene.Layout(name));
        }
        StartScene.Prefabs();
    }
}
