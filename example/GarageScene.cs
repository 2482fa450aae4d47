// The Garage scene.
using UnityEngine;

public static class GarageScene
{
    public static void Layout() { }
}
