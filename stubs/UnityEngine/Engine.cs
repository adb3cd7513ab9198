// Stand-in for the Unity engine, not the engine's code: the frame loop that the host drives, with
// time, keys, random numbers, the screen and the application, written from what src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The stand-in's own handle for the host (the example, the tests); not a Unity name.
    /// </summary>
    public static class Engine
    {
        internal const float Step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> coroutines = new List<Routine>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly HashSet<string> held = new HashSet<string>();
        internal static readonly HashSet<string> down = new HashSet<string>();
        internal static int frames;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// The live objects in the order they were made, inactive ones too.
        /// </summary>
        public static List<GameObject> Objects => objects.FindAll(found => !found.destroyed);

        public static void Press(string key)
        {
            held.Add(key);
            down.Add(key);
        }

        public static void Release(string key)
        {
            held.Remove(key);
        }

        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            held.Clear();
            down.Clear();
            frames = 0;
            SceneManagement.SceneManager.active = 0;
            Screen.SetResolution(0, 0, false);
        }

        /// <summary>
        /// Each frame is one physics step: Start, FixedUpdate, the bodies move, Update, coroutines,
        /// due Invoke calls, then destroyed objects leave and key-down flags clear.
        /// </summary>
        public static void Run(int count)
        {
            for (int frame = 0; frame < count; frame++)
            {
                frames++;
                foreach (MonoBehaviour behaviour in Live())
                {
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        Call(behaviour, "Start");
                    }
                }
                Send("FixedUpdate");
                foreach (GameObject body in objects.ToArray())
                {
                    if (body.activeSelf)
                    {
                        body.GetComponent<Rigidbody2D>()?.Move();
                    }
                }
                Send("Update");
                foreach (Routine routine in coroutines.ToArray())
                {
                    if (coroutines.Contains(routine) && routine.frame < frames && Due(routine.until))
                    {
                        routine.Step();
                    }
                }
                foreach (Pending pending in invokes.ToArray())
                {
                    if (Due(pending.due))
                    {
                        invokes.Remove(pending);
                        Call(pending.owner, pending.method);
                    }
                }
                coroutines.RemoveAll(routine => routine.owner.gameObject.destroyed);
                invokes.RemoveAll(pending => pending.owner.gameObject.destroyed);
                objects.RemoveAll(gone => gone.destroyed);
                down.Clear();
            }
        }

        static bool Due(float time)
        {
            return Time.time >= time - 0.0001f;
        }

        /// <summary>
        /// Enabled behaviours on active objects, checked as each is reached.
        /// </summary>
        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (GameObject owner in objects.ToArray())
            {
                foreach (Component component in owner.components.ToArray())
                {
                    if (component is MonoBehaviour behaviour && behaviour.enabled && owner.activeSelf)
                    {
                        yield return behaviour;
                    }
                }
            }
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Live())
            {
                if (behaviour.started)
                {
                    Call(behaviour, message);
                }
            }
        }

        /// <summary>
        /// Finds a message by name, whatever its access, and passes the value where it takes one.
        /// </summary>
        internal static void Call(Component target, string message, object value = null)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, message)] = method;
            }
            if (method != null)
            {
                object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal int frame;
            internal float until;

            internal void Step()
            {
                frame = frames;
                if (!body.MoveNext())
                {
                    coroutines.Remove(this);
                    return;
                }
                until = body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            }
        }

        internal class Pending
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float due;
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

    public static class Time
    {
        /// <summary>
        /// Here deltaTime is always 0.02, one step per frame, unlike Unity, where it is the
        /// measured length of the last frame.
        /// </summary>
        public static float deltaTime => Engine.Step;
        public static float time => Engine.frames * Engine.Step;
    }

    /// <summary>
    /// GetKeyDown is true only in the first frame after Engine.Press.
    /// </summary>
    public static class Input
    {
        public static bool GetKey(string name)
        {
            return Engine.held.Contains(name);
        }

        public static bool GetKeyDown(string name)
        {
            return Engine.down.Contains(name);
        }
    }

    public static class Random
    {
        static System.Random draws = new System.Random();

        public static void InitState(int seed)
        {
            draws = new System.Random(seed);
        }

        /// <summary>
        /// The maximum is left out.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return draws.Next(minInclusive, maxExclusive);
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            // NextDouble stays below 1, so this stub never returns maxInclusive, unlike Unity,
            // whose float Range can return it.
            return minInclusive + (float)draws.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // Only stores the values, and width and height stay 0 until this is called, unlike
            // Unity, where they report the real window size.
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            // Only raises quitting and nothing stops here, unlike Unity, where Quit ends the
            // running player.
            quitting?.Invoke();
        }
    }
}
