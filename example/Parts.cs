// The seven part scripts of one car on its "Modify" object, with the parts that they show. The
// garage car and the level car of the same index read the same PlayerPrefs keys.
using UnityEngine;

public static class Parts
{
    public static readonly string[] Names = { "Color", "Wheel", "Spoiler", "Neon", "Hood", "Roof", "Glass" };

    /// <summary>The key of a part of car 1 to 3, such as "Wheel Car 2".</summary>
    public static string Key(string part, int car) => part + " Car " + car;

    public static GameObject Fit(Transform car, int number)
    {
        var modify = Build.Make("Modify", car);
        var body = Painted("Body", car);
        modify.Add<ColorSelectedSystem>(s => { s.Database = Key("Color", number); s.Body = new[] { body }; });
        modify.Add<WheelSelectedSystem>(s => { s.Database = Key("Wheel", number); s.Wheels = Items("Wheels", car); });
        modify.Add<SpoilerSelectedSystem>(s => { s.Database = Key("Spoiler", number); s.Spoilers = Items("Spoiler", car); });
        modify.Add<NeonSelectedSystem>(s => { s.Database = Key("Neon", number); s.Neons = new[] { Painted("Neon", car) }; });
        modify.Add<HoodSelectedSystem>(s => { s.Database = Key("Hood", number); s.Hoods = Items("Hood", car); });
        modify.Add<RoofSelectedSystem>(s => { s.Database = Key("Roof", number); s.Roofs = Items("Roof", car); });
        modify.Add<GlassSelectedSystem>(s => { s.Database = Key("Glass", number); s.Glass = new[] { Painted("Glass", car) }; });
        return modify;
    }

    static GameObject Painted(string name, Transform car)
    {
        var g = Build.Make(name, car);
        g.Add<MeshRenderer>();
        return g;
    }

    // Seven interchangeable parts, "Hood 0" to "Hood 6", one shown at a time.
    static GameObject[] Items(string name, Transform car)
    {
        var items = new GameObject[7];
        for (int i = 0; i < 7; i++) items[i] = Build.Make(name + " " + i, car);
        return items;
    }
}
