// Stand-in for Unity's static services (not the engine): Time, Application, Resources,
// PlayerPrefs (kept in the file that the setting PLAYERPREFS names), Input and GUILayout fed by
// the host, Debug on the console, coroutine yields, and WWW making real HTTP requests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
        /// <summary>
        /// No smoothing is done in this stub: it is the same value as deltaTime, while Unity
        /// averages deltaTime over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float unscaledDeltaTime { get { return Engine.FrameTime; } }
        public static float timeSinceLevelLoad { get { return (float)(Engine.time - Engine.levelStart); } }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>The level is built at the end of the frame; every object not kept goes.</summary>
        public static void LoadLevel(string name) { Engine.nextLevel = name; }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.Quitting = true;
        }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.Resources.TryGetValue(path, out GameObject g) ? g : null; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> store;

        internal static Dictionary<string, object> Store
        {
            get
            {
                if (store != null) return store;
                store = new Dictionary<string, object>();
                string file = Environment.GetEnvironmentVariable("PLAYERPREFS");
                if (!string.IsNullOrEmpty(file) && File.Exists(file))
                    foreach (string[] f in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(f => f.Length == 3))
                        store[f[1]] = f[0] == "int" ? int.Parse(f[2], CultureInfo.InvariantCulture)
                            : f[0] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
                return store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Store.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return Store.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Store.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        /// <summary>
        /// Every Set call rewrites the whole file at once, while Unity writes PlayerPrefs to disk
        /// only on PlayerPrefs.Save or when the application quits. With PLAYERPREFS unset, values
        /// live in memory only.
        /// </summary>
        static void Set(string key, object value)
        {
            Store[key] = value;
            string file = Environment.GetEnvironmentVariable("PLAYERPREFS");
            if (string.IsNullOrEmpty(file)) return;
            File.WriteAllLines(file, store.Select(p => (p.Value is int ? "int" : p.Value is float ? "float" : "string")
                + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }

    public static class Input
    {
        /// <summary>True in the frame after the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
    }

    public static class GUILayout
    {
        /// <summary>True once when the host clicked the button of that label.</summary>
        public static bool Button(string text) { return Engine.clicks.Remove(text); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so AddComponent never adds the required component here, unlike
        /// Unity, which adds it when a component carrying this attribute is added.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class YieldInstruction { }

    /// <summary>Waits in scaled time: with timeScale 0 it never ends.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string name;
        internal System.Collections.IEnumerator routine;
        internal object wait;
        internal bool done;
        internal int frame;
        internal double until;
    }

    public sealed class WWWForm
    {
        internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    /// <summary>A real request through System.Net.Http (the standard http_proxy setting applies).
    /// A coroutine that yields it resumes once it is done.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
        readonly Task<HttpResponseMessage> request;
        byte[] bytes;
        string failure;
        bool finished;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            try { request = form == null ? client.GetAsync(url) : client.PostAsync(url, new FormUrlEncodedContent(form.fields)); }
            catch (Exception e) { failure = e.Message; finished = true; }
        }

        internal bool Finish()
        {
            if (finished) return true;
            try
            {
                HttpResponseMessage response = request.Result;
                bytes = response.Content.ReadAsByteArrayAsync().Result;
                if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e) { failure = e.GetBaseException().Message; }
            finished = true;
            return true;
        }

        public string error { get { Finish(); return failure; } }
        public string text { get { Finish(); return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }

        /// <summary>Width and height come from a PNG's header; anything else gives 8 x 8.</summary>
        public Texture2D texture
        {
            get
            {
                Finish();
                bool png = bytes != null && bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
                return png ? new Texture2D(BigEndian(16), BigEndian(20)) : new Texture2D(8, 8);
            }
        }

        int BigEndian(int at) { return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3]; }

        public static string EscapeURL(string s) { return s == null ? null : WebUtility.UrlEncode(s); }
        public static string UnEscapeURL(string s) { return s == null ? null : WebUtility.UrlDecode(s); }
    }
}

// Namespaces the scripts import without calling anything in them.
namespace UnityEngine.UI { internal static class Imported { } }
namespace UnityEngine.SocialPlatforms { internal static class Imported { } }
