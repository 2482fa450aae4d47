// The Start scene and the LoadingLevel prefab.
using UnityEngine;
using UnityEngine.UI;

public static class StartScene
{
    public static void Layout()
    {
        var canvas = Build.Make("Canvas", ui: true);
        // One saved height a car, as SuspensionSelectedSystem's reset writes it.
        Build.Make("InitialSettings", canvas.transform, ui: true)
            .Add<InitialSettings>(s => s.Suspensions = new[] { 0.0015f, 0.0015f, 0.0015f });
    }

    /// <summary>The loading screen that Loading.GameLoading instantiates from Resources.</summary>
    public static void Prefabs()
    {
        Host.Prefab(Host.Build(() =>
        {
            var g = Build.Make("LoadingLevel", tag: "Loading", ui: true);
            var loading = g.Add<Loading>();
            loading.Sayfa = Build.Make("Sayfa", g.transform, ui: true).Add<Image>();
            loading.Yazi = Build.Label("Yazi", g.transform, "Loading %000");
            return g;
        }), "LoadingLevel");
    }
}
