// Stands in for the Unity engine: time, input, application, storage, resources and JSON.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine;

public static class Time
{
    public static float time { get; internal set; }
    public static float deltaTime { get; internal set; }
    public static int frameCount { get; internal set; }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public enum SystemLanguage { English, French, German, Italian, Spanish, Unknown }

public static class Application
{
    // The language of the machine's UI culture; the host may set it.
    public static SystemLanguage systemLanguage { get; set; } = Language(CultureInfo.CurrentUICulture);
    // Set by Quit; the host then ends its loop.
    public static bool quitRequested { get; internal set; }

    public static void Quit() => quitRequested = true;

    private static SystemLanguage Language(CultureInfo culture)
    {
        SystemLanguage language;
        string name = (culture.IsNeutralCulture ? culture : culture.Parent).EnglishName;
        return Enum.TryParse(name, out language) ? language : SystemLanguage.Unknown;
    }
}

public static class Screen
{
    /// <summary>
    /// Fixed at 1080 unless set; Unity reports the real screen width and does not let it be set.
    /// </summary>
    public static int width { get; set; } = 1080;
}

public enum KeyCode { None = 0, Escape = 27 }

/// <summary>
/// No Ended or Canceled phase here, unlike Unity: a lifted finger just drops out of the touches.
/// </summary>
public enum TouchPhase { Began, Moved, Stationary }

public struct Touch
{
    public Vector2 position;
    public TouchPhase phase;
}

// Set by the host; a press holds in the next frame only.
public static class Input
{
    private static Touch[] s_Touches = new Touch[0];
    private static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
    private static bool s_MouseButton, s_MouseButtonDown;

    public static Vector3 mousePosition { get; private set; }
    public static int touchCount => s_Touches.Length;
    public static Touch[] touches => s_Touches;
    public static bool GetMouseButton(int button) => button == 0 && s_MouseButton;
    public static bool GetMouseButtonDown(int button) => button == 0 && s_MouseButtonDown;
    public static bool GetKeyDown(KeyCode key) => s_KeysDown.Contains(key);
    public static void PressKey(KeyCode key) => s_KeysDown.Add(key);

    // The fingers on the screen; a finger that wasn't down begins.
    public static void SetTouches(params Vector2[] positions)
    {
        Touch[] touches = new Touch[positions.Length];
        for (int i = 0; i < positions.Length; i++)
            touches[i] = new Touch { position = positions[i], phase = i < s_Touches.Length ? TouchPhase.Moved : TouchPhase.Began };
        s_Touches = touches;
    }

    public static void SetMouse(bool held, Vector3 position)
    {
        s_MouseButtonDown = held && !s_MouseButton;
        s_MouseButton = held;
        mousePosition = position;
    }

    internal static void EndFrame()
    {
        s_KeysDown.Clear();
        s_MouseButtonDown = false;
        for (int i = 0; i < s_Touches.Length; i++)
            s_Touches[i].phase = TouchPhase.Stationary;
    }

    internal static void Reset()
    {
        s_Touches = new Touch[0];
        s_MouseButton = false;
        EndFrame();
    }
}

// Kept in memory for the run.
public static class PlayerPrefs
{
    internal static readonly Dictionary<string, string> s_Strings = new Dictionary<string, string>();
    public static bool HasKey(string key) => s_Strings.ContainsKey(key);
    public static string GetString(string key) => s_Strings.GetValueOrDefault(key, "");
    public static void SetString(string key, string value) => s_Strings[key] = value;
}

public class TextAsset : Object
{
    public TextAsset(string text) { this.text = text; }
    public string text { get; private set; }
}

public static class Resources
{
    // Reads Resources/path.* beside the build output; null when absent.
    public static T Load<T>(string path) where T : Object
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
        string folder = Path.GetDirectoryName(file);
        string[] found = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(file) + ".*") : new string[0];
        // Any type other than TextAsset gives null here, where Unity loads other asset types too.
        return found.Length == 0 ? null : new TextAsset(File.ReadAllText(found[0])) as T;
    }
}

public static class JsonUtility
{
    /// <summary>
    /// IncludeFields reads public fields only, so a private [SerializeField] field stays unset
    /// here, unlike Unity's JsonUtility, which fills it.
    /// </summary>
    private static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true };
    public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, s_Options);
}

public sealed class SerializeField : Attribute { }

public sealed class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header) { }
}

public sealed class RequireComponent : Attribute
{
    internal readonly Type m_Type;
    public RequireComponent(Type type) { m_Type = type; }
}
