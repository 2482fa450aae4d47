// The five level scenes, from one layout, and the car prefabs. Every level has the spawned car, the
// "Features" object with the in-game scripts, the camera rigs, the dashboard and the pause menu;
// City adds the traffic, its triggers and the traffic lights.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class LevelScene
{
    static Transform[] cars;
    static GameObject sparklet;

    /// <summary>The three player cars that SpawnPlayer picks from, and the sparks of a crash.</summary>
    public static void Prefabs()
    {
        sparklet = Host.Prefab(Host.Build(() => Build.Make("Sparklet")));
        cars = new Transform[3];
        for (int n = 1; n <= 3; n++)
        {
            int number = n;
            cars[n - 1] = Host.Prefab(Host.Build(() => Car(number))).transform;
        }
    }

    // A player car: its physics with wheels, lights, sounds and effects, the visible wheels, the
    // driver's hands, the bonnet camera spot, the body with the parts saved for car number, and the
    // outside and inside models.
    static GameObject Car(int number)
    {
        var car = Build.Make("Car " + number, tag: "Player");
        var t = car.transform;
        car.Add<Rigidbody>();
        string[] sides = { "FL", "FR", "RL", "RR" };
        var colliders = new WheelCollider[4];
        for (int i = 0; i < 4; i++)
        {
            var collider = Build.Make("Collider " + sides[i], t);
            collider.transform.localPosition = Build.At(i % 2 == 0 ? -0.8f : 0.8f, 0.4f, i < 2 ? 1.3f : -1.3f);
            colliders[i] = collider.Add<WheelCollider>();
            Build.Make("Wheel " + sides[i], t).Add<WheelPhysics>(w => { w.WheelCollider = colliders[i]; w.Car = car; });
        }
        var chassis = Build.Make("Chassis", t);
        Parts.Fit(Build.Make("Vehicle", chassis.transform, "Vehicle").transform, number);
        Build.Make("Bonnet", t, "Bonnet").transform.localPosition = Build.At(0, 1.1f, 0.8f);
        Build.Make("Boost", t, "Boost");
        var physics = car.Add<CarPhysics>(p =>
        {
            p.WheelColliderFL = colliders[0];
            p.WheelColliderFR = colliders[1];
            p.WheelColliderRL = colliders[2];
            p.WheelColliderRR = colliders[3];
            p.GearRatio = new[] { 30, 60, 90, 120, 150, 190 };
            p.COM = Build.Make("COM", t).transform;
            p.COM.localPosition = Build.At(0, 0.3f, 0.1f);
            p.chassis = chassis;
            p.SteeringWheel = Build.Make("Steering Wheel", t);
            p.HeadLights = Build.Make("Head Lights", t);
            p.BrakeLights = Build.Make("Brake Lights", t);
            p.BackLights = Build.Make("Back Lights", t);
            p.Engine = Sound("Engine", t);
            p.Speed = Sound("Speed", t);
            p.Crash = Sound("Crash", t);
            p.Skid = Sound("Skid", t);
            p.Skidmarks = Build.Make("Skidmarks", t, active: false);
            p.Sparklet = sparklet;
            p.ExhaustFire = Build.Make("Exhaust Fire", t, active: false);
            p.SkidSmoker = Emitters("Skid Smoke", t);
            p.NormalExhaustGas = Emitters("Exhaust Gas", t);
            p.HeavyExhaustGas = Emitters("Heavy Exhaust Gas", t);
        });
        var hands = Build.Make("Hands", t);
        var clips = hands.Add<Animation>(a => a.clips = new[] { "Steering Right", "Steering Left", "Steering Idle" });
        hands.Add<CarInteraction>(c => { c.Player = physics; c.InteractionAnimation = clips; });
        car.Add<Inside>(s => s.Camlar = new[] { Build.Make("Outside", t), Build.Make("Inside", t) });
        return car;
    }

    static AudioSource Sound(string name, Transform parent) => Build.Make(name, parent).Add<AudioSource>();

    // One emitter at each side of the car's back.
    static ParticleEmitter[] Emitters(string name, Transform car) =>
        new[] { Build.Make(name + " L", car).Add<ParticleEmitter>(), Build.Make(name + " R", car).Add<ParticleEmitter>() };

    public static void Layout(string level)
    {
        var ground = Build.Make("Ground");
        ground.Add<Collider>();
        ground.transform.localPosition = Build.At(0, -0.5f, 0);
        ground.transform.localScale = Build.At(2000, 1, 2000);
        var spawn = Build.Make("Spawn Point");
        spawn.transform.localPosition = Build.At(0, 2, 0);
        Build.Make("Spawner").Add<SpawnPlayer>(s => { s.Player = cars; s.SpawnPosition = spawn.transform; });
        var start = Build.Make("Start");
        start.transform.localPosition = Build.At(10, 0, 20);
        start.transform.localRotation = Quaternion.Euler(0, 90, 0);
        start.Add<PozisyonResetle>();

        var canvas = Build.Make("Canvas", tag: "Canvas", ui: true).transform;
        var paused = Menus.Closing("Paused", canvas, "Paused").transform;
        Menus.LevelMenu("Menu", paused);
        var features = Build.Make("Features", tag: "Features");
        // AndroidPhone finds the on-screen wheel by tag at its start, so the touch UIs start shown
        // and it hides them.
        var steering = Build.Make("Steering UI", canvas, ui: true);
        Build.Make("Steering", steering.transform, "Steering", ui: true).Add<SteeringWheel>();
        features.Add<AndroidPhone>(a =>
        {
            a.ButtonUI = Build.Make("Buttons UI", canvas, ui: true);
            a.SteeringUI = steering;
            a.AutomaticUI = Build.Make("Automatic UI", canvas, ui: true);
            a.AccelerometerUI = Build.Make("Accelerometer UI", canvas, active: false, ui: true);
        });

        // The six views, all active at the start so that Bonnet, Action and Rastgele take their
        // places on the car; the Random view's four spots are its cameras.
        string[] names = { "Normal", "Overhead", "Bonnet", "Drift", "Action", "Random" };
        var views = new GameObject[6];
        var lenses = new List<Camera>();
        for (int i = 0; i < 6; i++)
        {
            views[i] = Build.Make(names[i] + " Camera");
            if (i < 5) lenses.Add(Menus.Lens(views[i]));
        }
        views[1].transform.localPosition = Build.At(0, 40, 0);
        views[1].Add<PlayerTakip>();
        views[2].Add<Bonnet>();
        var parents = Build.Make("Action Spots", views[4].transform);
        var actionSpots = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            actionSpots[i] = Build.Make("Action Spot " + i, parents.transform);
            actionSpots[i].transform.localPosition = Build.At(i % 2 == 0 ? 6 : -6, 2, 10 + 8 * i);
        }
        // The spots travel with the car, within 40 of it, so the camera waits at one until the car
        // has driven away. Action steps to the next spot before it wraps, so Bitis is the last one.
        views[4].Add<Action>(a => { a.Scenes = actionSpots; a.Parents = parents; a.Bitis = actionSpots.Length - 1; });
        var randomSpots = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            randomSpots[i] = Build.Make("Random Spot " + i, views[5].transform, active: i == 0);
            randomSpots[i].transform.localPosition = Build.At(i % 2 == 0 ? 3 : -3, 1, i < 2 ? 5 : -5);
            lenses.Add(Menus.Lens(randomSpots[i]));
        }
        views[5].Add<Rastgele>(r => r.Scenes = randomSpots);
        features.Add<Cameras>(c =>
        {
            c.Normal = views[0];
            c.Overhead = views[1];
            c.Bonnet = views[2];
            c.Drift = views[3];
            c.Action = views[4];
            c.Random = views[5];
            c.Kamera = Build.Label("View", canvas);
        });

        Menus.Settings(features, paused).Kameralar = lenses.ToArray();
        features.Add<NitroBoost>(n =>
        {
            n.BoostSlider = Build.Ui<Image>("Nitro Gauge", canvas);
            n.BoostGraphics = Build.Ui<Image>("Nitro", canvas).gameObject;
            n.MaxSpeed = 30;
            n.EngineTorque = 300;
        });
        features.Add<FeaturesInGame>(f =>
        {
            f.Indicator = Sound("Indicator", features.transform);
            f.Indicator.length = 0.5f;
            f.PhysicsDrowdown = Build.Ui<Dropdown>("Physics", paused);
            f.PhysicsDrowdown.value = 1;
        });
        Build.Make("Indicator Left", canvas, ui: true);
        Build.Make("Indicator Right", canvas, ui: true);

        var dashboard = Build.Make("Dashboard", canvas, ui: true).transform;
        dashboard.gameObject.Add<DashboardDisplay>(d =>
        {
            d.MphUIText = Build.Label("Speed", dashboard);
            d.GearUIText = Build.Label("Gear", dashboard);
            d.RPMNeedle = (RectTransform)Build.Make("RPM Needle", dashboard, ui: true).transform;
            d.KMHNeedle = (RectTransform)Build.Make("KMH Needle", dashboard, ui: true).transform;
        });
        var score = Build.Label("Score", canvas);
        score.gameObject.Add<Score>(s => s.ScoreWriting = score);
        Build.Ui<Image>("Fueling", canvas).gameObject.tag = "Fueling";

        var weather = Build.Make("Weather");
        weather.Add<Weather>(w => w.Weathers = new[] { Build.Make("Rain", weather.transform), Build.Make("Snow", weather.transform), Build.Make("Clear", weather.transform) });
        var water = Build.Make("Water");
        water.Add<MeshRenderer>();
        water.Add<Water>();
        Build.Make("Music").Add<AudioSource>();
        if (level == "City") Traffic();
    }

    // City's traffic: two cars on a loop of four points under "Artificial Intelligence", the
    // triggers that stop and release them, and two traffic lights.
    static void Traffic()
    {
        var ai = Build.Make("Artificial Intelligence").transform;
        var points = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            points[i] = Build.Make("Point " + i, ai).transform;
            points[i].localPosition = Build.At(i < 2 ? 100 : 200, 0, i == 0 || i == 3 ? 100 : 200);
        }
        for (int c = 0; c < 2; c++)
        {
            var car = Build.Make("Traffic Car " + c, ai);
            var t = car.transform;
            t.localPosition = points[2 * c].localPosition;
            car.Add<Rigidbody>();
            var wheels = new Transform[4];
            for (int i = 0; i < 4; i++) wheels[i] = Build.Make("Wheel " + i, t).transform;
            car.Add<Artificial>(a =>
            {
                a.WheelsTransforms = wheels;
                a.CenterOfMass = Build.Make("Center Of Mass", t).transform;
                a.BrakeLambs = Build.Make("Brake Lamps", t);
                a.NightLambs = Build.Make("Night Lamps", t);
                a.Engine = Sound("Engine", t);
                a.SteeringSpeed = 3;
                a.Moving = true;
                a.Points = points;
                a.LocationPoint = 2 * c + 1;
            });
        }
        var crossing = Build.Make("Crossing").transform;
        string[] triggers = { "Stop", "Down", "Middle", "Green" };
        for (int i = 0; i < 4; i++)
        {
            var trigger = Build.Make(triggers[i], crossing);
            trigger.transform.localPosition = Build.At(100, 0, 120 + 20 * i);
            trigger.Add<Collider>();
        }
        // Dummy reads child 0 of its object: one child per light, each with Red, Yellow and Green.
        var lights = Build.Make("Traffic Lights");
        var holder = Build.Make("Lights", lights.transform).transform;
        for (int i = 0; i < 2; i++)
        {
            var light = Build.Make("Light " + i, holder).transform;
            foreach (var colour in new[] { "Red", "Yellow", "Green" }) Build.Make(colour, light);
        }
        lights.Add<Dummy>(d => { d.Red = new Transform[2]; d.Yellow = new Transform[2]; d.Green = new Transform[2]; });
    }
}
