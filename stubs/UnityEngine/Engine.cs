// A stand-in for the Unity engine, so the game's scripts can run without it: scenes, frames, input,
// time and the small services that the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // The stand-in's own: what the engine does by itself, here driven by a host (the example, a test).
    public static class Engine
    {
        public static readonly string[] layers = new string[32];
        static readonly List<(string path, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static bool inFrame;
        internal static int loaded = -1, requested = -1;

        static Engine()
        {
            layers[0] = "Default";
        }

        // Registers a scene in build order: its path and the code that builds it. Returns its index.
        public static int AddScene(string path, Action build)
        {
            scenes.Add((path, build));
            return scenes.Count - 1;
        }

        // Asked for during a frame, the load happens at the end of that frame.
        public static void LoadScene(int index)
        {
            requested = index;
            if (!inFrame)
                Load();
        }

        internal static string LoadedPath => scenes[loaded].path;

        internal static int IndexOf(string nameOrPath) =>
            scenes.FindIndex(s => s.path == nameOrPath || System.IO.Path.GetFileNameWithoutExtension(s.path) == nameOrPath);

        static void Load()
        {
            if (requested < 0)
                return;
            loaded = requested;
            requested = -1;
            scene.Clear();
            destroyed.Clear();
            invokes.Clear();
            touching.Clear();
            scenes[loaded].build();
            foreach (var made in scene.ToArray())
                if (made.activeInHierarchy)
                    made.Enable();
        }

        public static void Frame(int count = 1)
        {
            for (int n = 0; n < count; n++)
            {
                inFrame = true;
                Time.time += Time.deltaTime * Time.timeScale;
                var live = scene.ToArray();
                foreach (var made in live)
                    foreach (var component in made.components.ToArray())
                        if (made.activeInHierarchy && !component.started)
                        {
                            component.started = true;
                            component.Call("Start");
                        }
                // One FixedUpdate per frame; Unity runs zero or more per frame, by elapsed time.
                Send(live, "FixedUpdate");
                Contacts();
                Send(live, "Update");
                foreach (var due in invokes.Where(i => i.due <= Time.time).ToList())
                {
                    invokes.Remove(due);
                    if (scene.Contains(due.target.gameObject))
                        due.target.Call(due.method);
                }
                // Only GameObjects leave: a destroyed component stays attached, and no OnDestroy
                // is sent, unlike Unity.
                foreach (var gone in destroyed.OfType<GameObject>())
                    gone.Remove();
                destroyed.Clear();
                Input.previous = new HashSet<string>(Input.buttons);
                inFrame = false;
                Load();
            }
        }

        static void Send(GameObject[] live, string method)
        {
            foreach (var made in live)
                if (made.activeInHierarchy)
                    made.Send(method);
        }

        // Boxes that start to overlap, one of them with a Rigidbody2D: both get OnTriggerEnter2D if
        // either is a trigger, else OnCollisionEnter2D.
        static void Contacts()
        {
            // Only enter messages are sent: no Stay or Exit, which Unity also sends.
            var boxes = Live<Collider2D>();
            var min = boxes.Select(b => b.min).ToArray();
            var max = boxes.Select(b => b.max).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Collider2D a = boxes[i], b = boxes[j];
                    if (min[i].x >= max[j].x || min[j].x >= max[i].x || min[i].y >= max[j].y || min[j].y >= max[i].y
                        || a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.Send("OnTriggerEnter2D", b);
                        b.gameObject.Send("OnTriggerEnter2D", a);
                    }
                    else
                    {
                        a.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        b.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            touching = now;
        }

        internal static List<T> Live<T>() where T : class =>
            scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).Where(c => c != null).ToList();
    }

    public static class Input
    {
        // The stand-in's own: the buttons held, the axes and the mouse position, set by the host.
        public static readonly HashSet<string> buttons = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;
        internal static HashSet<string> previous = new HashSet<string>();

        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);

        // True in the first frame that the button is held.
        public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName) && !previous.Contains(buttonName);

        /// <summary>
        /// Returns the set value unsmoothed, and 0 for an unknown axis; Unity smooths keyboard axes
        /// and throws for an undefined one.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

        public static bool GetMouseButtonDown(int button) => GetButtonDown("mouse " + button);
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime stays 0.02 whatever timeScale is; in Unity it is measured each frame and
        /// scaled by timeScale.
        /// </summary>
        public static float time, timeScale = 1, deltaTime = 0.02f, fixedDeltaTime = 0.02f;
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loaded;

        public static void LoadLevel(int index) => Engine.LoadScene(index);

        // Stands in for the browser: writes the address to standard output.
        public static void OpenURL(string url) => Console.WriteLine(url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class GUI
    {
        public static int depth;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public void SetFloat(string name, float value) => m_Values[name] = value;
        /// <summary>
        /// The trigger stays set; Unity resets it once a transition uses it.
        /// </summary>
        public void SetTrigger(string name) => m_Values[name] = true;

        // The stand-in's own: reading back what the scripts set.
        public float GetFloat(string name) => m_Values.TryGetValue(name, out var value) ? (float)value : 0;
        public bool GetBool(string name) => m_Values.TryGetValue(name, out var value) && (bool)value;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string path;
    }

    public static class SceneManager
    {
        /// <summary>
        /// A name not in build order gives index -1, so nothing loads and nothing is logged; Unity
        /// logs an error.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(Engine.IndexOf(sceneName));

        /// <summary>
        /// The index is ignored and the loaded scene is returned; Unity returns the loaded scene at
        /// that index.
        /// </summary>
        public static Scene GetSceneAt(int index) => new Scene { path = Engine.LoadedPath };
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
    }
}
