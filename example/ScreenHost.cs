// Does Unity's part for the scripts: loads a screen as a scene load would, plays frames, feeds a
// player's clicks and touches, and loads the Loading screen when a script asks for it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class ScreenHost
{
    public const float FrameTime = 0.02f;

    public static readonly Dictionary<string, Type> Screens = new Dictionary<string, Type>
    {
        ["LevelSelection"] = typeof(CanvasLevelSelection),
        ["Shop"] = typeof(InAppsButtonHandler),
        ["LevelComplete"] = typeof(LevelComplete),
        ["LevelFail"] = typeof(LevelFail),
        ["Loading"] = typeof(LoadingPage),
        ["Button"] = typeof(Button)
    };

    // GUITextures are laid out five to a row; the rows leave free the band where the popups'
    // entry animations put their buttons.
    private static readonly float[] Rows = { 0.86f, 0.72f, 0.58f, 0.14f, 0f };

    public static MonoBehaviour script;
    public static bool ended;
    private static string current;

    /// <summary>Starts afresh: no objects, the PlayerPrefs given as key=value, then the screen.</summary>
    public static void Open(string screen, params string[] prefs)
    {
        if (!Screens.ContainsKey(screen))
            throw new ArgumentException($"unknown screen '{screen}'; one of: {string.Join(", ", Screens.Keys)}");
        foreach (var o in PlayerLoop.objects.ToArray())
            Object.Destroy(o);
        PlayerPrefs.DeleteAll();
        Input.touches = new Touch[0];
        foreach (var pref in prefs.Select(p => p.Split('=', 2)))
        {
            if (int.TryParse(pref[1], out int number))
                PlayerPrefs.SetInt(pref[0], number);
            else
                PlayerPrefs.SetString(pref[0], pref[1]);
        }
        ended = false;
        Load(screen);
    }

    /// <summary>Creates one object per field of the screen's script, named after it, and sets the
    /// fields before Awake.</summary>
    private static void Load(string screen)
    {
        current = Application.loadedLevelName = screen;
        if (!GameHandler.Instance)
        {
            var services = new GameObject("Services");
            services.AddComponent<GameHandler>();
            services.AddComponent<AdsManager>();
            services.AddComponent<Purchaser>();
        }
        var screenObject = new GameObject(screen);
        if (screen == "Button")
            screenObject.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 128, 128);
        script = (MonoBehaviour)screenObject.AddComponent(Screens[screen]);
        int cell = 0;
        foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            var type = field.FieldType;
            if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null)
                continue;
            if (type == typeof(LockChecker[]))
                field.SetValue(script, LevelButtons(((CanvasLevelSelection)script).Maingroup.transform));
            if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
                continue;
            var o = new GameObject(field.Name);
            object value = type == typeof(GameObject) ? o : type == typeof(Transform) ? o.transform : o.AddComponent(type);
            if (value is GUITexture)
            {
                o.transform.position = new Vector3(cell % 5 * 0.2f, Rows[cell / 5], 0);
                cell++;
            }
            // A label sits on its own button object, which the shop hides.
            if (value is Text)
                o.transform.parent = new GameObject(field.Name + "Button").transform;
            // Hidden in the scene until the script shows them.
            if (field.Name is "PrevBTN" or "playerMoney")
                o.SetActive(false);
            field.SetValue(script, value);
        }
    }

    /// <summary>Level1 to Level30 in Maingroup, each with its lock.</summary>
    private static LockChecker[] LevelButtons(Transform group)
    {
        var checkers = new LockChecker[30];
        for (int i = 0; i < checkers.Length; i++)
        {
            var level = new GameObject("Level" + (i + 1));
            level.transform.parent = group;
            checkers[i] = level.AddComponent<LockChecker>();
            checkers[i].lockImage = new GameObject(level.name + "Lock");
            checkers[i].lockImage.transform.parent = level.transform;
        }
        return checkers;
    }

    public static void Play(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
            Frame();
    }

    /// <summary>One frame; then the Loading screen loads when asked for, and any other scene ends
    /// the run.</summary>
    public static void Frame()
    {
        if (ended)
            return;
        PlayerLoop.Frame(FrameTime);
        if (Application.loadedLevelName == current)
            return;
        if (Application.loadedLevelName == "Loading")
        {
            Console.WriteLine("Loads scene Loading");
            Load("Loading");
            return;
        }
        Console.WriteLine($"Would load scene {Application.loadedLevelName} (not part of this program)");
        ended = true;
    }

    /// <summary>click:NAME, touch:NAME, wait:SECONDS, or METHOD:ARG sent to the screen's script as
    /// a UI button's OnClick sends it.</summary>
    public static void Act(string action)
    {
        if (ended)
            return;
        var parts = action.Split(':', 2);
        var methods = script.GetType().GetMethods()
            .Where(m => m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { typeof(string) }))
            .Select(m => m.Name);
        if (parts[0] == "click")
            Click(parts[1]);
        else if (parts[0] == "touch")
            Tap(parts[1]);
        else if (parts[0] == "wait" && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            Play(seconds);
        else if (parts.Length == 2 && methods.Contains(parts[0]))
            script.gameObject.SendMessage(parts[0], parts[1]);
        else
            throw new ArgumentException($"unknown action '{action}'; one of: " + string.Join(", ",
                new[] { "click:NAME", "touch:NAME", "wait:SECONDS" }.Concat(methods.Select(m => m + ":ARG"))));
    }

    /// <summary>Mouse down, then up, at the centre of the element's screen rect.</summary>
    public static void Click(string name)
    {
        Input.mousePosition = Centre(name);
        Input.mouseButtonDown = true;
        Frame();
        Input.mouseButtonUp = true;
        Frame();
    }

    /// <summary>A touch that begins at the centre of the element's screen rect, then ends.</summary>
    public static void Tap(string name)
    {
        var centre = Centre(name);
        Input.touches = new[] { new Touch { position = new Vector2(centre.x, centre.y), phase = TouchPhase.Began } };
        Frame();
        Input.touches[0].phase = TouchPhase.Ended;
        Frame();
        Input.touches = new Touch[0];
    }

    public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(o => o.name == name);

    private static Vector3 Centre(string name)
    {
        var texture = Find(name)?.GetComponent<GUITexture>();
        if (texture == null)
            throw new ArgumentException($"unknown element '{name}'; one of: " + string.Join(", ",
                PlayerLoop.objects.Where(o => o.GetComponent<GUITexture>() != null).Select(o => o.name)));
        var rect = texture.GetScreenRect();
        return new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
    }

    /// <summary>PlayerPrefs, then every object: active or not, where it is, and its screen rect and
    /// text where it has them.</summary>
    public static void Print()
    {
        Console.WriteLine("PlayerPrefs:");
        foreach (var pref in PlayerPrefs.values)
            Console.WriteLine($"  {pref.Key} = {pref.Value}");
        Console.WriteLine("Objects:");
        foreach (var o in PlayerLoop.objects)
        {
            var p = o.transform.position;
            var line = $"  {o.name}: {(o.activeInHierarchy ? "active" : "inactive")}, position ({p.x:0.###}, {p.y:0.###})";
            var texture = o.GetComponent<GUITexture>();
            if (texture != null)
            {
                var r = texture.GetScreenRect();
                line += $", rect ({r.x:0.#}, {r.y:0.#}, {r.width:0.#}, {r.height:0.#})";
            }
            var text = o.GetComponent<GUIText>()?.text ?? o.GetComponent<Text>()?.text;
            if (text != null)
                line += $", text \"{text}\"";
            Console.WriteLine(line);
        }
    }
}
