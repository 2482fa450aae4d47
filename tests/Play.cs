// Starts the game as example/ does and reaches its objects, for the tests. The engine's state
// is global, so the tests run one at a time.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    /// <summary>A fresh start: empty prefs (or the given file), then the saved keys, then the Start scene.</summary>
    public static void Start(string prefsFile = null, System.Action saved = null)
    {
        Host.Reset();
        Interstitial.showAd = false;
        PlayerPrefs.Open(prefsFile);
        saved?.Invoke();
        Scenes.Register();
        Host.LoadFirst("Start");
    }

    /// <summary>A later start, which InitialSettings sends on to the Garage, stepped until it has loaded.</summary>
    public static void Garage(System.Action saved = null)
    {
        Start(null, () => { PlayerPrefs.SetInt("InitialSettings", 5); saved?.Invoke(); });
        Frames(30);
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    public static void Frames(int n) => Host.Step(n);

    public static void Seconds(float s) => Host.Step((int)Math.Ceiling(s * 60 / Time.timeScale));

    public static GameObject Obj(string path) => Host.Lookup(path) ?? throw new Exception("no object " + path);

    public static T Get<T>(string path) where T : class => Obj(path).GetComponent<T>() ?? throw new Exception($"no {typeof(T).Name} on {path}");

    /// <summary>Clicks a button: calls a public method of the script on the object.</summary>
    public static void Click<T>(string path, string method, params object[] args) where T : MonoBehaviour =>
        Host.Button(Get<T>(path), method, args);
}
