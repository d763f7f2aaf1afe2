// A stand-in for the Unity engine, written for this project's scripts: not the engine.
// The frame loop, time, input and scene loading, driven by a host (a test or the example).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            public readonly MonoBehaviour target;
            public readonly string method;
            public readonly decimal repeat;
            public decimal due;

            public Invocation(MonoBehaviour target, string method, float delay, float repeatRate)
            {
                this.target = target;
                this.method = method;
                due = now + (decimal)delay;
                repeat = (decimal)repeatRate;
            }
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static decimal now, fixedTime;
        internal static string activeScene = "", sceneToLoad;

        /// <summary>Runs one frame of seconds (1/50 s by default): FixedUpdate and a physics step for each 1/50 s of game time it completes, then Update, the due invokes, destroys and the scene load.</summary>
        public static void Frame(float seconds = 0.02f)
        {
            Input.NextFrame();
            Time.deltaTime = 0.02f * Time.timeScale;
            now += (decimal)(seconds * Time.timeScale);
            for (; Time.timeScale > 0 && fixedTime + 0.02m <= now; fixedTime += 0.02m)
            {
                Send("FixedUpdate");
                PhysicsStep();
            }
            Time.deltaTime = seconds * Time.timeScale;
            Send("Update");
            foreach (Invocation call in invokes.Where(c => c.due <= now).ToList())
            {
                if (call.repeat < 0) invokes.Remove(call);
                else call.due += call.repeat;
                if (call.target.enabled && call.target.gameObject.activeInHierarchy) Call(call.target, call.method);
            }
            foreach (GameObject o in toDestroy.SelectMany(Tree).ToList()) scene.Remove(o);
            foreach (GameObject o in toDestroy) o.transform.parent?.children.Remove(o.transform);
            toDestroy.Clear();
            if (sceneToLoad != null)
            {
                // The new scene starts empty in this stub, whereas Unity builds the loaded scene's
                // objects.
                scene.Clear();
                activeScene = sceneToLoad;
                sceneToLoad = null;
            }
            invokes.RemoveAll(c => !scene.Contains(c.target.gameObject));
        }

        /// <summary>Empties the scene and sets time, input and the active scene back to the start of a run.</summary>
        public static void Reset()
        {
            scene.Clear();
            toDestroy.Clear();
            invokes.Clear();
            touching.Clear();
            now = fixedTime = 0;
            Time.timeScale = 1;
            activeScene = "";
            sceneToLoad = null;
            Input.Reset();
        }

        /// <summary>
        /// Only Start, FixedUpdate, Update, invoked methods and OnTriggerEnter2D ever reach scripts
        /// in this stub; Unity also sends Awake, OnEnable and OnDestroy, which never run here.
        /// </summary>
        static void Send(string message)
        {
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!b.enabled || !b.gameObject.activeInHierarchy) continue;
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
                Call(b, message);
            }
        }

        /// <summary>Calls a script's message by name, public or private, as the engine does; an exception is logged and the frame goes on.</summary>
        static void Call(MonoBehaviour target, string message, params object[] args)
        {
            (Type, string) key = (target.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
                messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        static void PhysicsStep()
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                Vector3 p = body.transform.position;
                body.transform.position = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z);
            }
            Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
            var overlaps = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    float reach = a.radius + b.radius;
                    // Any two overlapping circles fire OnTriggerEnter2D in this stub, with no
                    // Rigidbody2D or trigger flag needed, unlike Unity, which requires a
                    // Rigidbody2D on one of them and isTrigger on a collider.
                    if (d.x * d.x + d.y * d.y > reach * reach) continue;
                    overlaps.Add((a, b));
                    if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
                    TriggerEnter(a.gameObject, b);
                    TriggerEnter(b.gameObject, a);
                }
            touching = overlaps;
        }

        static void TriggerEnter(GameObject obj, Collider2D other)
        {
            foreach (MonoBehaviour b in obj.components.OfType<MonoBehaviour>().ToList())
                if (b.enabled) Call(b, "OnTriggerEnter2D", other);
        }

        internal static IEnumerable<GameObject> Tree(GameObject root) =>
            root.transform.children.SelectMany(c => Tree(c.gameObject)).Prepend(root);

        /// <summary>Copies an object, its children and its components' public fields into the scene; references into the copied hierarchy point at the copy.</summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<object, object>();
            foreach (GameObject o in Tree(original))
            {
                // The copy keeps the original's name, where Unity's Instantiate appends (Clone) to
                // it.
                var copy = new GameObject(o.name) { tag = o.tag };
                copy.SetActive(o.activeSelf);
                if (o != original) copy.transform.parent = (Transform)map[o.transform.parent];
                copy.transform.position = o.transform.position;
                map[o] = copy;
                map[o.transform] = copy.transform;
                foreach (Component c in o.components.Skip(1))
                    map[c] = copy.Add((Component)Activator.CreateInstance(c.GetType()));
            }
            foreach (Component c in map.Keys.OfType<Component>())
                foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    field.SetValue(map[c], Remap(field.GetValue(c), map));
            return (GameObject)map[original];
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            return value != null && map.TryGetValue(value, out object mapped) ? mapped : value;
        }
    }

    public static class Time
    {
        public static float time => (float)Engine.now;
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        static HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>Presses a key ("return", "escape") or a button ("Fire1") for the next frame.</summary>
        public static void Press(string name) => pressed.Add(name);

        /// <summary>Holds an axis at a value until it is set again.</summary>
        public static void SetAxis(string name, float value) => axes[name] = value;

        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);

        internal static void NextFrame()
        {
            down = pressed;
            pressed = new HashSet<string>();
        }

        internal static void Reset()
        {
            pressed.Clear();
            down.Clear();
            axes.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>At the end of the frame the scene's objects are destroyed and sceneName becomes the active scene.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
