// A stand-in for the Unity engine: the frame loop and scene loading, and the engine's services
// (input, time, screen, camera, logging, files, JSON, random numbers).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// The stand-in's own entry, not Unity's: the program that plays the engine's part registers
    /// the scenes by name, loads the first, sets each frame's input and runs the frames.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static string activeScene, nextScene;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, int)>();
        static bool loading;
        static int frame;

        public static bool hasQuit;

        public static void AddScene(string name, Action build) { scenes[name] = build; }
        internal static bool HasScene(string name) => scenes.ContainsKey(name);

        public static void Run(string firstScene)
        {
            hasQuit = false;
            Input.axes.Clear();
            Load(firstScene);
        }

        /// <summary>
        /// One frame: the input (the host's clicks and keys, as the event system's are), Start,
        /// Update, coroutines started in an earlier frame, pending Destroys, then a pending scene;
        /// true when it loaded one.
        /// </summary>
        public static bool Frame(Action input = null)
        {
            frame++;
            input?.Invoke();
            List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in live)
                if (started.Add(behaviour)) Call(behaviour, "Start");
            foreach (MonoBehaviour behaviour in live)
                if (behaviour.gameObject.activeInHierarchy) Call(behaviour, "Update");
            foreach (var coroutine in coroutines.ToList())
                if (coroutine.owner.gameObject.destroyed || (coroutine.frame < frame && !coroutine.routine.MoveNext()))
                    coroutines.Remove(coroutine);
            foreach (GameObject gameObject in destroying)
            {
                gameObject.transform.SetParent(null);
                Forget(gameObject, true);
            }
            destroying.Clear();
            Input.keysDown.Clear();
            Input.mouseDown = false;
            if (nextScene == null) return false;
            Load(nextScene);
            return true;
        }

        public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }
        public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }
        public static void ClickMouse(Vector3 position)
        {
            Input.mousePosition = position;
            Input.mouseDown = true;
        }

        /// <summary>Keeps an object out of the scene, as a prefab is.</summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            Forget(gameObject, false);
            return gameObject;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add((owner, routine, frame));
        }

        internal static void Wake(GameObject gameObject)
        {
            if (loading || !objects.Contains(gameObject) || !gameObject.activeInHierarchy) return;
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
                if (awoken.Add(behaviour)) Call(behaviour, "Awake");
            foreach (Transform child in gameObject.transform) Wake(child.gameObject);
        }

        static void Forget(GameObject gameObject, bool destroy)
        {
            gameObject.destroyed = destroy;
            objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform) Forget(child.gameObject, destroy);
        }

        static void Load(string name)
        {
            foreach (GameObject gameObject in objects) gameObject.destroyed = true;
            objects.Clear();
            destroying.Clear();
            coroutines.Clear();
            nextScene = null;
            activeScene = name;
            loading = true;
            scenes[name]();
            loading = false;
            foreach (GameObject root in new SceneManagement.Scene().GetRootGameObjects()) Wake(root);
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool mouseDown;

        public static Vector3 mousePosition { get; internal set; }
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime is a fixed 0.1 seconds in this stub, unlike Unity, where it is the measured
        /// length of the last frame.
        /// </summary>
        public static float deltaTime => 0.1f;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is a fixed 32 by 16 pixels here, unlike Unity, where width and height are the
        /// window's size in pixels.
        /// </summary>
        public static int width => 32;
        public static int height => 16;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>
        /// Any active camera qualifies here, the first one found. Unity's Camera.main returns only
        /// an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>
        /// This always maps as an orthographic camera would. Unity projects by perspective while
        /// the camera's orthographic flag is off.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2 * orthographicSize / Screen.height;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - Screen.width / 2f) * unitsPerPixel,
                centre.y + (position.y - Screen.height / 2f) * unitsPerPixel, centre.z + position.z);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Quit here only sets hasQuit, which ends Program's read loop. Unity closes the player.
        /// </summary>
        public static void Quit() { Engine.hasQuit = true; }

        /// <summary>The folder that PERSISTENT_DATA_PATH names, else ~/.config/unity3d/game.</summary>
        public static string persistentDataPath => Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "game");
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// System.Text.Json also writes public properties and skips private [SerializeField]
        /// fields, unlike Unity's JsonUtility, which writes serialized fields only.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Mathf
    {
        public static float Max(float a, float b) => Math.Max(a, b);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name => Engine.activeScene;
        public GameObject[] GetRootGameObjects() => Engine.objects.Where(o => o.transform.parent == null).ToArray();
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene();

        /// <summary>Loads at the end of the frame; a name not in the build is an error and loads nothing.</summary>
        public static void LoadScene(string sceneName)
        {
            if (Engine.HasScene(sceneName)) Engine.nextScene = sceneName;
            else Console.WriteLine("Error: scene '" + sceneName + "' is not in the build");
        }
    }
}
