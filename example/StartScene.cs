// The Start scene and the LoadingLevel prefab.
using UnityEngine;

public static class StartScene
{
    public static void Layout() { }

    public static void Prefabs() { }
}
