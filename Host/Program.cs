// The start: a console program that does Unity's part for the game's scripts, through the
// stand-in engine of stubs/. It builds the standing scene, places each script named on the
// command line with its fields filled as a prefab's inspector fills them, and sends the steps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Drives the game's scripts from command-line arguments. Run builds the standing objects and then
/// reads each argument as a step; Print writes the object tree when a step asks for it and at the
/// end.
/// </summary>
public static class Host
{
    /// <summary>
    /// Every made widget carries these components, so a script's field of any of these types finds
    /// one on its widget. Print also hides these components while their state is empty.
    /// </summary>
    static readonly Type[] parts = { typeof(UILabel), typeof(UISprite), typeof(UIButton), typeof(UILocalize), typeof(TweenScale), typeof(TweenColor), typeof(NGUICountingLabelScript) };
    /// <summary>
    /// Instance-field values waiting for the next placed script of their class. Run starts a new
    /// list, and Place removes each value once it is applied.
    /// </summary>
    static List<(Type script, FieldInfo field, object value)> inspector;

    public static void Main(string[] args) { Run(args); }

    /// <summary>Runs: [Class.member=value ...] Script[:ObjectName] [+Component ...] [step ...] [Script2 ...]</summary>
    public static void Run(params string[] args)
    {
        Engine.Reset();
        inspector = new List<(Type, FieldInfo, object)>();
        int i = 0;
        // Leading assignments run before any object is built, so static values such as
        // AlertDialogManager.descriptionText are already set when a script's Awake reads them.
        for (; i < args.Length && args[i].Contains('='); i++) Set(args[i]);
        Stand("UI", "UI", typeof(AdManager), typeof(GooglePlayServicesManager));
        Stand("GooglePlayServices", "GooglePlayServices", typeof(GooglePlayServicesManager));
        Stand("Header", "Header", typeof(HeaderMenuListener));
        // BackgroundMusicController sets its static instance in Awake, so this object has to exist
        // before any step calls ControllerScript.toggleSoundOnOff, which uses that instance.
        Stand("BackgroundMusic", "music", typeof(AudioSource), typeof(BackgroundMusicController));
        Stand("MyPlayer", "MyPlayer", typeof(Animation), typeof(playerCombat));
        // Camera.main finds this camera by its MainCamera tag. At z -10 with no rotation, objects
        // at z 0 lie 10 units in front of it, which PreviewScreenUtil.getObjectBounds needs for
        // screen positions.
        Stand("Main Camera", "MainCamera", typeof(Camera)).transform.position = new Vector3(0, 1, -10);
        GameObject last = null;
        // Example: AlertDialogManager.descriptionText=Hi AlertDialogManager:Dialog okButtonClicked
        // show sets the text, places the dialog, sends it okButtonClicked, then prints the tree.
        // The loop stops early once Application.quitRequested is set.
        for (; i < args.Length && !Application.quitRequested; i++)
        {
            string step = args[i];
            int frames;
            // Looked up for every step, but a step is treated as a script only when no earlier
            // case matched and the name is a MonoBehaviour type.
            Type script = Find(step.Split(':')[0]);
            // Checked in order: an assignment, a number of frames to run, show, a script to place,
            // and otherwise a message sent to the object placed last, such as okButtonClicked.
            if (step.Contains('=')) Set(step);
            else if (int.TryParse(step, out frames)) for (int f = 0; f < frames; f++) Engine.Frame();
            else if (step == "show") Print();
            else if (script != null && typeof(MonoBehaviour).IsAssignableFrom(script))
            {
                // Arguments starting with + right after the script name add those components to
                // the same object, ahead of the script itself.
                List<Type> extra = new List<Type>();
                while (i + 1 < args.Length && args[i + 1].StartsWith("+")) extra.Add(Find(args[++i].Substring(1)));
                // Text after the first colon names the object; without a colon the object takes
                // the class name.
                last = Place(script, step.Contains(':') ? step.Substring(step.IndexOf(':') + 1) : script.Name, extra);
                Engine.Frame();
            }
            else last.SendMessage(step);
        }
        // Saves preferences that steps changed without saving them, then prints the final tree.
        PlayerPrefs.Save();
        Print();
    }

