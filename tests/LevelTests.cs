// The levels, reached from the Garage's level page as a player does.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Loads a level the way a player does: the optional callback goes to Play.Garage before the
    /// Garage opens, the named button on the Levels page is clicked, and 30 frames then pass so the
    /// car can spawn and settle before any assertion runs.
    /// </summary>
    static void Level(string name, System.Action saved = null)
    {
        Play.Garage(saved);
        Play.Click<LoadedLevel>("Levels", name);
        Play.Frames(30);
    }

    /// <summary>
    /// Finds the player's car by its "Player" tag and returns its CarPhysics, so any test that
    /// calls it needs a level already loaded.
    /// </summary>
    static CarPhysics Car() => GameObject.FindGameObjectWithTag("Player").GetComponent<CarPhysics>();

    /// <summary>
    /// Reads activeSelf, not activeInHierarchy, so an object switched on under an inactive parent
    /// still counts as on.
    /// </summary>
    static bool On(string path) => Play.Obj(path).activeSelf;

    [Fact]
    public void SpawnsThePickedCarAtTheMarkerWithItsSavedPartsAndSuspension()
    {
        // The saved values are written before the Garage opens, so the level reads them at spawn.
        // Selected index 1 is expected to spawn "Car 2", and the part, height and tilt keys all
        // name car 2.
        Play.Garage(() =>
        {
            PlayerPrefs.SetInt("Selected Cars", 1);
            foreach (var part in Parts.Names) PlayerPrefs.SetInt(Parts.Key(part, 2), 3);
            PlayerPrefs.SetFloat("UpDown Car 2", 0.1f);
            PlayerPrefs.SetFloat("LeftRight Car 2", 5);
        });
        Play.Click<LoadedLevel>("Levels", "Valley");
        // Only 6 frames pass here, so the car is checked at its spawn point (0, 2, 0). It reaches
        // the marker pose, (10, 0, 20) facing 90 degrees, only after the further 30 frames.
        Play.Frames(6);
        var car = Car().transform;
        Assert.Equal("Car 2(Clone)", car.name);
        Assert.Equal(Build.At(0, 2, 0), car.position);
        Play.Frames(30);
        Assert.Equal(Build.At(10, 0, 20), car.position);
        Assert.Equal(90, car.eulerAngles.y, 3);
        Assert.Null(GameObject.Find("Start"));
        // Body and glass must match the whole colour. Neon is checked on its green channel only,
        // to six decimal places.
        var green = new Color(0f, 0.1794233f, 0f, 1f);
        Assert.Equal(green, Play.Get<MeshRenderer>("Body").material.color);
        Assert.Equal(green, Play.Get<MeshRenderer>("Glass").material.color);
        Assert.Equal(0.1794233f, Play.Get<MeshRenderer>("Neon").material.color.g, 6);
        // Each saved part index of 3 should show the "3" variant of that part and hide the "0"
        // variant.
        foreach (var part in new[] { "Wheels", "Spoiler", "Hood", "Roof" })
            Assert.True(On(part + " 3") && !On(part + " 0"), part);
        // The saved UpDown value of 0.1 becomes the body's local height, and the LeftRight value
        // of 5 becomes its local x tilt in degrees.
        var body = Play.Obj("Vehicle").transform;
        Assert.Equal(Build.At(0, 0.1f, 0), body.localPosition);
        Assert.Equal(5, body.localEulerAngles.x, 3);
    }

    // A level clicked in the frame of a pick from the first car: the load takes frames, so the
    // picker has wrapped and saved the pick before the level spawns it.
    [Fact]
    public void LevelClickedWithACarPickSpawnsTheWrappedPick()
    {
        Play.Garage();
        Play.Click<CarSelectedSystem>("Car Picker", "SelectedLeft");
        Play.Click<LoadedLevel>("Levels", "City");
        Play.Frames(10);
        // The left pick from the first car wraps to "Car 3", and that is the car the level spawns.
        Assert.Equal("Car 3(Clone)", Car().name);
    }

    [Fact]
    public void VerticalDrivesTheRearWheelsUpToTopSpeedAndHorizontalSteersLessWhenFast()
    {
        Level("City");
        var car = Car();
        var body = car.GetComponent<Rigidbody>();
        Host.Axis("Vertical", 1);
        Host.Axis("Horizontal", 1);
        Play.Frames(60);
        // At full throttle only the rear colliders get motor torque, 600 each. The front pair get
        // none but take the full 15 degree steer.
        Assert.Equal(new[] { 0f, 0f, 600f, 600f }, new[] { car.WheelColliderFL, car.WheelColliderFR, car.WheelColliderRL, car.WheelColliderRR }.Select(w => w.motorTorque));
        Assert.Equal(15, car.WheelColliderFL.steerAngle);
        Assert.Equal(15, car.WheelColliderFR.steerAngle);
        // At a forward speed of 60 the motor torque drops to 0, which marks the top-speed cut-off,
        // and the steer angle falls below 14 degrees.
        body.velocity = car.transform.forward * 60;
        Play.Frames(30);
        Assert.Equal(0, car.WheelColliderRR.motorTorque);
        Assert.True(car.WheelColliderFL.steerAngle < 14);
        Host.Axis("Vertical", -1);
        // Reversing at 5 gets -600 torque and turns on the back lights. At 20 the reverse torque
        // is cut to 0, so the reverse limit lies between those speeds.
        body.velocity = -car.transform.forward * 5;
        Play.Frames(3);
        Assert.Equal(-600, car.WheelColliderRL.motorTorque);
        Assert.True(On("Back Lights"));
        body.velocity = -car.transform.forward * 20;
        Play.Frames(3);
        Assert.Equal(0, car.WheelColliderRL.motorTorque);
    }

    [Fact]
    public void SBrakesOnlyWhenRollingForwardAndSpaceIsTheHandBrake()
    {
        Level("Valley");
        var car = Car();
        var body = car.GetComponent<Rigidbody>();
        // Rolling forward without S pressed must not brake or light the brake lights.
        body.velocity = car.transform.forward * 5;
        Play.Frames(3);
        Assert.False(car.Brake || On("Brake Lights"));
        Host.Press(KeyCode.S);
        Play.Frames(3);
        Assert.True(car.Brake && On("Brake Lights"));
        // S while rolling forward sets 500 brake torque and a body drag of 0.55.
        Assert.Equal(500, car.WheelColliderFL.brakeTorque);
        Assert.Equal(0.55f, body.drag);
        // Once the car rolls backwards, S no longer brakes and the brake torque returns to 0.
        body.velocity = -car.transform.forward * 5;
        Play.Frames(3);
        Assert.False(car.Brake);
        Assert.Equal(0, car.WheelColliderRR.brakeTorque);
        Host.Release(KeyCode.S);
        // Space works as the hand brake whatever the direction, and it turns on both Brake and
        // Smoke.
        Host.Press(KeyCode.Space);
        Play.Frames(3);
        Assert.True(car.Brake && car.Smoke);
    }

    [Fact]
    public void TheGearFollowsSpeedAndSetsTheEnginePitchAndVolumes()
    {
        Level("Snowy");
        var car = Car();
        Host.Axis("Vertical", 1);
        // The speed is set as a reading divided by 2.6, the factor the dashboard uses (20 shows
        // "052" further down). A reading of 75 gives gear 2, pitch 1.5, engine volume 0.8 and
        // Speed volume 0.25.
        car.GetComponent<Rigidbody>().velocity = car.transform.forward * (75 / 2.6f);
        Play.Frames(3);
        Assert.Equal(2, car.CurrentGear);
        Assert.Equal(1.5f, car.Engine.pitch, 3);
        Assert.Equal(0.8f, car.Engine.volume, 3);
        Assert.Equal(0.25f, car.Speed.volume, 3);
        // Above the last ratio the car stays in its top gear.
        car.GetComponent<Rigidbody>().velocity = car.transform.forward * (200 / 2.6f);
        Play.Frames(3);
        Assert.Equal(5, car.CurrentGear);
        Assert.Equal(2.25f, car.Engine.pitch, 3);
        Host.Axis("Vertical", 0);
        // At rest with no throttle the car drops to gear 0, pitch 1, engine volume 0.3 and a
        // silent Speed source.
        car.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Play.Frames(3);
        Assert.Equal(0, car.CurrentGear);
        Assert.Equal(1f, car.Engine.pitch, 3);
        Assert.Equal(0.3f, car.Engine.volume, 3);
        Assert.Equal(0f, car.Speed.volume, 3);
    }

    [Fact]
    public void EachPhysicsModeSetsTheSteeringAndTheHandBrakeChangesItsGrip()
    {
        Level("Desert");
        var car = Car();
        var features = Play.Get<FeaturesInGame>("Features");
        // Modes 0 to 5 are applied in turn through the Features dropdown and the PhysicsCar
        // button. Modes 2, 3 and 4 give a middle steering angle of 10, and the rest give 8.
        for (int mode = 0; mode < 6; mode++)
        {
            features.PhysicsDrowdown.value = mode;
            Play.Click<FeaturesInGame>("Features", "PhysicsCar");
            Play.Frames(60);
            Assert.Equal(mode, car.Physics);
            Assert.Equal(mode >= 2 && mode <= 4 ? 10 : 8, car.MiddleSteeringAngle);
            // Front and rear sideways friction must match in every mode. Holding Space must change
            // the rear value, so the hand brake changes the grip.
            var grip = car.WheelColliderRR.sidewaysFriction;
            Assert.Equal(grip, car.WheelColliderFL.sidewaysFriction);
            Host.Press(KeyCode.Space);
            Play.Frames(60);
            Assert.NotEqual(grip, car.WheelColliderRR.sidewaysFriction);
            Host.Release(KeyCode.Space);
        }
    }

    [Fact]
    public void SlipAndHardBrakingSkidAndSmokeAndFullThrottleBackfires()
    {
        Level("Arena");
        var car = Car();
        // Two frames after spawn the normal exhaust emits, the skid sound is muted, and no skid
        // marks or smoke show.
        Play.Frames(2);
        Assert.True(car.NormalExhaustGas.All(e => e.emit));
        Assert.True(car.Skid.mute);
        Assert.False(car.Skidmarks.activeSelf || car.SkidSmoker[0].emit);
        // A sideways slip of 0.3 on the rear right wheel is enough to unmute the skid at volume
        // 0.8 and to start the marks and all the smoke emitters.
        car.WheelColliderRR.contact = new WheelHit { sidewaysSlip = 0.3f };
        Play.Frames(2);
        Assert.False(car.Skid.mute);
        Assert.Equal(0.8f, car.Skid.volume);
        Assert.True(car.Skidmarks.activeSelf && car.SkidSmoker.All(e => e.emit));
        car.WheelColliderRR.contact = null;
        // The hand brake at a speed of 10 with no wheel slip still skids and smokes, and it stops
        // the first normal exhaust emitter.
        Host.Press(KeyCode.Space);
        car.GetComponent<Rigidbody>().velocity = car.transform.forward * 10;
        Play.Frames(2);
        Assert.True(car.Skidmarks.activeSelf && car.SkidSmoker[1].emit && !car.Skid.mute);
        Assert.False(car.NormalExhaustGas[0].emit);
        Host.Release(KeyCode.Space);
        car.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // Full throttle from a standstill turns on the heavy exhaust at once. The fire appears
        // only after a further 300 frames and is gone again 30 frames later.
        Host.Axis("Vertical", 1);
        Play.Frames(2);
        Assert.True(car.HeavyExhaustGas[0].emit);
        Assert.False(car.ExhaustFire.activeSelf);
        Play.Frames(300);
        Assert.True(car.ExhaustFire.activeSelf);
        Play.Frames(30);
        Assert.False(car.ExhaustFire.activeSelf);
    }

    [Fact]
    public void AHardHitSparksAndWheelContactsRollLeanAndCamberTheCar()
    {
        Level("City");
        var car = Car();
        // The same collision is sent twice. A relative speed of 2 plays no crash sound and a speed
        // of 5 does, so the threshold lies between them. The spark is spawned at the contact point
        // (1, 1, 1).
        var hit = new Collision { transform = Play.Obj("Ground").transform, contacts = new[] { new ContactPoint { point = Build.At(1, 1, 1) } } };
        hit.relativeVelocity = Build.At(2, 0, 0);
        Host.Send(car.gameObject, "OnCollisionEnter", hit);
        Assert.False(car.Crash.isPlaying);
        hit.relativeVelocity = Build.At(5, 0, 0);
        Host.Send(car.gameObject, "OnCollisionEnter", hit);
        Assert.True(car.Crash.isPlaying);
        Assert.Equal(Build.At(1, 1, 1), Play.Obj("Sparklet(Clone)").transform.position);
        var fl = car.WheelColliderFL;
        var fr = car.WheelColliderFR;
        // FL is given a shorter drop (0.6) than FR (0.8) and a contact force. This should add
        // torque against the car's forward axis, roll the chassis to 359 degrees and camber the
        // front wheels to 359 and the rear left to 1.
        fl.contact = new WheelHit { point = fl.transform.position - fl.transform.up * 0.6f, force = 8000 };
        fr.contact = new WheelHit { point = fr.transform.position - fr.transform.up * 0.8f };
        var body = car.GetComponent<Rigidbody>();
        var torque = body.torque;
        Host.Axis("Vertical", 1);
        Play.Frames(2);
        Assert.True(Vector3.Dot(body.torque - torque, car.transform.forward) < 0);
        Assert.Equal(359, car.chassis.transform.localEulerAngles.x, 3);
        Assert.Equal(359, fl.transform.localEulerAngles.z, 3);
        Assert.Equal(359, fr.transform.localEulerAngles.z, 3);
        Assert.Equal(1, car.WheelColliderRL.transform.localEulerAngles.z, 3);
    }

    [Fact]
    public void TouchSchemesShowTheirOwnUi()
    {
        Level("City");
        var phone = Play.Get<AndroidPhone>("Features");
        var ui = new[] { phone.ButtonUI, phone.SteeringUI, phone.AutomaticUI, phone.AccelerometerUI };
        // No touch UI shows until AndroidControl is set.
        Assert.DoesNotContain(ui, g => g.activeSelf);
        phone.AndroidControl = true;
        // Each dropdown scheme 0 to 3 sets Kontrol and shows only the matching UI in button,
        // steering, automatic, accelerometer order. The last scheme, 3, is what ends up saved
        // under "Game Controls".
        for (int scheme = 0; scheme < 4; scheme++)
        {
            Play.Get<Settings>("Features").DropdownControls.value = scheme;
            Play.Frames(2);
            Assert.Equal(scheme, phone.Kontrol);
            Assert.Equal(new[] { 0, 1, 2, 3 }.Select(i => i == scheme), ui.Select(g => g.activeSelf));
        }
        Assert.Equal(3, PlayerPrefs.GetInt("Game Controls"));
    }

    [Fact]
    public void TouchButtonsRampTheInputsTheWheelSteersAutomaticGivesGasAndTiltSteers()
    {
        Level("Valley");
        var car = Car();
        var phone = Play.Get<AndroidPhone>("Features");
        phone.AndroidControl = true;
        // The touch buttons ramp instead of jumping: after 10 frames Vertical is at 0.5, and after
        // 30 it reaches 1 with Horizontal at -1.
        Play.Click<AndroidPhone>("Features", "GasTrue");
        Play.Click<AndroidPhone>("Features", "LeftTrue");
        Play.Frames(10);
        Assert.Equal(0.5f, phone.Vertical, 2);
        Play.Frames(20);
        Assert.Equal((1f, -1f), (car.Vertical, car.Horizontal));
        Play.Click<AndroidPhone>("Features", "GasFalse");
        Play.Click<AndroidPhone>("Features", "LeftFalse");
        // Releasing gas and left lets both inputs ramp back to 0 within 30 frames, and the hand
        // brake button brakes and smokes like Space does.
        Play.Click<AndroidPhone>("Features", "HandBrakeTrue");
        Play.Frames(30);
        Assert.Equal((0f, 0f), (car.Vertical, car.Horizontal));
        Assert.True(car.Brake && car.Smoke);
        Play.Click<AndroidPhone>("Features", "HandBrakeFalse");
        Play.Click<AndroidPhone>("Features", "BrakeTrue");
        car.GetComponent<Rigidbody>().velocity = car.transform.forward * 5;
        Play.Frames(3);
        Assert.True(car.Brake && On("Brake Lights"));
        Play.Click<AndroidPhone>("Features", "BrakeFalse");

        var settings = Play.Get<Settings>("Features");
        // In scheme 1 a drag on the wheel from (0, 100) to (100, 0) steers 0.45. Letting go
        // returns the steer to 0 within 30 frames.
        settings.DropdownControls.value = 1;
        var wheel = Play.Obj("Steering");
        Host.Pointer(wheel, "down", new Vector2(0, 100));
        Host.Pointer(wheel, "drag", new Vector2(100, 0));
        Play.Frames(3);
        Assert.Equal(0.45f, car.Horizontal, 3);
        Host.Pointer(wheel, "up", new Vector2(100, 0));
        Play.Frames(30);
        Assert.Equal(0, car.Horizontal);

        // Scheme 2 gives gas on its own (Vertical 1), and the Back button turns it to full reverse
        // (-1) within 60 frames.
        settings.DropdownControls.value = 2;
        Play.Frames(30);
        Assert.Equal(1, car.Vertical);
        Play.Click<AndroidPhone>("Features", "BackTrue");
        Play.Frames(60);
        Assert.Equal(-1, car.Vertical);

        settings.DropdownControls.value = 3;
        // In tilt scheme 3, an acceleration x of 0.3 gives a Horizontal of 0.6.
        Input.acceleration = Build.At(0.3f, 0, 0);
        Play.Frames(3);
        Assert.Equal(0.6f, car.Horizontal, 3);
    }

    [Fact]
    public void ViewsCycleByButtonAndKeyWrapAfterRandomAndBonnetShowsTheInterior()
    {
        Level("City");
        var cameras = Play.Get<Cameras>("Features");
        string[] views = { "Normal", "Overhead", "Bonnet", "Drift", "Action", "Random" };
        // The six views are stepped through, with even steps using the ChangeKamera button and odd
        // steps a K press held for one frame. Only the current view's camera is on, and only
        // Bonnet (index 2) shows the interior.
        for (int i = 0; i < 6; i++)
        {
            Play.Frames(1);
            Assert.Equal(views[i], cameras.Kamera.text);
            Assert.Equal(views.Select(v => v == views[i]), views.Select(v => On(v + " Camera")));
            Assert.Equal(i == 2, On("Inside"));
            Assert.Equal(i != 2, On("Outside"));
            if (i % 2 == 0) Play.Click<Cameras>("Features", "ChangeKamera");
            else
            {
                Host.Press(KeyCode.K);
                Play.Frames(1);
                Host.Release(KeyCode.K);
            }
        }
        // After the sixth change the label still reads "Random" for one frame while Cm is already
        // 0. The next frame shows "Normal".
        Play.Frames(1);
        Assert.Equal("Random", cameras.Kamera.text);
        Assert.Equal(0, cameras.Cm);
        Play.Frames(1);
        Assert.Equal("Normal", cameras.Kamera.text);
    }

    [Fact]
    public void OverheadActionAndRandomCamerasFollowTheCar()
    {
        Level("Snowy");
        var car = Car().transform;
        Play.Click<Cameras>("Features", "ChangeKamera");
        Play.Frames(2);
        // One click from Normal gives Overhead, which sits 40 units up over the car's x and z.
        var overhead = Play.Obj("Overhead Camera").transform.position;
        Assert.Equal(Build.At(car.position.x, 40, car.position.z), overhead);

        // Three more clicks go from Overhead through Bonnet and Drift to Action (index 4).
        for (int i = 0; i < 3; i++) Play.Click<Cameras>("Features", "ChangeKamera");
        Play.Frames(2);
        var action = Play.Obj("Action Camera").transform;
        var spot = action.position;
        car.position += car.forward * 50;
        Play.Frames(2);
        // After the car moves 50 units the Action camera jumps to "Action Spot 1". A zero cross
        // product shows that it faces the car.
        Assert.Equal(Play.Obj("Action Spot 1").transform.position, action.position);
        Assert.NotEqual(spot, action.position);
        Assert.Equal(0, Vector3.Cross(action.forward, (car.position - action.position).normalized).magnitude, 3);

        Play.Click<Cameras>("Features", "ChangeKamera");
        // Random is parented to the car at local (0, 0.67, 0). Over 1500 frames exactly one of the
        // four spots is on in each frame, and more than one spot is seen in all.
        var random = Play.Obj("Random Camera").transform;
        Assert.Same(car, random.parent);
        Assert.Equal(Build.At(0, 0.67f, 0), random.localPosition);
        var seen = new System.Collections.Generic.HashSet<string>();
        for (int i = 0; i < 1500; i++)
        {
            Play.Frames(1);
            var on = Enumerable.Range(0, 4).Where(s => On("Random Spot " + s)).ToList();
            Assert.Single(on);
            seen.Add("Random Spot " + on[0]);
        }
        Assert.True(seen.Count > 1);
    }

    [Fact]
    public void DashboardShowsGearSpeedAndTurnsTheNeedles()
    {
        Level("Desert");
        var car = Car();
        car.GetComponent<Rigidbody>().velocity = car.transform.forward * 20;
        Play.Frames(3);
        // A speed of 20 times 2.6 gives 52, padded to three digits as "052" in gear 1. The KMH
        // needle sits at -78 degrees, which reads back as 282.
        Assert.Equal("052", Play.Get<Text>("Speed").text);
        Assert.Equal("1", Play.Get<Text>("Gear").text);
        Assert.Equal(360 - 78, Play.Obj("KMH Needle").transform.eulerAngles.z, 2);
        // The RPM needle angle is -90 - pitch * 290 brought into 0 to 360. For example a pitch of
        // 1 gives -380 % 360 = -20, which becomes 340 after adding 360. C#'s % keeps the sign of
        // the left operand, so the +360 is needed.
        float rpm = (-90 - car.Engine.pitch * 290) % 360 + 360;
        Assert.Equal(rpm, Play.Obj("RPM Needle").transform.eulerAngles.z, 2);
    }

    [Fact]
    public void TurboDrainsTheGaugeForMoreSpeedAndTorqueAndTheGaugeRefillsWhenOff()
    {
        Level("Valley");
        var car = Car();
        var nitro = Play.Get<NitroBoost>("Features");
        Host.Axis("Vertical", 1);
        car.GetComponent<Rigidbody>().velocity = car.transform.forward * 60;
        // While on, turbo raises MaxSpeed from 150 to 180 and torque from 600 to 900, and it shows
        // the Boost effects. After 100 frames the gauge reads 0.7.
        Play.Click<NitroBoost>("Features", "Turbo");
        Play.Frames(100);
        Assert.Equal((180f, 900f), (car.MaxSpeed, car.EngineTorque));
        Assert.Equal(900, car.WheelColliderRL.motorTorque);
        Assert.Equal(0.7f, nitro.BoostSlider.fillAmount, 3);
        Assert.True(On("Boost") && nitro.BoostGraphics.GetComponent<Image>().enabled);
        // Turning turbo off restores 150 and 600, and the motor torque drops to 0 at this speed,
        // since 60 is past the normal limit. The gauge climbs to 0.8 over the next 100 frames.
        Play.Click<NitroBoost>("Features", "Turbo");
        Play.Frames(100);
        Assert.Equal((150f, 600f), (car.MaxSpeed, car.EngineTorque));
        Assert.Equal(0, car.WheelColliderRL.motorTorque);
        Assert.Equal(0.8f, nitro.BoostSlider.fillAmount, 3);
        Assert.False(On("Boost") || nitro.BoostGraphics.GetComponent<Image>().enabled);
    }

    [Fact]
    public void TheNitroStopsWhenTheGaugeIsEmpty()
    {
        Level("Arena");
        var nitro = Play.Get<NitroBoost>("Features");
        // A nearly empty gauge of 0.005 must end the boost on its own within 5 frames. The fill
        // drops a little and stays above zero.
        nitro.BoostSlider.fillAmount = 0.005f;
        Play.Click<NitroBoost>("Features", "Turbo");
        Play.Frames(5);
        Assert.Equal(150, Car().MaxSpeed);
        Assert.False(On("Boost"));
        Assert.InRange(nitro.BoostSlider.fillAmount, 0.0005f, 0.0035f);
    }

    [Fact]
    public void InGameButtonsSlowTimeBlinkIndicatorsLightAndPause()
    {
        Level("Desert");
        // The "bf" button toggles timeScale between 0.5 and 1.
        Play.Click<FeaturesInGame>("Features", "bf");
        Assert.Equal(0.5f, Time.timeScale);
        Play.Click<FeaturesInGame>("Features", "bf");
        Assert.Equal(1f, Time.timeScale);
        Play.Click<FeaturesInGame>("Features", "Isiklimi");
        Play.Frames(2);
        Assert.True(On("Head Lights"));
        Play.Click<FeaturesInGame>("Features", "LeftOpen");
        // Ninety frames are sampled. The left indicator must be seen both on and off, and the
        // right one never.
        var left = Enumerable.Range(0, 90).Select(_ => { Play.Frames(1); return (On("Indicator Left"), On("Indicator Right")); }).ToList();
        Assert.Contains((true, false), left);
        Assert.Contains((false, false), left);
        Assert.DoesNotContain(left, s => s.Item2);
        Assert.True(Play.Get<FeaturesInGame>("Features").Indicator.isPlaying);
        Play.Click<FeaturesInGame>("Features", "LeftOpen");
        Play.Click<FeaturesInGame>("Features", "OpenAll");
        // Hazards must light both sides together and never the left one alone.
        var hazards = Enumerable.Range(0, 90).Select(_ => { Play.Frames(1); return (On("Indicator Left"), On("Indicator Right")); }).ToList();
        Assert.Contains((true, true), hazards);
        Assert.DoesNotContain((true, false), hazards);
        Play.Click<FeaturesInGame>("Features", "OpenAll");
        Play.Frames(60);
        Assert.False(On("Indicator Left") || On("Indicator Right"));
        // Pause sets timeScale to 0.1, not 0, and Resume sets it back to 1.
        Play.Click<FeaturesInGame>("Features", "PausedTime");
        Assert.Equal(0.1f, Time.timeScale);
        Play.Click<FeaturesInGame>("Features", "ResumedTime");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ResetLiftsAndStraightensTheCarOnceASecond()
    {
        Level("Arena");
        var car = Car().transform;
        car.rotation = Quaternion.Euler(0, 90, 40);
        var at = car.position;
        // Reset moves the car by (2, 3, 2) and clears its rotation. A second press 0.5 s later is
        // ignored, and a press 1.1 s after the first moves it again, to (4, 6, 4).
        Play.Click<FeaturesInGame>("Features", "ResetCar");
        Assert.Equal(at + Build.At(2, 3, 2), car.position);
        Assert.Equal(Vector3.zero, car.eulerAngles);
        Play.Seconds(0.5f);
        Play.Click<FeaturesInGame>("Features", "ResetCar");
        Assert.Equal(at + Build.At(2, 3, 2), car.position);
        Play.Seconds(0.6f);
        Play.Click<FeaturesInGame>("Features", "ResetCar");
        Assert.Equal(at + Build.At(4, 6, 4), car.position);
    }

    [Fact]
    public void SlidingAddsToTheScoreAndTheSavedMoney()
    {
        Level("City", () => PlayerPrefs.SetInt("Money", 25));
        var score = Play.Get<Score>("Score");
        var rr = Car().WheelColliderRR;
        // A slip of 0.2 scores nothing, while a slip of -0.3 scores about 5 over 60 frames, so the
        // size of the slip counts and not its sign. The money saved is the starting 25 plus the
        // whole part of the score.
        rr.contact = new WheelHit { sidewaysSlip = 0.2f };
        Play.Frames(30);
        Assert.Equal(0, score.ScoreNumber);
        rr.contact = new WheelHit { sidewaysSlip = -0.3f };
        Play.Frames(60);
        Assert.InRange(score.ScoreNumber, 4.8f, 5.2f);
        Assert.Equal(25 + (int)score.ScoreNumber, PlayerPrefs.GetInt("Money"));
        Play.Frames(1);
        // The score label is formatted "$0000" and is checked one frame later.
        Assert.Equal(score.ScoreNumber.ToString("$0000"), Play.Get<Text>("Score").text);
    }

    [Fact]
    public void TrafficDrivesItsLoopStopsAtStopDownMiddleAndGoesOnAtGreen()
    {
        Level("City");
        var traffic = Play.Get<Artificial>("Traffic Car 0");
        var t = traffic.transform;
        var from = t.position;
        Play.Frames(60);
        // Traffic Car 0 starts moving along +z with torque, pitch 1.5, no brake lamps and spinning
        // wheels.
        Assert.True(traffic.Moving && traffic.MotorTorque > 0);
        Assert.True(t.position.z > from.z && t.position.x == from.x);
        Assert.Equal(1.5f, traffic.Engine.pitch);
        Assert.False(traffic.BrakeLambs.activeSelf);
        Assert.NotEqual(Quaternion.identity, traffic.WheelsTransforms[0].localRotation);
        // Each stop trigger must hold the car still with its wheels frozen, brake lamps on and
        // pitch 1, and the Green trigger must set it moving forward again.
        foreach (var stop in new[] { "Stop", "Down", "Middle" })
        {
            Host.Send(traffic.gameObject, "OnTriggerEnter", Play.Get<Collider>("Crossing/" + stop));
            Play.Frames(20);
            var at = t.position;
            var spin = traffic.WheelsTransforms[0].localRotation;
            Play.Frames(10);
            Assert.Equal(at, t.position);
            Assert.Equal(spin, traffic.WheelsTransforms[0].localRotation);
            Assert.True(traffic.BrakeLambs.activeSelf && traffic.Engine.pitch == 1f);
            Host.Send(traffic.gameObject, "OnTriggerEnter", Play.Get<Collider>("Crossing/Green"));
            Play.Frames(10);
            Assert.True(traffic.Moving && t.position.z > at.z);
        }
        var other = Play.Get<Artificial>("Traffic Car 1");
        // Putting Traffic Car 1 within 0.3 of Points[3] sets its LocationPoint back to 0.
        other.transform.position = other.Points[3].position + Build.At(0.3f, 0, 0);
        Play.Frames(1);
        Assert.Equal(0, other.LocationPoint);
        // Traffic option 1 hides the AI root and saves 1 under "Game Traffic".
        Play.Get<Settings>("Features").DropdownTraffic.value = 1;
        Play.Frames(1);
        Assert.False(On("Artificial Intelligence"));
        Assert.Equal(1, PlayerPrefs.GetInt("Game Traffic"));
    }

    [Fact]
    public void TrafficLightsCycleGreenYellowRed()
    {
        Level("City");
        var lights = Play.Get<Dummy>("Traffic Lights");
        // Asserts that exactly the lamps in lit are active across all three colours.
        void Shows(Transform[] lit)
        {
            foreach (var lamp in lights.Red.Concat(lights.Yellow).Concat(lights.Green))
                Assert.Equal(lit.Contains(lamp), lamp.gameObject.activeSelf);
        }
        // The cycle is green for 5 s, yellow for 1.5 s, red for 5 s, then green again. Green has
        // two lamps.
        Shows(lights.Green);
        Play.Seconds(5);
        Shows(lights.Yellow);
        Play.Seconds(1.5f);
        Shows(lights.Red);
        Play.Seconds(5);
        Shows(lights.Green);
        Assert.Equal(2, lights.Green.Length);
    }

    [Fact]
    public void WeatherSelectCyclesThreeWeathersThatFollowTheCar()
    {
        Level("Snowy");
        var weather = Play.Get<Weather>("Weather");
        // Weather starts on index 2, and each Select steps down, wrapping from 0 back to 2.
        foreach (int shown in new[] { 2, 1, 0, 2 })
        {
            Assert.Equal(new[] { 0, 1, 2 }.Select(i => i == shown), weather.Weathers.Select(w => w.activeSelf));
            Play.Click<Weather>("Weather", "Select");
        }
        var car = Car().transform;
        // The weather stays 15 units behind the car on x and matches its y and z.
        car.position += Build.At(30, 1, 7);
        Play.Frames(1);
        Assert.Equal(car.position - Build.At(15, 0, 0), weather.transform.position);
    }

    [Fact]
    public void WaterScrollsWheelsSitOnTheGroundAndHandsFollowTheSteering()
    {
        Level("Arena");
        Play.Frames(1);
        // The water texture scrolls by 0.03 per second of Time.time on x.
        Assert.Equal(Time.time * 0.03f, Play.Get<MeshRenderer>("Water").material.mainTextureOffset.x, 5);
        var car = Car();
        var wheel = Play.Obj("Wheel FL").transform;
        var collider = car.WheelColliderFL.transform;
        // The front left wheel mesh rests at height 0.5 under its collider's x and z, and it rises
        // to 5.1 once the car is lifted by 5.
        Assert.Equal(0.5f, wheel.position.y, 2);
        Assert.Equal(collider.position.x, wheel.position.x, 1);
        Assert.Equal(collider.position.z, wheel.position.z, 1);
        car.transform.position += Build.At(0, 5, 0);
        Play.Frames(2);
        Assert.Equal(5.1f, wheel.position.y, 2);
        var hands = Play.Get<CarInteraction>("Hands");
        // Steering left at -0.5 mirrors the hands (negative x scale) and plays "Steering Right" at
        // time 0.5. Centring restores the scale and plays "Steering Idle".
        Host.Axis("Horizontal", -0.5f);
        Play.Frames(2);
        Assert.True(hands.transform.localScale.x < 0);
        Assert.True(hands.InteractionAnimation.IsPlaying("Steering Right"));
        Assert.Equal(0.5f, hands.InteractionAnimation["Steering Right"].time);
        Host.Axis("Horizontal", 0);
        Play.Frames(2);
        Assert.True(hands.transform.localScale.x > 0);
        Assert.True(hands.InteractionAnimation.IsPlaying("Steering Idle"));
    }

    [Fact]
    public void FuelBreakWarnsSlowsTimeBehindTheAdShowsTheInterstitialAndCloseRestores()
    {
        Level("City");
        var ads = Play.Get<Showing>("Ads");
        // With Second set to 6, the warning shows a 4 countdown after 40 frames at normal speed.
        // After 20 more frames the break begins: time slows to 0.01, audio pauses, the ad panel
        // shows and the Canvas hides.
        ads.Second = 6;
        Play.Frames(40);
        Assert.True(ads.FuelingOver.enabled);
        Assert.Equal("Fuel is running out, please wait. 4", ads.FuelingOver.text);
        Assert.Equal(1f, Time.timeScale);
        Play.Frames(20);
        Assert.Equal(0.01f, Time.timeScale);
        Assert.True(AudioListener.pause && ads.Advertisement.activeSelf);
        Assert.False(On("Canvas"));
        Assert.Equal("Getting Fuel, please wait. %480", ads.Loadings.text);
        // Console output is captured only for these 200 frames to catch the interstitial log line.
        // The original writer is put back afterwards.
        var log = new System.IO.StringWriter();
        var console = System.Console.Out;
        System.Console.SetOut(log);
        Play.Frames(200);
        System.Console.SetOut(console);
        Assert.True(ads.Exit.activeSelf);
        Assert.Equal("Fuel was taken!", ads.Loadings.text);
        Assert.Contains("[ads] interstitial shown", log.ToString());
        // After the ad, Second is reset to somewhere between 20 and 39.
        Assert.InRange(ads.Second, 20, 39);
        // Close undoes every change the break made and refills the Fueling image to 1.
        Play.Click<Showing>("Ads", "Close");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause || ads.Advertisement.activeSelf || ads.Exit.activeSelf || ads.FuelingOver.enabled);
        Assert.True(On("Canvas"));
        Assert.Equal(1f, Play.Get<Image>("Fueling").fillAmount);

        // The connection drops mid-break: the break ends, and goes on when it is back.
        ads.Second = 3;
        Play.Frames(1);
        Application.internetReachability = NetworkReachability.NotReachable;
        Play.Frames(2);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause || ads.Advertisement.activeSelf);
        Assert.True(On("Canvas"));
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Play.Frames(2);
        Assert.Equal(0.01f, Time.timeScale);

        // Left mid-break by the level menu's Garage button: the Garage hides the ad panel.
        Play.Obj("Paused").SetActive(true);
        Play.Click<LoadedLevel>("Menu", "Garage");
        Play.Frames(10);
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.False(AudioListener.pause || ads.Advertisement.activeSelf);
    }

    [Fact]
    public void PauseAndTheMenusGarageButtonShowTheVideoAd()
    {
        Level("Valley");
        Play.Obj("Paused").SetActive(true);
        Play.Click<FeaturesInGame>("Features", "PausedTime");
        // Pausing sets Interstitial.showAd, and the flag is cleared after one frame.
        Assert.True(Interstitial.showAd);
        Play.Frames(1);
        Assert.False(Interstitial.showAd);
        // The Garage button sets the flag again and restores timeScale to 1 before the Garage
        // loads.
        Play.Click<LoadedLevel>("Menu", "Garage");
        Assert.True(Interstitial.showAd);
        Assert.Equal(1f, Time.timeScale);
        Play.Frames(5);
        Assert.False(Interstitial.showAd);
        Assert.Equal("Garage", Application.loadedLevelName);
    }
}
