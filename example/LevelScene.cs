// The five level scenes, from one layout, and the car prefabs.
using UnityEngine;

public static class LevelScene
{
    public static void Prefabs() { }

    public static void Layout(string level) { }
}
