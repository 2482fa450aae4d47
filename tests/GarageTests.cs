// The Garage, reached from a saved start that InitialSettings sends to the Garage,
// or from the first start's presets.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class GarageTests
{
    // The picker steps around the three cars, shows only the pick and its panel, saves it.
    [Fact]
    public void CarPickerStepsAroundTheCarsWithWrap()
    {
        Play.Garage(() => PlayerPrefs.SetInt("Selected Cars", 1));
        Shown("Sedan");
        Step("SelectedLeft", "Coupe");
        // Left from the first car wraps to the last, right from the last to the first.
        Step("SelectedLeft", "Roadster");
        Step("SelectedRight", "Coupe");
    }

    // Each button opens its page and closes the others; the same button again closes it.
    [Fact]
    public void ModificationPagesOpenOneAtATime()
    {
        Play.Garage();
        string[] buttons = { "PaintsUI", "WheelsUI", "SpoilersUI", "NeonsUI", "HoodsUI", "RoofsUI", "GlassUI" };
        for (int i = 0; i < 7; i++)
        {
            Play.Click<Features>("Coupe Panel", buttons[i]);
            for (int p = 0; p < 7; p++) Assert.Equal(p == i, Page(p).activeSelf);
        }
        Play.Click<Features>("Coupe Panel", "GlassUI");
        Assert.False(Page(6).activeSelf);
        // Paints was closed by the other pages, so one press opens it again.
        Play.Click<Features>("Coupe Panel", "PaintsUI");
        Assert.True(Page(0).activeSelf);
    }

    // SelectedColor paints and saves, the locked preview paints without saving,
    // the key steps on and wraps 6 to 0; neon and glass swap paint's first and last colours, and
    // neon's first is transparent.
    [Theory]
    [InlineData("Color", "Body", KeyCode.C, "SelectedColorLocked", Grey + "1.000)", Brown)]
    [InlineData("Neon", "Neon", KeyCode.L, "SelectedNeonLocked", Brown, Grey + "0.000)")]
    [InlineData("Glass", "Glass", KeyCode.Y, "SelectedGlassLocked", Brown, Grey + "1.000)")]
    public void PaintNeonAndGlassUseTheirColourTables(string part, string painted, KeyCode key, string preview, string six, string zero)
    {
        Play.Garage();
        var script = Part(part);
        string saved = Parts.Key(part, 1);
        Host.Button(script, "SelectedColor", 6);
        Play.Frames(1);
        Assert.Equal(six, Colour(painted));
        Assert.Equal(6, PlayerPrefs.GetInt(saved));
        Host.Button(script, preview, 1);
        Play.Frames(1);
        Assert.Equal("RGBA(0.000, 0.000, 0.227, 1.000)", Colour(painted));
        Assert.Equal(6, PlayerPrefs.GetInt(saved));
        Host.Button(script, "SelectedColor", 6);
        Host.Press(key);
        Play.Frames(2);
        Assert.Equal(zero, Colour(painted));
        Assert.Equal(0, PlayerPrefs.GetInt(saved));
    }

    // The saved item shows at start; Selected(n) shows item n only and saves
    // it, the locked preview shows without saving, the key steps on and wraps 6 to 0.
    [Theory]
    [InlineData("Wheel", "Wheels", KeyCode.P)]
    [InlineData("Spoiler", "Spoiler", KeyCode.O)]
    [InlineData("Hood", "Hood", KeyCode.U)]
    [InlineData("Roof", "Roof", KeyCode.I)]
    public void PartsShowOneItemAtATime(string part, string item, KeyCode key)
    {
        string saved = Parts.Key(part, 1);
        Play.Garage(() => PlayerPrefs.SetInt(saved, 5));
        Items(item, 5);
        var script = Part(part);
        Host.Button(script, "Selected" + part, 3);
        Play.Frames(1);
        Items(item, 3);
        Host.Button(script, "Selected" + part + "Locked", 4);
        Play.Frames(1);
        Items(item, 4);
        Assert.Equal(3, PlayerPrefs.GetInt(saved));
        Host.Button(script, "Selected" + part, 6);
        Host.Press(key);
        Play.Frames(1);
        Items(item, 0);
        Assert.Equal(0, PlayerPrefs.GetInt(saved));
    }

    // After the first start's preset, each car's sliders start at its seeded height; the
    // picked car's sliders save its own keys and pose its chassis, and leave the others' keys.
    [Fact]
    public void SuspensionSlidersSaveAndPoseTheirOwnCar()
    {
        Play.Start();
        Play.Click<InitialSettings>("InitialSettings", "MediumGraphics");
        Play.Frames(30);
        Assert.Equal(0.0015f, Play.Get<Slider>("Sedan Panel/Height").value);
        Assert.Equal(0.0015f, Play.Obj("Sedan/Chassis").transform.localPosition.y);
        Play.Click<CarSelectedSystem>("Car Picker", "SelectedRight");
        Play.Frames(1);
        Play.Get<Slider>("Sedan Panel/Height").value = 0.05f;
        Play.Get<Slider>("Sedan Panel/Tilt").value = 4;
        Play.Frames(1);
        Assert.Equal(0.05f, PlayerPrefs.GetFloat("UpDown Car 2"));
        Assert.Equal(4f, PlayerPrefs.GetFloat("LeftRight Car 2"));
        var chassis = Play.Obj("Sedan/Chassis").transform;
        Assert.Equal(0.05f, chassis.localPosition.y);
        Assert.Equal(4f, chassis.localEulerAngles.x, 3);
        Assert.Equal(0.0015f, PlayerPrefs.GetFloat("UpDown Car 1"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("LeftRight Car 1"));
    }

    // A cancelled purchase buys nothing; a covered one hides the lock, saves the unlock,
    // takes the price, fits the item and plays the success sound; one that Money doesn't cover
    // plays the fail sound and buys nothing; the unlock is still there on the next start.
    [Fact]
    public void BuyingUnlocksPaysAndFitsOnlyWhatMoneyCovers()
    {
        string file = Path.GetTempFileName();
        Play.Start(file, () =>
        {
            PlayerPrefs.SetInt("InitialSettings", 5);
            PlayerPrefs.SetInt("Money", 1600);
            PlayerPrefs.SetInt("Selected Cars", 1);
        });
        Play.Frames(30);
        Play.Click<LockedSystem>("Sedan Panel", "QueryControl", 1);
        Play.Click<LockedSystem>("Sedan Panel", "QueryChoice", 0);
        Play.Click<LockedSystem>("Sedan Panel", "PurchaseSelected");
        Play.Click<LockedSystem>("Sedan Panel", "NotPurchaseSelected");
        Play.Frames(1);
        Assert.Equal(1600, PlayerPrefs.GetInt("Money"));
        Assert.True(Play.Obj("Sedan Panel/Locked Color 2").activeSelf);

        Buy(4, 2);
        Assert.False(Play.Obj("Sedan Panel/Locked Neon 4").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Locked Neon 4 Car 2"));
        Assert.Equal(100, PlayerPrefs.GetInt("Money"));
        Assert.Equal(4, PlayerPrefs.GetInt("Neon Car 2"));
        Assert.True(Play.Get<AudioSource>("Success Sound").isPlaying);

        Buy(2, 0);
        Assert.True(Play.Get<AudioSource>("Fail Sound").isPlaying);
        Assert.True(Play.Obj("Sedan Panel/Locked Wheel 2").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Locked Wheel 2 Car 2"));
        Assert.Equal(100, PlayerPrefs.GetInt("Money"));
        Assert.Equal(0, PlayerPrefs.GetInt("Wheel Car 2"));

        Play.Start(file);
        Play.Frames(30);
        Assert.False(Play.Obj("Sedan Panel/Locked Neon 4").activeSelf);
        Assert.True(Play.Obj("Sedan Panel/Locked Neon 3").activeSelf);
        File.Delete(file);
    }

    // The first start's 25 shows as "25$".
    [Fact]
    public void MoneyShowsTheSavedAmount()
    {
        Play.Start();
        Play.Click<InitialSettings>("InitialSettings", "LowGraphics");
        Play.Frames(30);
        Assert.Equal("25$", Play.Get<Text>("Money").text);
    }

    // A watched video pays 1000 and counts; a sixth today shows the limit panel; with no
    // internet the internet panel shows; a new day resets the count.
    [Fact]
    public void RewardedVideoPaysUpToFiveADay()
    {
        int today = DateTime.Today.Day;
        Play.Garage(() =>
        {
            PlayerPrefs.SetInt("Money", 25);
            PlayerPrefs.SetInt("Limit", 4);
            PlayerPrefs.SetInt("Today", today);
        });
        Open("Rewarded Page");
        Play.Click<Rewarded>("Rewarded Page", "QueryObjects");
        Assert.True(Play.Obj("QueryAccept").activeSelf);
        Play.Click<Rewarded>("Rewarded Page", "ReklamGoster");
        Assert.Equal(1025, PlayerPrefs.GetInt("Money"));
        Assert.Equal(5, PlayerPrefs.GetInt("Limit"));
        Assert.True(Play.Obj("QueryWin").activeSelf);
        Play.Click<Rewarded>("Rewarded Page", "QueryObjects");
        Assert.True(Play.Obj("QueryLimit").activeSelf);
        Assert.False(Play.Obj("QueryAccept").activeSelf);

        Application.internetReachability = NetworkReachability.NotReachable;
        Play.Frames(1);
        Play.Click<Rewarded>("Rewarded Page", "ReklamGoster");
        Assert.True(Play.Obj("QueryInternet").activeSelf);
        Assert.Equal(1025, PlayerPrefs.GetInt("Money"));

        // The saved day no longer matches today, as on the next day.
        PlayerPrefs.SetInt("Today", today % 28 + 1);
        Play.Frames(1);
        Play.Click<Rewarded>("Rewarded Page", "QueryObjects");
        Assert.True(Play.Obj("QueryAccept").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Limit"));
    }

    // The banners show while the level menu is open; going to a level and back, the
    // Garage's new ads object removes itself and the first one follows the new level menu.
    [Fact]
    public void BannersFollowTheLevelMenuAndOneAdsObjectLivesOn()
    {
        Play.Garage();
        var ads = Play.Obj("Ads");
        var top = ads.GetComponent<BannerTop>();
        var bottom = ads.GetComponent<BannerBottom>();
        Assert.False(top.reklamDurumu || bottom.reklamDurumu);
        Open("Levels");
        Assert.True(top.reklamDurumu && bottom.reklamDurumu);
        Play.Obj("Levels").SetActive(false);
        Play.Frames(1);
        Assert.False(top.reklamDurumu || bottom.reklamDurumu);

        Open("Levels");
        Play.Click<LoadedLevel>("Levels", "City");
        Play.Frames(5);
        Assert.Equal("City", Application.loadedLevelName);
        Play.Click<LoadedLevel>("Paused/Menu", "Garage");
        for (int i = 0; i < 10 && Application.loadedLevelName != "Garage"; i++) Play.Frames(1);
        ads.name = "First Ads";
        Assert.NotNull(Host.Lookup("Ads"));
        Play.Frames(1);
        Assert.Null(Host.Lookup("Ads"));
        Assert.True(ads != null);
        Assert.Equal(2, GoogleMobileAds.Api.BannerView.Loaded);
        Play.Seconds(0.5f);
        Assert.False(top.reklamDurumu);
        Open("Levels");
        Assert.True(top.reklamDurumu && bottom.reklamDurumu);

        // The first visit's Rewarded is gone: a video on this visit pays once and shows its panel.
        int money = PlayerPrefs.GetInt("Money");
        Play.Click<Rewarded>("Rewarded Page", "ReklamGoster");
        Assert.Equal(money + 1000, PlayerPrefs.GetInt("Money"));
        Assert.True(Play.Obj("QueryWin").activeSelf);
    }

    // The preset's keys apply on entry; the controls set and save each setting.
    [Fact]
    public void SettingsApplyAndSaveTheirControls()
    {
        Play.Start();
        Play.Click<InitialSettings>("InitialSettings", "MediumGraphics");
        Play.Frames(30);
        var camera = Play.Get<Camera>("Main Camera");
        Assert.Equal(500, camera.farClipPlane);
        Assert.False(Play.Get<ColorCorrectionCurves>("Main Camera").enabled);
        Assert.Equal((1024, 600), (Screen.width, Screen.height));
        Assert.Equal(3, QualitySettings.GetQualityLevel());

        Open("Settings Page");
        Play.Get<Slider>("Music Volume").value = 0.3f;
        Play.Get<Slider>("Sound Volume").value = 0.6f;
        Play.Get<Slider>("Camera Distance").value = 250;
        Play.Get<Dropdown>("Quality").value = 5;
        Play.Get<Dropdown>("Controls").value = 2;
        Play.Get<Dropdown>("Resolution").value = 1;
        Play.Get<Dropdown>("Color Correction").value = 0;
        Play.Get<Dropdown>("Traffic").value = 1;
        Play.Frames(1);
        Assert.Equal(0.3f, Play.Get<AudioSource>("Music").volume);
        Assert.Equal(0.6f, AudioListener.volume);
        Assert.Equal(250, camera.farClipPlane);
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Assert.Equal((800, 480), (Screen.width, Screen.height));
        Assert.True(Play.Get<ColorCorrectionCurves>("Main Camera").enabled);
        Assert.Equal((0.3f, 0.6f), (PlayerPrefs.GetFloat("Game Music"), PlayerPrefs.GetFloat("Game Sounds")));
        Assert.Equal(new[] { 250, 5, 2, 1, 0, 1 }, new[] { "Camera Distance", "Quality", "Controls", "Resolution", "Color Correction", "Traffic" }
            .Select(k => PlayerPrefs.GetInt("Game " + k)));
    }

    // The camera drifts up and down and to and fro within its bounds; the shown car's
    // front wheels are turned.
    [Fact]
    public void CameraDriftsAndShowroomWheelsAreTurned()
    {
        Play.Garage();
        var cam = Play.Obj("Main Camera").transform;
        float yMin = 9, yMax = 0, zMin = 9, zMax = 0;
        for (int i = 0; i < 8 * 60; i++)
        {
            Play.Frames(1);
            var p = cam.position;
            Assert.Equal(4.37286f, p.x);
            (yMin, yMax, zMin, zMax) = (Math.Min(yMin, p.y), Math.Max(yMax, p.y), Math.Min(zMin, p.z), Math.Max(zMax, p.z));
        }
        Assert.InRange(yMin, 0.699f, 0.701f);
        Assert.InRange(yMax, 0.749f, 0.751f);
        Assert.InRange(zMin, 3.999f, 4.001f);
        Assert.InRange(zMax, 4.149f, 4.151f);
        Assert.All(Play.Get<SteerWheels>("Coupe").Wheels, w => Assert.Equal(-15, w.steerAngle));
    }

    const string Grey = "RGBA(0.507, 0.507, 0.507, ", Brown = "RGBA(0.458, 0.292, 0.000, 1.000)";

    // Update saves the pick before it wraps it, so the wrapped pick is saved a frame later.
    static void Step(string button, string car)
    {
        Play.Click<CarSelectedSystem>("Car Picker", button);
        Play.Frames(2);
        Shown(car);
    }

    static void Shown(string car)
    {
        foreach (var c in GarageScene.Cars)
        {
            Assert.Equal(c == car, Play.Obj(c).activeSelf);
            Assert.Equal(c == car, Play.Obj(c + " Panel").activeSelf);
        }
        Assert.Equal(car, Play.Get<Text>("Header").text);
        Assert.Equal(Array.IndexOf(GarageScene.Cars, car), PlayerPrefs.GetInt("Selected Cars"));
    }

    static GameObject Page(int p) => Play.Obj("Coupe Panel/" + Parts.Names[p] + " Page");

    /// <summary>Opens a page, as the menu's button does.</summary>
    static void Open(string page)
    {
        Play.Obj(page).SetActive(true);
        Play.Frames(1);
    }

    static MonoBehaviour Part(string part) => part switch
    {
        "Color" => Play.Get<ColorSelectedSystem>("Coupe/Modify"),
        "Neon" => Play.Get<NeonSelectedSystem>("Coupe/Modify"),
        "Glass" => Play.Get<GlassSelectedSystem>("Coupe/Modify"),
        "Wheel" => Play.Get<WheelSelectedSystem>("Coupe/Modify"),
        "Spoiler" => Play.Get<SpoilerSelectedSystem>("Coupe/Modify"),
        "Hood" => Play.Get<HoodSelectedSystem>("Coupe/Modify"),
        _ => Play.Get<RoofSelectedSystem>("Coupe/Modify"),
    };

    static string Colour(string painted) => Play.Get<MeshRenderer>("Coupe/" + painted).material.color.ToString();

    static void Items(string item, int shown)
    {
        for (int i = 0; i < 7; i++) Assert.Equal(i == shown, Play.Obj("Coupe/" + item + " " + i).activeSelf);
    }

    // Picks the part (1-7) and its item (0-4) on the Sedan's panel and buys it.
    static void Buy(int part, int item)
    {
        Play.Click<LockedSystem>("Sedan Panel", "QueryControl", part);
        Play.Click<LockedSystem>("Sedan Panel", "QueryChoice", item);
        Play.Click<LockedSystem>("Sedan Panel", "PurchaseSelected");
        Play.Frames(1);
    }
}
