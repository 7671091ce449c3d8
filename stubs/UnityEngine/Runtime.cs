// Stand-in for the Unity engine, written for this project: 2D bodies and boxes, input, time,
// saved preferences, scenes, UI, video and TextMesh Pro texts, as far as src/ and the example use them.
using System.Collections.Generic;
using System.IO;
using UnityEngine.Events;

namespace UnityEngine
{
    public enum ForceMode2D { Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += force;
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public enum KeyCode { Space, Return, Escape, E, UpArrow, DownArrow, LeftArrow, RightArrow, A, D }

    /// <summary>The keys held this frame and those first pressed in it, as the start sets them.</summary>
    public static class Input
    {
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static float GetAxis(string axisName)
        {
            if (axisName != "Horizontal") return 0;
            return (held.Contains(KeyCode.RightArrow) || held.Contains(KeyCode.D) ? 1 : 0)
                - (held.Contains(KeyCode.LeftArrow) || held.Contains(KeyCode.A) ? 1 : 0);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    /// <summary>A coroutine's wait in real seconds, which timeScale does not slow.</summary>
    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static string streamingAssetsPath => Path.Combine(System.AppContext.BaseDirectory, "StreamingAssets");
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is replaced at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pending = sceneName;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Component
    {
        float current;
        public UnityEvent onValueChanged = new UnityEvent();

        public float value
        {
            get => current;
            set
            {
                if (current == value) return;
                current = value;
                onValueChanged.Invoke();
            }
        }
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.Video
{
    /// <summary>There is no decoder: it plays when a file is at url.</summary>
    public class VideoPlayer : Component
    {
        public string url;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = File.Exists(url);
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text = "";
        public UnityEngine.Color color = UnityEngine.Color.white;
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TextMeshPro : TMP_Text { }
}