    static Type Find(string name)
    {
        // Game classes are searched first, then engine types by full name, then with UnityEngine.
        // in front; null if none match.
        return typeof(BridgeScript).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name);
    }

    /// <summary>Sets a public static field or property: Class.member=value. A script's public instance
    /// field is kept for the next script of that class that is placed, as its inspector value.</summary>
    static void Set(string assignment)
    {
        // The class is everything before the last dot ahead of the =, so dots in the value do not
        // split it. Example: AlertDialogManager.descriptionText=v1.2 gives class
        // AlertDialogManager, member descriptionText and text v1.2.
        int eq = assignment.IndexOf('='), dot = assignment.LastIndexOf('.', eq);
        Type type = Find(assignment.Substring(0, dot));
        string member = assignment.Substring(dot + 1, eq - dot - 1), text = assignment.Substring(eq + 1);
        // Instance fields are searched as well, so a script's inspector field can be named.
        // Properties are searched as static only.
        FieldInfo field = type.GetField(member, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);
        PropertyInfo property = type.GetProperty(member, BindingFlags.Public | BindingFlags.Static);
        Type kind = field != null ? field.FieldType : property.PropertyType;
        object value;
        // An enum takes a member name such as QUICK_GAME. Vector3 and List<float> take
        // comma-separated numbers, and anything else goes through Convert.ChangeType with the
        // invariant culture, so 0.5 reads the same on every machine.
        if (kind.IsEnum) value = Enum.Parse(kind, text);
        else if (kind == typeof(Vector3))
        {
            float[] c = Numbers(text);
            value = new Vector3(c[0], c[1], c[2]);
        }
        else if (kind == typeof(List<float>)) value = Numbers(text).ToList();
        else value = Convert.ChangeType(text, kind, CultureInfo.InvariantCulture);
        // An instance field has no object yet, so its value is queued against its class. The next
        // Place of exactly that class applies it.
        if (field != null && !field.IsStatic) inspector.Add((type, field, value));
        else if (field != null) field.SetValue(null, value);
        else property.SetValue(null, value);
    }

    static float[] Numbers(string text)
    {
        return text.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
    }

    static GameObject Stand(string name, string tag, params Type[] components)
    {
        GameObject o = new GameObject(name) { tag = tag };
        // Components are added and filled while the object is inactive. In Unity, Awake on an
        // inactive object waits for activation, so this order lets Awake see filled fields.
        o.SetActive(false);
        foreach (Type t in components) Fill(o.AddComponent(t), o.transform);
        o.SetActive(true);
        return o;
    }

    /// <summary>The script's object sits under a root that also holds the widgets of its fields.</summary>
    static GameObject Place(Type script, string objectName, List<Type> extra)
    {
        // This root is what the dialogs' Destroy(transform.root.gameObject) removes, so closing a
        // dialog takes its widgets with it.
        GameObject root = new GameObject(script.Name);
        root.SetActive(false);
        GameObject o = new GameObject(objectName);
        o.transform.parent = root.transform;
        // Each placed object gets an AudioSource, so a script calling GetComponent<AudioSource>()
        // on itself finds one.
        o.AddComponent<AudioSource>();
        foreach (Type t in extra) Fill(o.AddComponent(t), root.transform);
        Component placed = o.AddComponent(script);
        Fill(placed, root.transform);
        // Inspector values are applied after Fill, so they replace made widgets. Each value is
        // used once, so a second placement of the same class gets only made values.
        foreach (var set in inspector.Where(s => s.script == script).ToList())
        {
            set.field.SetValue(placed, set.value);
            inspector.Remove(set);
        }
        // Activation comes last, when every field holds its final value.
        root.SetActive(true);
        return o;
    }

    static void Fill(Component component, Transform under)
    {
        // Only fields that are still null get filled, so declared initial values and value-type
        // fields are kept. Types that Make cannot build, such as string, stay null.
        foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (f.GetValue(component) == null && Make(f.FieldType, f.Name, under) is object value) f.SetValue(component, value);
    }

    static object Make(Type type, string name, Transform under)
    {
        if (type.IsArray)
        {
            // An array gets three elements named field[0] to field[2], each made as a single field
            // would be.
            Array array = Array.CreateInstance(type.GetElementType(), 3);
            for (int i = 0; i < 3; i++) array.SetValue(Make(type.GetElementType(), name + "[" + i + "]", under), i);
            return array;
        }
        // A Transform field gets a new object of its own, which is not placed under the root.
        if (type == typeof(Transform)) return new GameObject(name).transform;
        if (type == typeof(Material)) return new Material { name = name };
        if (type == typeof(AudioClip)) return new AudioClip { name = name };
        if (typeof(Texture).IsAssignableFrom(type)) return new Texture2D(64, 64) { name = name };
        // Any type that is neither a GameObject nor a Component gets nothing.
        if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) return null;
        // Example: a UILabel field named descriptionLabel gives a holder and a widget, both named
        // descriptionLabel, under the root. UILabel is one of parts, so the widget's own label is
        // returned.
        GameObject holder = new GameObject(name), widget = new GameObject(name);
        holder.transform.parent = under;
        widget.transform.parent = holder.transform;
        foreach (Type part in parts) widget.AddComponent(part);
        // Tweens start disabled, so Print shows one as playing only after a script calls Play on
        // it.
        foreach (UITweener tween in widget.GetComponents<UITweener>()) tween.enabled = false;
        if (type == typeof(GameObject)) return widget;
        // A type not in parts is added to the widget, and its own null fields are filled under the
        // holder.
        Component main = widget.GetComponent(type) ?? widget.AddComponent(type);
        Fill(main, holder.transform);
        return main;
    }

    /// <summary>Prints each live object under its parent, with its components' state.</summary>
    public static void Print()
    {
        // Walks a copy of the object list and starts only from objects without a parent; children
        // print indented beneath them.
        foreach (GameObject o in Engine.objects.ToArray())
            if (o.transform.parent == null) Print(o, "");
    }

    static void Print(GameObject o, string indent)
    {
        List<string> states = new List<string>();
        List<string> assets = new List<string>();
        foreach (Component c in o.GetComponents<Component>())
        {
            string state = c.ToString();
            // A component whose ToString gives null is shown by its type name. Transforms and
            // parts are the exception: they show only when they have state, such as a label with
            // text.
            if (state == null && !(c is Transform) && !parts.Contains(c.GetType())) state = c.GetType().Name;
            if (state != null) states.Add(state);
            // For the game's own scripts, each public Material field is listed on its own line
            // under the object.
            if (c.GetType().Assembly == typeof(BridgeScript).Assembly)
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    if (f.GetValue(c) is Material m) assets.Add(indent + "  " + f.Name + ": " + m);
        }
        // A tag other than Untagged follows a #, and an inactive object is marked as inactive.
        Console.WriteLine(indent + o.name + (o.tag != "Untagged" ? " #" + o.tag : "") + (o.activeSelf ? "" : " (inactive)")
            + (states.Count > 0 ? ": " + string.Join(", ", states) : ""));
        assets.ForEach(Console.WriteLine);
        for (int i = 0; i < o.transform.childCount; i++) Print(o.transform.GetChild(i).gameObject, indent + "  ");
    }
}
