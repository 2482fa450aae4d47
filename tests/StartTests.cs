// The Start scene: first-start presets, the loading screen, the level menu
// and the menu pages, reached as a player reaches them.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test begins with Play.Start or Play.Garage, which reset the host and reopen prefs, so a
/// test sees nothing that an earlier one saved.
/// </summary>
public class StartTests
{
    [Fact]
    public void PresetSavesItsChoicesAndTheNextStartGoesToTheGarage()
    {
        // A real prefs file lets the values saved by the first start be read back by the second
        // start further down; the finally block removes it.
        string file = Path.GetTempFileName();
        try
        {
            Play.Start(file);
            // Time and audio are stopped first, so the next two asserts show that choosing a
            // preset restarts them.
            Time.timeScale = 0;
            AudioListener.pause = true;
            Play.Click<InitialSettings>("InitialSettings", "UltraGraphics");
            Assert.Equal(1, Time.timeScale);
            Assert.False(AudioListener.pause);
            Assert.Equal(4, PlayerPrefs.GetInt("Game Quality"));
            Assert.Equal(0, PlayerPrefs.GetInt("Game Controls"));
            Assert.Equal(0, PlayerPrefs.GetInt("Game Traffic"));
            Assert.Equal(3, PlayerPrefs.GetInt("Game Resolution"));
            Assert.Equal(0, PlayerPrefs.GetInt("Game Color Correction"));
            Assert.Equal(1, PlayerPrefs.GetFloat("Game Sounds"));
            Assert.Equal(1, PlayerPrefs.GetFloat("Game Music"));
            Assert.Equal(1000, PlayerPrefs.GetInt("Game Camera Distance"));
            for (int car = 1; car <= 3; car++) Assert.Equal(0.0015f, PlayerPrefs.GetFloat("UpDown Car " + car));
            Assert.Equal(25, PlayerPrefs.GetInt("Money"));
            Assert.Equal(5, PlayerPrefs.GetInt("InitialSettings"));
            // Five frames are enough for the preset's load of the Garage to finish.
            Play.Frames(5);
            Assert.Equal("Garage", Application.loadedLevelName);

            // This start reopens the same file, so the saved InitialSettings of 5 sends the game
            // from Start on to the Garage within five frames, with the chosen quality kept.
            Play.Start(file);
            Assert.Equal("Start", Application.loadedLevelName);
            Play.Frames(5);
            Assert.Equal("Garage", Application.loadedLevelName);
            Assert.Equal(4, PlayerPrefs.GetInt("Game Quality"));
        }
        finally { File.Delete(file); }
    }

    [Fact]
    public void LowAndMediumPresetsWriteTheirOwnValues()
    {
        // Each tuple holds a preset name, then quality, traffic, resolution, colour correction and
        // camera distance; LowGraphics, for example, expects quality 1, traffic 1, resolution 0,
        // correction 1 and distance 150.
        var presets = new[] { ("LowGraphics", 1, 1, 0, 1, 150), ("MediumGraphics", 3, 0, 2, 1, 500) };
        foreach (var (preset, quality, traffic, resolution, correction, distance) in presets)
        {
            // Starting afresh each round gives empty prefs, so the medium preset cannot pass by
            // reading what the low preset left behind.
            Play.Start();
            Play.Click<InitialSettings>("InitialSettings", preset);
            Assert.Equal(quality, PlayerPrefs.GetInt("Game Quality"));
            Assert.Equal(traffic, PlayerPrefs.GetInt("Game Traffic"));
            Assert.Equal(resolution, PlayerPrefs.GetInt("Game Resolution"));
            Assert.Equal(correction, PlayerPrefs.GetInt("Game Color Correction"));
            Assert.Equal(distance, PlayerPrefs.GetInt("Game Camera Distance"));
            Assert.Equal(25, PlayerPrefs.GetInt("Money"));
        }
    }

