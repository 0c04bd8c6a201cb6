// Stand-in for the game engine's services (UnityEngine): time, input, application, storage, web, physics, audio, animation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { Escape, LeftArrow, RightArrow }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.pressed == key; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class LayerMask
    {
        /// <summary>
        /// Layer names are fixed here: 0 gives "Default", 10 gives "wall" and any other layer an
        /// empty string, while Unity takes the names from the project's layer settings.
        /// </summary>
        public static string LayerToName(int layer) { return layer == 0 ? "Default" : layer == 10 ? "wall" : ""; }
    }

    public class AsyncOperation
    {
        internal string scene;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public static class Application
    {
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadAsync(name); }
        public static void Quit() { Engine.Quit(); }
        /// <summary>
        /// This only prints the address to the console, while Unity opens it in the system's
        /// browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    // Kept in a plain file beside the program, one "type<TAB>key<TAB>value" a line: read at the first use, written on each set.
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] part = line.Split('\t', 3);
                        if (part.Length < 3) continue;
                        values[part[1]] = part[0] == "int" ? int.Parse(part[2], CultureInfo.InvariantCulture)
                            : part[0] == "float" ? float.Parse(part[2], CultureInfo.InvariantCulture) : (object)part[2];
                    }
                return values;
            }
        }

        // The next use reads the file again, as a new launch does.
        internal static void Forget() { values = null; }

        static void Set(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> p in values)
                lines.Add((p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
            File.WriteAllLines(file, lines);
        }

        static T Get<T>(string key, T fallback) { object v; return Values.TryGetValue(key, out v) && v is T t ? t : fallback; }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static string GetString(string key) { return Get(key, ""); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>
        /// Only TextAsset loads here, read from a .xml file or else a .txt file in a Resources
        /// folder beside the program. Any other type gives null, while Unity loads assets of any
        /// kind from its built Resources folders.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(TextAsset)) return null;
            foreach (string ext in new[] { ".xml", ".txt" })
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (File.Exists(file)) return new TextAsset { name = path, text = File.ReadAllText(file) } as T;
            }
            return null;
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Sends a real POST through HttpClient, which takes the proxy from http_proxy (or HttpClient.DefaultProxy).
    public class WWW
    {
        public string text { get; private set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }

        /// <summary>
        /// The whole request runs, blocking, inside the constructor, so isDone is already true when
        /// it returns. Unity's WWW works in the background and is polled or yielded on until it is
        /// done.
        /// </summary>
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
                {
                    HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(postData) };
                    foreach (KeyValuePair<string, string> h in headers)
                        if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value)) request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    using (HttpResponseMessage response = client.Send(request))
                    {
                        text = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
                        if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            isDone = true;
        }
    }

    public class Collider : Component { }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class MeshCollider : Collider
    {
        public Bounds bounds;
    }

    public class Collision
    {
        public GameObject gameObject { get; private set; }
        public Collision(GameObject other) { gameObject = other; }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
                return g == null ? null : g.GetComponent<Camera>();
            }
        }
    }

    // Records what it was told.
    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetBool(string name, bool value) { bools[name] = value; }
    }

    public class Animation : Behaviour
    {
        public readonly List<string> played = new List<string>();
        public void Play(string name) { played.Add(name); }
    }

    // A silent clip: only its name and length.
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Pause or Stop, even with no clip. In Unity it turns false
        /// once a clip that does not loop has ended.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = "sprite" }; }
    }

    public class CanvasRenderer : Component
    {
        float alpha = 1;
        public void SetAlpha(float value) { alpha = value; }
        public float GetAlpha() { return alpha; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        public static AudioMixerSnapshot current;
        /// <summary>
        /// This switches at once and ignores the seconds, where Unity blends to the snapshot over
        /// that time.
        /// </summary>
        public void TransitionTo(float seconds) { current = this; }
    }
}
