// The Garage scene: three showroom cars with their parts, a panel for each car (modification
// pages with their locks, the suspension sliders), the car picker, the main menu with the level
// menu and the settings and rewarded video pages, the money, the music, the camera and the ads.
using UnityEngine;
using UnityEngine.UI;

public static class GarageScene
{
    public static readonly string[] Cars = { "Coupe", "Sedan", "Roadster" };

    public static void Layout()
    {
        var canvas = Build.Make("Canvas", ui: true).transform;
        // Pages: after 0.2 s the first shows and the others hide; the menu's buttons open them.
        var menu = Menus.MainMenu("Main Menu", canvas);
        var mainPage = Build.Make("Main Page", menu.transform, ui: true).transform;
        // The level menu must be active when the ads object first looks for its tag.
        var levels = Menus.LevelMenu("Levels", menu.transform, "Levels");
        var settingsPage = Build.Make("Settings Page", menu.transform, ui: true);
        var rewardedPage = Build.Make("Rewarded Page", menu.transform, ui: true);
        menu.Pages = new[] { mainPage.gameObject, levels.gameObject, settingsPage, rewardedPage };
        Menus.Closing("Welcome", canvas);

        var moneyText = Build.Label("Money", canvas);
        moneyText.gameObject.Add<Money>(m => { m.Database = "Money"; m.Moneying = moneyText; });

        var success = Build.Make("Success Sound", canvas).Add<AudioSource>();
        var fail = Build.Make("Fail Sound", canvas).Add<AudioSource>();

        var cars = new GameObject[3];
        var panels = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            cars[i] = Car(Cars[i], i + 1, out var chassis, out var modify);
            panels[i] = Panel(Cars[i] + " Panel", mainPage, i + 1, chassis, modify, success, fail);
        }
        // Its SelectedLeft and SelectedRight buttons step the cars.
        var picker = Build.Make("Car Picker", mainPage, ui: true);
        var header = Build.Label("Header", picker.transform);
        picker.Add<CarSelectedSystem>(c => { c.Database = "Selected Cars"; c.Header = header; c.Cars = cars; c.Features = panels; });

        var settings = Menus.Settings(settingsPage, settingsPage.transform);

        // Its QueryObjects and ReklamGoster buttons ask for a video; the five panels start hidden.
        rewardedPage.Add<Rewarded>(r =>
        {
            r.ApplicationID = "rewarded-app-id";
            r.AdID = "rewarded-video-unit";
            r.QueryWin = Build.Make("QueryWin", rewardedPage.transform, active: false, ui: true);
            r.QueryLimit = Build.Make("QueryLimit", rewardedPage.transform, active: false, ui: true);
            r.QueryAccept = Build.Make("QueryAccept", rewardedPage.transform, active: false, ui: true);
            r.QueryGoogle = Build.Make("QueryGoogle", rewardedPage.transform, active: false, ui: true);
            r.QueryInternet = Build.Make("QueryInternet", rewardedPage.transform, active: false, ui: true);
        });

        Build.Make("Music").Add<AudioSource>();

        var rig = Build.Make("Camera Rig");
        var camera = Build.Make("Main Camera", rig.transform);
        settings.Kameralar = new[] { Menus.Lens(camera) };
        rig.Add<AnimScreen>(a => { a.Cam = camera.transform; a.Up = true; a.LeftRight = true; });

        Ads.Make();
    }

    // A showroom car: its front wheels turned, and its parts on the chassis that the suspension poses.
    static GameObject Car(string name, int number, out GameObject chassis, out GameObject modify)
    {
        var car = Build.Make(name);
        var left = Build.Make("Wheel FL", car.transform).Add<WheelCollider>();
        var right = Build.Make("Wheel FR", car.transform).Add<WheelCollider>();
        car.Add<SteerWheels>(s => s.Wheels = new[] { left, right });
        chassis = Build.Make("Chassis", car.transform);
        modify = Parts.Fit(chassis.transform, number);
        return car;
    }

    // A car's panel: the seven modification pages with a lock on each of items 2 to 6, the
    // LockedSystem that sells them (price 500 to 2500 by item) and the two suspension sliders.
    static GameObject Panel(string name, Transform parent, int number, GameObject chassis, GameObject modify, AudioSource success, AudioSource fail)
    {
        var panel = Build.Make(name, parent, ui: true);
        var pages = new GameObject[7];
        var locks = new GameObject[35];
        var keys = new string[35];
        var prices = new int[35];
        for (int p = 0; p < 7; p++)
        {
            pages[p] = Build.Make(Parts.Names[p] + " Page", panel.transform, active: false, ui: true);
            for (int c = 0; c < 5; c++)
            {
                string key = "Locked " + Parts.Names[p] + " " + (c + 2);
                locks[p * 5 + c] = Build.Make(key, pages[p].transform, ui: true);
                keys[p * 5 + c] = key + " Car " + number;
                prices[p * 5 + c] = 500 * (c + 1);
            }
        }
        panel.Add<Features>(f => f.ModificationPages = pages);
        panel.Add<LockedSystem>(l =>
        {
            l.Lockeds = locks;
            l.Database = keys;
            l.Prices = prices;
            l.Audios = new[] { success, fail };
            l.Modifications = modify;
        });
        panel.Add<SuspensionSelectedSystem>(s =>
        {
            s.Database = new[] { "UpDown Car " + number, "LeftRight Car " + number };
            s.Sliders = new[] { Build.Ui<Slider>("Height", panel.transform), Build.Ui<Slider>("Tilt", panel.transform) };
            s.Chassis = chassis;
        });
        return panel;
    }
}
