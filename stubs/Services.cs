// Stand-in for the game engine: time, input, saved prefs, scenes, the application, logging, and the
// plain holders for animation, sound, sprites, UI images and the camera (nothing is drawn or heard).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static List<Vector2> taps = new List<Vector2>();
        internal static List<Vector2> tapsNow = new List<Vector2>();

        /// <summary>Presses a key; GetKeyDown sees it in the next frame.</summary>
        public static void Press(KeyCode key) { pressed.Add(key); }

        /// <summary>Taps the screen at a point; GUI.Button sees it in the next frame.</summary>
        public static void Tap(float x, float y) { taps.Add(new Vector2(x, y)); }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        internal static void BeginFrame()
        {
            down = pressed; pressed = new HashSet<KeyCode>();
            tapsNow = taps; taps = new List<Vector2>();
        }

        internal static void EndFrame() { down.Clear(); tapsNow.Clear(); }

        internal static void Clear() { pressed.Clear(); down.Clear(); taps.Clear(); tapsNow.Clear(); }
    }

    public static class GUI
    {
        public static bool Button(Rect position, Texture2D image)
        {
            foreach (Vector2 p in Input.tapsNow) if (position.Contains(p)) return true;
            return false;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Output(message.ToString()); }
        public static void LogError(object message) { Engine.Errors++; Engine.Output("error: " + message); }
        /// <summary>
        /// Draws nothing in this stub, whereas Unity shows the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    /// <summary>Saved prefs, kept in a plain file of key=value lines so they outlive a restart.</summary>
    public static class PlayerPrefs
    {
        public static string file = Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, int>();
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] kv = line.Split('=');
                    if (kv.Length == 2 && int.TryParse(kv[1], out int v)) values[kv[0]] = v;
                }
            return values;
        }

        static void Write()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> kv in values) lines.Add(kv.Key + "=" + kv.Value);
            File.WriteAllLines(file, lines);
        }

        public static void SetInt(string key, int value) { Values()[key] = value; Write(); }
        public static int GetInt(string key) { return Values().TryGetValue(key, out int v) ? v : 0; }
        public static bool HasKey(string key) { return Values().ContainsKey(key); }
        public static void DeleteAll() { Values().Clear(); Write(); }
    }

    public static class Application
    {
        public static bool quit;
        public static List<string> opened = new List<string>();

        /// <summary>
        /// Only records and logs the address, whereas Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            opened.Add(url);
            Engine.Output("open " + url);
        }

        /// <summary>
        /// Only sets the flag and logs, whereas Unity closes the running player.
        /// </summary>
        public static void Quit()
        {
            quit = true;
            Engine.Output("quit");
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        public string state;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        /// <summary>
        /// The trigger stays set until it is overwritten, whereas Unity clears it once a transition
        /// consumes it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public void Play(string stateName) { state = stateName; }
        public object Get(string name) { return parameters.TryGetValue(name, out object v) ? v : null; }
        internal override void Copied() { parameters = new Dictionary<string, object>(parameters); }
    }

    public class AudioSource : Behaviour
    {
        public int plays;
        public void Play() { plays++; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        public float aspect = 1f;
        /// <summary>
        /// Takes any Camera found and ignores tags, whereas Unity's Camera.main returns the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the running scene goes and the one registered under this name is built.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
    }
}
