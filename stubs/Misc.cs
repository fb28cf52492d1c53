// A stand-in for the Unity engine, not the engine: time, input (fed by the host), camera, screen,
// cursor, application, log, JSON, prefs, textures, renderers, silent audio, gizmos, attributes and
// scene loading, with the members the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)(Engine.inFixed ? Engine.fixedTime : Engine.time); } }
        public static float deltaTime { get { return Engine.inFixed ? fixedDeltaTime : Engine.FrameTime; } }
        /// <summary>
        /// Fixed at 0.02 with no setter. In Unity this is only the default, and scripts can assign
        /// a different fixed step.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public enum KeyCode
    {
        Return = 13, A = 97, D = 100, R = 114, S = 115, W = 119,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        LeftShift = 304, Mouse0 = 323, JoystickButton0 = 330
    }

    /// <summary>The input device; the host feeds it through HostHooks.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> buttonsDown = new HashSet<string>();
        internal static string[] joysticks = new string[0];
        static string typed = "";
        static Vector3 lastMouse;
        static Input() { Reset(); }

        public static Vector3 mousePosition { get; internal set; }
        public static bool anyKeyDown { get { return down.Count > 0 || buttonsDown.Count > 0 || typed.Length > 0; } }
        public static string inputString { get { return typed; } }

        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return Keys(KeyCode.D, KeyCode.RightArrow, KeyCode.A, KeyCode.LeftArrow, axisName);
                case "Vertical": return Keys(KeyCode.W, KeyCode.UpArrow, KeyCode.S, KeyCode.DownArrow, axisName);
                case "Mouse X": return (mousePosition.x - lastMouse.x) * 0.1f;
                case "Mouse Y": return (mousePosition.y - lastMouse.y) * 0.1f;
            }
            float v;
            return axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        /// <summary>
        /// Unity's GetAxis smooths keyboard axes over time using sensitivity and gravity. In this
        /// stub it returns the summed key state at once, so GetAxis and GetAxisRaw always agree.
        /// </summary>
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }

        static float Keys(KeyCode pos, KeyCode pos2, KeyCode neg, KeyCode neg2, string axis)
        {
            float v;
            axes.TryGetValue(axis, out v);
            if (held.Contains(pos) || held.Contains(pos2)) v += 1f;
            if (held.Contains(neg) || held.Contains(neg2)) v -= 1f;
            return Math.Clamp(v, -1f, 1f);
        }

        public static bool GetButtonDown(string buttonName)
        {
            if (buttonsDown.Contains(buttonName)) return true;
            return buttonName == "Submit" && (down.Contains(KeyCode.Return) || down.Contains(KeyCode.JoystickButton0));
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static string[] GetJoystickNames() { return joysticks; }

        internal static void SetKey(KeyCode key, bool isDown)
        {
            if (isDown) { if (held.Add(key)) down.Add(key); }
            else held.Remove(key);
        }

        internal static void Type(string text) { typed += text; }

        internal static void EndFrame()
        {
            down.Clear(); buttonsDown.Clear(); typed = ""; lastMouse = mousePosition;
        }

        internal static void Reset()
        {
            held.Clear(); axes.Clear(); joysticks = new string[0]; EndFrame();
            mousePosition = lastMouse = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        }
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                foreach (Object o in Engine.FindAll(typeof(Camera)))
                    if (((Camera)o).enabled && ((Camera)o).gameObject.tag == "MainCamera") return (Camera)o;
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
                               c.y + (position.y / Screen.height * 2f - 1f) * orthographicSize, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(((position.x - c.x) / (orthographicSize * aspect) + 1f) / 2f * Screen.width,
                               ((position.y - c.y) / orthographicSize + 1f) / 2f * Screen.height, position.z - c.z);
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; set; }
        public static Resolution currentResolution { get { return new Resolution { width = Display.main.systemWidth, height = Display.main.systemHeight }; } }
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width; Screen.height = height; fullScreen = fullscreen;
        }
        static Screen() { Reset(); }
        internal static void Reset() { width = 1920; height = 1080; fullScreen = true; }
    }

    public class Display
    {
        public static Display main { get; } = new Display();
        /// <summary>
        /// The system size is fixed at 1920x1080 whatever the machine, unlike Unity, which reports
        /// the real display.
        /// </summary>
        public int systemWidth { get { return 1920; } }
        public int systemHeight { get { return 1080; } }
    }

    public enum CursorMode { Auto }
    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
        /// <summary>
        /// Ignores all its arguments, where Unity would change the cursor image.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    public static class Application
    {
        internal static string dataPath = Path.Combine(Directory.GetCurrentDirectory(), "save");
        /// <summary>
        /// A folder named save under the current directory, created on each read. Unity uses a
        /// per-platform user data folder instead.
        /// </summary>
        public static string persistentDataPath { get { Directory.CreateDirectory(dataPath); return dataPath; } }
        public static void Quit() { Engine.quit = true; }
        /// <summary>
        /// Only logs the URL, where Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("[engine] open URL: " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Write(Console.Out, "" + message); }
        public static void LogWarning(object message) { Write(Console.Out, "Warning: " + message); }
        public static void LogError(object message) { Write(Console.Error, "Error: " + message); }
        static void Write(TextWriter w, string line) { Engine.log.Add(line); w.WriteLine(line); }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals
        };
        /// <summary>
        /// System.Text.Json with IncludeFields also writes public properties, which Unity's
        /// JsonUtility skips. It never writes private fields marked SerializeField, which Unity
        /// includes. Output keys can therefore differ from Unity's.
        /// </summary>
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Discards the value, where Unity stores it for later Get calls and across sessions.
        /// </summary>
        public static void SetFloat(string key, float value) { }
    }

    public enum TextureFormat { RGBA32 = 4 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    /// <summary>Holds its size; nothing is drawn.</summary>
    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width; this.height = height;
        }
        /// <summary>
        /// Ignores the data, and Apply uploads nothing, where Unity copies the bytes into the
        /// texture.
        /// </summary>
        public void LoadRawTextureData(byte[] data) { }
        public void Apply() { }
    }

    public sealed class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    /// <summary>A clip with no samples: audio makes no sound here.</summary>
    public sealed class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (clip == null) throw new NullReferenceException("PlayClipAtPoint needs a clip");
        }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        /// <summary>
        /// Draws nothing, where Unity draws the box in the editor's scene view.
        /// </summary>
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public abstract class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : PropertyAttribute
    {
        public SpaceAttribute() { }
        public SpaceAttribute(float height) { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        internal int frameRequested;
        public bool allowSceneActivation { get; set; } = true;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        readonly string sceneName;
        internal Scene(string name) { sceneName = name; }
        public string name { get { return sceneName; } }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation { sceneName = sceneName, frameRequested = Engine.frame };
            Engine.asyncOps.Add(op);
            return op;
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform { }
}
