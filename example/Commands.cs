// The player's typed commands, one a line: the host's part of the input (frames, keys, axes, tilt,
// buttons, UI values, pointer and physics events, internet) and a look at objects, scene and prefs.
// Words with spaces go in double quotes: show "Main Menu".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns each typed line into words, dispatches on the first word, and drives the game only through
/// Host, Input and Application values. State carried between lines is the taps list alone.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Invariant culture makes "0.5" parse and print the same on any machine locale; the int
    /// parses, F and Value all use it.
    /// </summary>
    static readonly CultureInfo C = CultureInfo.InvariantCulture;
    // Keys tapped by press: down for the next frame, released after it.
    static readonly List<KeyCode> taps = new List<KeyCode>();

    /// <summary>Runs one line; false once the player quits or the game has quit.</summary>
    public static bool Run(string line)
    {
        // A quoted run becomes one word without its quotes, and any other run of non-space
        // characters is a word, so show "Main Menu" gives ["show", "Main Menu"].
        var w = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
        // A blank line does nothing and keeps the loop going.
        if (w.Count == 0) return true;
        try
        {
            // quit is checked before Do so it stops the loop without stepping a frame and never
            // reaches the unknown-command error.
            if (w[0] == "quit") return false;
            // Any exception from a command, whether a missing argument, a bad number or a
            // reflection failure, is printed by the catch below and the loop goes on.
            Do(w);
        }
        catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        // The loop can also end because the game itself quit during a step.
        return !Host.Quitted;
    }

    static void Do(List<string> w)
    {
        // A(i) gives the i-th word or throws with the command's name, so each case can read its
        // arguments inline.
        string A(int i) => i < w.Count ? w[i] : throw new ArgumentException($"{w[0]}: too few arguments");
        switch (w[0])
        {
            case "step": Step(w.Count > 1 ? int.Parse(w[1], C) : 1); break;
            // press differs from hold only in being added to taps, which Step releases after one
            // frame; hold stays down until release.
            case "press":
                var key = Key(A(1));
                Host.Press(key);
                taps.Add(key);
                break;
            case "hold": Host.Press(Key(A(1))); break;
            case "release": Host.Release(Key(A(1))); break;
            case "axis": Host.Axis(A(1), F(A(2))); break;
            case "tilt": Input.acceleration = new Vector3(F(A(1)), F(A(2)), F(A(3))); break;
            // The optional fourth word decides whether Call looks for a method with no parameters
            // or with one.
            case "call": Call(Obj(A(1)), A(2), w.Count > 3 ? w[3] : null); break;
            case "set": Set(Obj(A(1)), A(2), A(3)); break;
            case "net":
                // on reports a local-network connection; any word other than on or off throws in
                // One.
                Application.internetReachability = One(A(1), "on", "off") == "on"
                    ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
                break;
            case "pointer": Host.Pointer(Obj(A(1)), One(A(2), "down", "drag", "up"), new Vector2(F(A(3)), F(A(4)))); break;
            case "trigger":
                var message = One(A(2), "enter", "exit") == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
                Host.Send(Obj(A(1)), message, Obj(A(3)).GetComponent<Collider>() ?? throw new ArgumentException(A(3) + " has no Collider"));
                break;
            case "collide":
                var other = Obj(A(2)).transform;
                // The collision has a relative velocity only along z, taken from the third
                // argument, and one contact at the other object's position.
                Host.Send(Obj(A(1)), "OnCollisionEnter", new Collision
                {
                    transform = other,
                    relativeVelocity = new Vector3(0, 0, F(A(3))),
                    contacts = new[] { new ContactPoint { point = other.position } }
                });
                break;
            case "show": Show(Obj(A(1))); break;
            case "scene":
                Console.WriteLine($"{Application.loadedLevelName}: time scale {Value(Time.timeScale)}, sound {(AudioListener.pause ? "paused" : "on")}");
                break;
            case "prefs":
                // Ordinal ordering keeps the listing the same from run to run.
                foreach (var p in PlayerPrefs.All.OrderBy(p => p.Key, StringComparer.Ordinal)) Console.WriteLine($"{p.Key} = {p.Value}");
                break;
            default: throw new ArgumentException($"unknown command {w[0]} (step, press, hold, release, axis, tilt, call, set, net, pointer, trigger, collide, show, scene, prefs, quit)");
        }
    }

    /// <summary>
    /// The first frame runs alone so tapped keys are down for exactly one frame: press Space then
    /// step 5 runs one frame with Space down, releases it, then runs 4 more. When n is below 1 it
    /// throws before stepping, and taps are kept.
    /// </summary>
    static void Step(int n)
    {
        if (n < 1) throw new ArgumentException("step: N must be 1 or more");
        Host.Step(1);
        foreach (var k in taps) Host.Release(k);
        taps.Clear();
        Host.Step(n - 1);
    }

    /// <summary>
    /// Names match without regard to case and None is skipped; the nullable cast lets a miss come
    /// out as null and throw instead of yielding None.
    /// </summary>
    static KeyCode Key(string s) =>
        Enum.GetValues<KeyCode>().Where(k => k != KeyCode.None && k.ToString().Equals(s, StringComparison.OrdinalIgnoreCase))
            .Select(k => (KeyCode?)k).FirstOrDefault() ?? throw new ArgumentException($"unknown key {s} (keys: C, P, O, L, U, I, Y, K, S, Space)");

    static GameObject Obj(string path) => Host.Lookup(path) ?? throw new ArgumentException("no object " + path);

    /// <summary>
    /// Options match exactly and are case-sensitive, so On is rejected.
    /// </summary>
    static string One(string s, params string[] options) =>
        options.Contains(s) ? s : throw new ArgumentException($"expected {string.Join("|", options)}, not {s}");

    static float F(string s) => float.Parse(s, NumberStyles.Float, C);

    static bool B(string s) => One(s, "true", "false") == "true";

    // "Script.Method" or "Component.member": the component of that type on the object, and the name.
    static (Component c, string name) Member(GameObject g, string what)
    {
        // dot < 1 rejects both a missing dot and a leading one; the split is at the first dot, so
        // "Car.a.b" gives the name "a.b".
        int dot = what.IndexOf('.');
        if (dot < 1) throw new ArgumentException($"expected Type.member, not {what}");
        string type = what.Substring(0, dot);
        // The type is matched by its simple name, and only the first such component on the object
        // is used.
        var c = g.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == type) ?? throw new ArgumentException($"{g.name} has no {type}");
        return (c, what.Substring(dot + 1));
    }

    static void Call(GameObject g, string what, string arg)
    {
        // SetActive belongs to GameObject, not to any component, so it is handled before Member.
        if (what == "SetActive")
        {
            g.SetActive(B(arg ?? throw new ArgumentException("SetActive: true or false?")));
            return;
        }
        var (c, name) = Member(g, what);
        // Among overloads with the same parameter count, whichever reflection lists first is
        // taken.
        var m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == (arg == null ? 0 : 1))
            ?? throw new ArgumentException($"{c.GetType().Name} has no public method {name} with {(arg == null ? "no" : "one")} argument");
        if (!(c is MonoBehaviour script)) throw new ArgumentException(c.GetType().Name + " is not a script");
        // The one argument is converted to the chosen method's parameter type before Host.Button
        // runs it.
        Host.Button(script, name, arg == null ? new object[0] : new[] { Parse(arg, m.GetParameters()[0].ParameterType, c) });
    }

    static void Set(GameObject g, string what, string value)
    {
        var (c, name) = Member(g, what);
        const BindingFlags pub = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        // A field is preferred over a property of the same name; static members are found too.
        var f = c.GetType().GetField(name, pub);
        var p = f == null ? c.GetType().GetProperty(name, pub) : null;
        var type = f?.FieldType ?? p?.PropertyType ?? throw new ArgumentException($"{c.GetType().Name} has no public member {name}");
        // A read-only property is refused before the value is parsed.
        if (p != null && !p.CanWrite) throw new ArgumentException($"{c.GetType().Name}.{name} is read-only");
        var v = Parse(value, type, c);
        if (f != null) f.SetValue(c, v);
        else p.SetValue(c, v);
    }

    static object Parse(string s, Type t, Component c)
    {
        if (t == typeof(int)) return int.Parse(s, C);
        if (t == typeof(float)) return F(s);
        if (t == typeof(bool)) return B(s);
        if (t == typeof(string)) return s;
        var v = s.Split(',');
        if (t == typeof(Vector3) && v.Length == 3) return new Vector3(F(v[0]), F(v[1]), F(v[2]));
        // WheelHit? is only built for a WheelCollider, whose transform places the contact; none
        // sets no contact.
        if (t == typeof(WheelHit?) && c is WheelCollider w)
        {
            if (s == "none") return null;
            if (v.Length != 2) throw new ArgumentException("expected slip,force or none");
            // The contact at half the suspension's travel below the wheel.
            var point = w.transform.position - w.transform.up * (w.radius + w.suspensionDistance / 2);
            return new WheelHit { sidewaysSlip = F(v[0]), force = F(v[1]), point = point };
        }
        throw new ArgumentException(t == typeof(Vector3) ? "expected x,y,z" : "can't set a " + t.Name);
    }

    static void Show(GameObject g)
    {
        // The three states: on in the hierarchy, on itself but under an inactive parent, or off
        // itself.
        Console.WriteLine($"{g.name}: {(g.activeInHierarchy ? "active" : g.activeSelf ? "inactive (parent off)" : "inactive")} at {g.transform.position}"
            + $" rotation {g.transform.eulerAngles} scale {g.transform.localScale}");
        foreach (var c in g.GetComponents<Component>())
        {
            // Transform is skipped because its position, rotation and scale are already on the
            // header line; common UI and renderer components get a short summary and all others
            // are listed by Fields.
            string line = c switch
            {
                Transform _ => null,
                Text t => $"Text \"{t.text}\" {On(t)}",
                Image i => $"Image fillAmount {Value(i.fillAmount)} {On(i)}",
                Slider s => $"Slider value {Value(s.value)}",
                Dropdown d => $"Dropdown value {d.value}",
                Renderer r => $"{r.GetType().Name} color {r.material.color} offset {r.material.mainTextureOffset}",
                _ => Fields(c)
            };
            if (line != null) Console.WriteLine("  " + line);
        }
    }

    // A script's public fields, such as "Loading: Sayfa=Sayfa, Yazi=Yazi", or an engine component's
    // public fields and properties, such as "AudioSource: ..., isPlaying=true".
    static string Fields(Component c)
    {
        // For a script, fields declared in the engine's assembly are dropped, so only the script's
        // own public fields show.
        var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
            .Where(f => f.DeclaringType != typeof(Behaviour) && (!(c is MonoBehaviour) || f.DeclaringType.Assembly != typeof(MonoBehaviour).Assembly))
            .Select(f => f.Name + "=" + Value(f.GetValue(c))).ToList();
        // Properties are listed only for engine components, leaving out indexers and those
        // declared above Component.
        if (!(c is MonoBehaviour))
            fields.AddRange(c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.DeclaringType.IsSubclassOf(typeof(Component)) && p.GetIndexParameters().Length == 0)
                .Select(p => p.Name + "=" + Value(p.GetValue(c))));
        return c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : "") + (fields.Count > 0 ? ": " + string.Join(", ", fields) : "");
    }

    static string On(Behaviour b) => b.enabled ? "enabled" : "disabled";

    /// <summary>
    /// Floats print with up to four decimals, so 0.123456 gives 0.1235 and 2 gives 2; a list of
    /// more than four items prints only its count, such as [35]. Engine objects use Unity's
    /// equality, so a destroyed object prints null.
    /// </summary>
    static string Value(object v) => v switch
    {
        null => "null",
        UnityEngine.Object o => o == null ? "null" : o.name,
        string s => "\"" + s + "\"",
        bool b => b ? "true" : "false",
        float f => f.ToString("0.####", C),
        IList l => l.Count > 4 ? $"[{l.Count}]" : "[" + string.Join(", ", l.Cast<object>().Select(Value)) + "]",
        // A plain engine value, such as a WheelFrictionCurve, by its public fields.
        _ when Convert.ToString(v, C) == v.GetType().ToString() =>
            "{" + string.Join(", ", v.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Value(f.GetValue(v)))) + "}",
        _ => Convert.ToString(v, C)
    };
}