    [Fact]
    public void OnlyASavedFlagAboveOneSkipsTheStartScreen()
    {
        // A flag of 1 keeps the Start scene for ten frames with no object tagged Loading, while 2
        // reaches the Garage; the cut-off therefore lies between them.
        Play.Start(null, () => PlayerPrefs.SetInt("InitialSettings", 1));
        Play.Frames(10);
        Assert.Equal("Start", Application.loadedLevelName);
        Assert.Null(GameObject.FindGameObjectWithTag("Loading"));

        Play.Start(null, () => PlayerPrefs.SetInt("InitialSettings", 2));
        Play.Frames(5);
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void OneLoadingScreenShowsEachLoadThenHides()
    {
        Play.Start();
        Play.Click<InitialSettings>("InitialSettings", "LowGraphics");
        // The preset's load makes this clone, and the same object must serve the later Desert load
        // too.
        var screen = Play.Obj("LoadingLevel(Clone)");
        LoadsBehindTheScreen(screen, "Garage");

        Play.Click<LoadedLevel>("Levels", "Desert");
        LoadsBehindTheScreen(screen, "Desert");
        Assert.Same(screen, Play.Obj("LoadingLevel(Clone)"));
    }

    // The screen counts the load's percentage up while the old scene runs on, lets the scene in, then hides.
    static void LoadsBehindTheScreen(GameObject screen, string scene)
    {
        Assert.True(screen.activeSelf);
        var shown = new List<string>();
        // The cap of ten frames ends the loop if the scene never arrives.
        while (Application.loadedLevelName != scene && shown.Count < 10)
        {
            Play.Frames(1);
            shown.Add(Play.Get<Text>("LoadingLevel(Clone)/Yazi").text);
        }
        // One text is recorded per frame until the scene changes, and the count rises by 18 each
        // frame: 0, 18, 36, 54, 72, which is five frames before the new scene is in.
        Assert.Equal(new[] { "Loading %000", "Loading %018", "Loading %036", "Loading %054", "Loading %072" }, shown);
        // One more frame passes before the screen is hidden.
        Play.Frames(1);
        Assert.False(screen.activeSelf);
    }

    [Fact]
    public void LevelButtonLoadsItsLevelOnceAndUnpauses()
    {
        Play.Garage();
        // The menu object is switched on by hand before its buttons are clicked.
        Play.Obj("Levels").SetActive(true);
        Time.timeScale = 0;
        AudioListener.pause = true;
        Play.Click<LoadedLevel>("Levels", "City");
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        // A second click on the same menu, before the scene is in, leaves the first load alone.
        Play.Click<LoadedLevel>("Levels", "Valley");
        Play.Frames(5);
        Assert.Equal("City", Application.loadedLevelName);
    }

    [Fact]
    public void GarageAsksForAnAdRestartReloadsAndExitQuits()
    {
        Play.Garage();
        var menu = Play.Get<LoadedLevel>("Levels");
        Play.Click<LoadedLevel>("Levels", "Garage");
        // Only the Garage button is checked for setting the ad flag, which Play.Start cleared.
        Assert.True(Interstitial.showAd);
        Play.Frames(5);
        Assert.Equal("Garage", Application.loadedLevelName);
        // The reload destroys the old menu, and a destroyed Unity object compares equal to null.
        Assert.True(menu == null);

        // The menu is fetched again from the reloaded scene before RestartGame is clicked.
        menu = Play.Get<LoadedLevel>("Levels");
        Play.Click<LoadedLevel>("Levels", "RestartGame");
        Play.Frames(5);
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.True(menu == null);

        // Exit must quit even while the Arena load started by the click before it is still
        // pending.
        Play.Click<LoadedLevel>("Levels", "Arena");
        Play.Click<LoadedLevel>("Levels", "Exit");
        Assert.True(Host.Quitted);
    }

    [Fact]
    public void MenuOpensOnItsFirstPageAndPanelsCloseAfterAFifthOfASecond()
    {
        Play.Start(null, () => PlayerPrefs.SetInt("InitialSettings", 5));
        Play.Frames(5);
        Assert.Equal("Garage", Application.loadedLevelName);
        // Whatever the pages show at first, the menu sets them only after 0.2 s.
        Play.Obj("Main Page").SetActive(false);
        Play.Obj("Settings Page").SetActive(true);
        // At a time scale of 1 this is ceil(0.1 × 60) = 6 frames, still before the 0.2 s mark, so
        // the pages keep the state set by hand; the further 0.15 s passes that mark.
        Play.Seconds(0.1f);
        Assert.True(Play.Obj("Welcome").activeSelf);
        Assert.True(Play.Obj("Settings Page").activeSelf);
        Play.Seconds(0.15f);
        Assert.True(Play.Obj("Main Page").activeSelf);
        foreach (var page in new[] { "Levels", "Settings Page", "Rewarded Page" }) Assert.False(Play.Obj(page).activeSelf);
        Assert.False(Play.Obj("Welcome").activeSelf);
    }
}
