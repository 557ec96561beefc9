// Stand-in for Unity (UnityEngine): not Unity. Time, input, saved settings, the application, the log,
// random numbers, waits and WWW, as the scripts use them.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;

        public static float time
        {
            get { return (float)Engine.now; }
        }
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // The host sets the mouse, the touches and the keys released for the next frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        static bool held, down, up;

        internal static void BeginFrame()
        {
            down = mouseHeld && !held;
            up = !mouseHeld && held;
            held = mouseHeld;
        }

        internal static void Reset()
        {
            EndFrame();
            mousePosition = Vector3.zero;
            mouseHeld = held = false;
        }

        internal static void EndFrame()
        {
            touches = new Touch[0];
            keysUp.Clear();
            down = up = false;
        }

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        /// <summary>
        /// The button argument is ignored here, so every button number reports the same single
        /// pressed, held and released state. Unity tracks each mouse button on its own.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return down;
        }

        public static bool GetMouseButton(int button)
        {
            return held;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return up;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static string GetString(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : "";
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        /// <summary>
        /// Does nothing here, since the values live only in memory. Unity writes them to disk.
        /// </summary>
        public static void Save()
        {
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static readonly List<string> openedURLs = new List<string>();
        public static bool quit;

        internal static void Reset()
        {
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            openedURLs.Clear();
            quit = false;
        }

        public static int loadedLevel
        {
            get { return Engine.sceneIndex; }
        }

        public static string loadedLevelName
        {
            get { return Engine.sceneName; }
        }

        public static void LoadLevel(int index)
        {
            Engine.LoadScene(index);
        }

        public static void LoadLevel(string name)
        {
            Engine.LoadScene(name);
        }

        /// <summary>
        /// Only logs and records the URL here. Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
            openedURLs.Add(url);
        }

        /// <summary>
        /// Only sets quit here. Unity closes the running player.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quit = true;
        }
    }

    // Writes to the console and keeps every message, errors and warnings marked, for the host to read.
    public static class Debug
    {
        public static readonly List<string> messages = new List<string>();

        public static void Log(object message)
        {
            Write("", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning: ", message);
        }

        public static void LogError(object message)
        {
            Write("Error: ", message);
        }

        static void Write(string kind, object message)
        {
            messages.Add(kind + message);
            Console.WriteLine(kind + message);
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        // The maximum is excluded.
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // A real HTTP GET. WWW_BASE_URL, when set, replaces every URL's scheme and host, so a server on
    // this machine can stand in for the one the game names.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<string> download;

        public WWW(string url)
        {
            string baseUrl = Environment.GetEnvironmentVariable("WWW_BASE_URL");
            if (!string.IsNullOrEmpty(baseUrl))
                url = baseUrl.TrimEnd('/') + new Uri(url).PathAndQuery;
            download = Get(url);
        }

        static async Task<string> Get(string url)
        {
            HttpResponseMessage response = await client.GetAsync(url);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync();
        }

        public bool isDone
        {
            get { return download.IsCompleted; }
        }

        public string text
        {
            get { return download.IsCompletedSuccessfully ? download.Result : ""; }
        }

        public string error
        {
            get
            {
                if (!download.IsCompleted || download.IsCompletedSuccessfully)
                    return null;
                return download.IsCanceled ? "The request timed out" : download.Exception.GetBaseException().Message;
            }
        }
    }
}
