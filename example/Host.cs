// The start: does the engine's part. Builds a scene, applies the steps in order, then prints the state.
// dotnet run --project example -- SCENE [STEP ...]
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Number parsing and printing use this culture, so a decimal point is read and written the
    /// same whatever the machine's locale.
    /// </summary>
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    /// <summary>
    /// Print comes after every step, so it shows the state as left by the last frame that ran.
    /// </summary>
    public static void Main(string[] args)
    {
        Run(args);
        Print();
    }

    public static void Run(params string[] args)
    {
        // Reset clears the scene, prefs, ads, URLs, labels and input, so runs in one process start
        // alike; the game's own static fields are not cleared.
        Engine.Reset();
        // When a script calls LoadLevel during a frame, the engine ends that frame by calling
        // this, which builds the new scene.
        Engine.levelLoaded = Scenes.Build;
        Application.bundleIdentifier = "com.example.game";
        // args[0] is the scene name; with no arguments this throws IndexOutOfRangeException.
        Application.loadedLevelName = args[0];
        Scenes.Build(args[0]);
        Steps(args[1..]);
    }

    /// <summary>
    /// Each step word is followed by its operands, read by advancing i; a missing operand throws
    /// IndexOutOfRangeException. For example "wait 1 click 640 400" runs 60 frames, then one frame
    /// with the mouse down at (640, 400).
    /// </summary>
    public static void Steps(params string[] args)
    {
        for (int i = 0; i < args.Length;)
        {
            switch (args[i++])
            {
                case "set":
                    var (member, text) = Split(args[i++], '=');
                    var field = GameType(member).GetField(member.Split('.')[1]);
                    // A static field is set with no target, an instance field on the first script
                    // of that type in the scene; the text is converted to the field's type, so
                    // "set camer.savePoint1=True" stores the bool true.
                    field.SetValue(field.IsStatic ? null : Script(member), Convert.ChangeType(text, field.FieldType, Invariant));
                    break;
                case "pref":
                    var (key, value) = Split(args[i++], '=');
                    // Whole numbers are stored as ints and anything else as a string: "Score=12"
                    // gives the int 12, "Score=1.5" the string "1.5".
                    if (int.TryParse(value, out var number)) PlayerPrefs.SetInt(key, number);
                    else PlayerPrefs.SetString(key, value);
                    break;
                case "wait":
                    Engine.Run(Number(args[i++]));
                    break;
                case "click":
                    Input.mousePosition = new Vector3(Number(args[i++]), Number(args[i++]), 0);
                    // The button is down for this one frame only, as the touch below is, so a
                    // script sees a single press.
                    Input.mouseDown = true;
                    Engine.Frame();
                    Input.mouseDown = false;
                    break;
                case "touch":
                    Input.touches = new[] { new Touch { position = new Vector2(Number(args[i++]), Number(args[i++])), phase = TouchPhase.Began } };
                    Engine.Frame();
                    Input.touches = new Touch[0];
                    break;
                case "key":
                    var held = Enum.Parse<KeyCode>(args[i++]);
                    // The key is held for every frame of the given seconds and released
                    // afterwards.
                    Input.keys.Add(held);
                    Engine.Run(Number(args[i++]));
                    Input.keys.Remove(held);
                    break;
                case "enter":
                    // Find sees only active objects, so an inactive or unknown name gives null and
                    // a NullReferenceException below.
                    var (a, b) = (GameObject.Find(args[i++]), GameObject.Find(args[i++]));
                    // Each side receives the other's collider, which is added first if it has
                    // none.
                    a.SendMessage("OnTriggerEnter", Collider(b));
                    b.SendMessage("OnTriggerEnter", Collider(a));
                    break;
                case "hit":
                    var (c, d) = (GameObject.Find(args[i++]), GameObject.Find(args[i++]));
                    c.SendMessage("OnCollisionEnter", new Collision { gameObject = d });
                    d.SendMessage("OnCollisionEnter", new Collision { gameObject = c });
                    break;
                case "press":
                    GameObject.Find(args[i++]).SendMessage("OnMouseDown");
                    break;
                case "release":
                    GameObject.Find(args[i++]).SendMessage("OnMouseUp");
                    break;
                case "call":
                    // args[i] is read twice, here and again as i advances, both as Type.method;
                    // only a public method without parameters can be called.
                    var script = Script(args[i]);
                    script.GetType().GetMethod(args[i++].Split('.')[1]).Invoke(script, null);
                    break;
                default:
                    // i has already moved past the word, so args[i - 1] is the unknown one.
                    throw new ArgumentException("unknown step " + args[i - 1]);
            }
        }
    }

    static (string, string) Split(string text, char separator)
    {
        // Splits at the first separator only: "a=b=c" gives ("a", "b=c"); text without one makes
        // Substring throw ArgumentOutOfRangeException.
        int at = text.IndexOf(separator);
        return (text.Substring(0, at), text.Substring(at + 1));
    }

    static float Number(string text) => float.Parse(text, Invariant);
    /// <summary>
    /// The type name is the text before the first dot, looked up in the assembly that holds camer;
    /// an unknown name gives null.
    /// </summary>
    static Type GameType(string member) => typeof(camer).Assembly.GetType(member.Split('.')[0]);
    static Component Script(string member)
    {
        var type = GameType(member);
        // Matches the exact type, not subclasses, in scene order and including inactive objects;
        // throws InvalidOperationException when no object carries it.
        return Engine.scene.SelectMany(g => g.components).First(c => c.GetType() == type);
    }
    static Collider Collider(GameObject g) => g.GetComponent<Collider>() ?? g.AddComponent<Collider>();

    /// <summary>
    /// At most three decimals, trailing zeros dropped: 0.5 prints "0.5", 1/3 prints "0.333", 2
    /// prints "2".
    /// </summary>
    static string Format(float value) => value.ToString("0.###", Invariant);
    static string Numbers(params float[] values) => "(" + string.Join(", ", values.Select(Format)) + ")";

    static void Print()
    {
        Console.WriteLine("level: " + Application.loadedLevelName);
        foreach (var g in Engine.scene)
        {
            Transform t = g.transform;
            var line = $"object {g.name} active={g.activeInHierarchy} pos={Numbers(t.position.x, t.position.y, t.position.z)}"
                + $" scale={Numbers(t.localScale.x, t.localScale.y, t.localScale.z)} rot={Numbers(t.rotation.x, t.rotation.y, t.rotation.z, t.rotation.w)}";
            // Only objects with a GUITexture get a screen rect and alpha, computed from the
            // current Screen size.
            if (g.guiTexture != null)
            {
                Rect r = g.guiTexture.GetScreenRect();
                line += $" rect={Numbers(r.x, r.y, r.width, r.height)} alpha={Format(g.guiTexture.color.a)}";
                if (g.guiTexture.texture != null) line += $" texture={g.guiTexture.texture.width}x{g.guiTexture.texture.height}";
            }
            if (g.audio != null && g.audio.isPlaying) line += " playing=" + g.audio.clip.name;
            Console.WriteLine(line);
        }
        // Lists each public static field of each type in the assembly that holds camer, skipping
        // const fields, which IsLiteral marks.
        foreach (var type in typeof(camer).Assembly.GetTypes())
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral))
                Console.WriteLine($"static {type.Name}.{field.Name} = {Convert.ToString(field.GetValue(null), Invariant)}");
        foreach (var pref in PlayerPrefs.saved) Console.WriteLine($"pref {pref.Key} = {pref.Value}");
        foreach (var url in Application.openedURLs) Console.WriteLine("url: " + url);
        foreach (var ad in AdNetwork.interstitials) Console.WriteLine("ad: " + ad);
        // GUI.labels is cleared before every frame's OnGUI, so these are the labels of the last
        // frame only.
        foreach (var (text, r) in GUI.labels) Console.WriteLine($"label: {text} at {Numbers(r.x, r.y)}");
    }
}
