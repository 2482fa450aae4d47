// The menu pieces that the Start, Garage and level scenes share.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Menus
{
    /// <summary>The level menu: its buttons are LoadedLevel's public methods; OneTime starts on.</summary>
    public static LoadedLevel LevelMenu(string name, Transform parent, string tag = null, bool active = true) =>
        Build.Make(name, parent, tag, active, ui: true).Add<LoadedLevel>(l => l.OneTime = true);

    /// <summary>A main menu with its pages: after 0.2 s the first page shows and the others hide.</summary>
    public static MainMenu MainMenu(string name, Transform parent, params GameObject[] pages) =>
        Build.Make(name, parent, ui: true).Add<MainMenu>(m => m.Pages = pages);

    /// <summary>A panel that closes itself 0.2 s after it starts.</summary>
    public static GameObject Closing(string name, Transform parent, string tag = null)
    {
        var g = Build.Make(name, parent, tag, ui: true);
        g.Add<Kapat>();
        return g;
    }

    /// <summary>Settings on holder, with its sliders and dropdowns under parent.</summary>
    public static Settings Settings(GameObject holder, Transform parent) => holder.Add<Settings>(s =>
    {
        s.SliderMusic = Build.Ui<Slider>("Music Volume", parent);
        s.SliderGameSounds = Build.Ui<Slider>("Sound Volume", parent);
        s.SliderCameraDistance = Build.Ui<Slider>("Camera Distance", parent);
        s.DropdownQuality = Build.Ui<Dropdown>("Quality", parent);
        s.DropdownControls = Build.Ui<Dropdown>("Controls", parent);
        s.DropdownResolution = Build.Ui<Dropdown>("Resolution", parent);
        s.DropdownColorCorrection = Build.Ui<Dropdown>("Color Correction", parent);
        s.DropdownTraffic = Build.Ui<Dropdown>("Traffic", parent);
    });

    /// <summary>A camera whose colour correction the settings turn on and off.</summary>
    public static Camera Lens(GameObject g)
    {
        g.Add<ColorCorrectionCurves>();
        return g.Add<Camera>();
    }
}
