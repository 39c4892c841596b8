// Stand-in for the Unity engine: the frame loop, keys, prefabs and scene loading, driven by the
// host (play/), which builds the scenes. No drawing, physics response, rotation or sound.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// The host's builder of each scene, by name.
        /// </summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        public static string SceneName { get; private set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> clones = new HashSet<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static string nextScene;

        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// The objects of the scene, active or not.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        /// <summary>
        /// Whether the object was made by Instantiate.
        /// </summary>
        public static bool IsClone(GameObject gameObject)
        {
            return clones.Contains(gameObject);
        }

        /// <summary>
        /// An asset: never updated nor hit, only copied into the scene by Instantiate.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public static void Hold(KeyCode key)
        {
            pressed.Add(key);
        }

        public static void Release(KeyCode key)
        {
            released.Add(key);
        }

        /// <summary>
        /// Empties the scene and builds the named one; a name with no builder is reported and
        /// changes nothing.
        /// </summary>
        public static bool Load(string name)
        {
            if (!Scenes.TryGetValue(name, out Action build))
            {
                Console.WriteLine("Scene '" + name + "' couldn't be loaded: it is not in the build.");
                return false;
            }
            foreach (GameObject gameObject in objects)
            {
                gameObject.destroyed = true;
            }
            objects.Clear();
            clones.Clear();
            started.Clear();
            contacts.Clear();
            toDestroy.Clear();
            SceneName = name;
            build();
            return true;
        }

        /// <summary>
        /// One frame of 1/60 s: Start of new scripts, Update, 2D contacts, destruction, then a
        /// scene load asked for.
        /// </summary>
        public static void Frame()
        {
            Input.down.Clear();
            Input.up.Clear();
            foreach (KeyCode key in pressed)
            {
                if (Input.held.Add(key))
                {
                    Input.down.Add(key);
                }
            }
            foreach (KeyCode key in released)
            {
                if (Input.held.Remove(key))
                {
                    Input.up.Add(key);
                }
            }
            pressed.Clear();
            released.Clear();

            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects)
            {
                if (gameObject.activeSelf)
                {
                    foreach (Component component in gameObject.components)
                    {
                        if (component is MonoBehaviour script)
                        {
                            scripts.Add(script);
                        }
                    }
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (started.Add(script))
                {
                    Call(script, "Start", null);
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script.gameObject.activeSelf)
                {
                    Call(script, "Update", null);
                }
            }

            // Contacts are checked once per frame, after Update, whereas Unity's physics steps at
            // its own fixed rate and may run zero or several times in one frame.
            Contacts();

            foreach (Object gone in toDestroy)
            {
                gone.destroyed = true;
                if (gone is GameObject gameObject)
                {
                    objects.Remove(gameObject);
                }
            }
            toDestroy.Clear();

            if (nextScene != null)
            {
                string name = nextScene;
                nextScene = null;
                Load(name);
            }
        }

        /// <summary>
        /// Enter, Stay and Exit for each pair of active boxes that overlap or parted.
        /// </summary>
        private static void Contacts()
        {
            List<GameObject> bodies = new List<GameObject>();
            foreach (GameObject gameObject in objects)
            {
                if (gameObject.activeSelf && !toDestroy.Contains(gameObject) && !(gameObject.GetComponent<BoxCollider2D>() is null))
                {
                    bodies.Add(gameObject);
                }
            }
            HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < bodies.Count; i++)
            {
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    if (Overlap(bodies[i], bodies[j]))
                    {
                        (GameObject, GameObject) pair = (bodies[i], bodies[j]);
                        now.Add(pair);
                        Touch(pair, contacts.Contains(pair) ? "OnCollisionStay2D" : "OnCollisionEnter2D");
                    }
                }
            }
            foreach ((GameObject, GameObject) pair in contacts)
            {
                if (!now.Contains(pair))
                {
                    Touch(pair, "OnCollisionExit2D");
                }
            }
            contacts = now;
        }

        private static bool Overlap(GameObject a, GameObject b)
        {
            Vector2 sizeA = a.GetComponent<BoxCollider2D>().size;
            Vector2 sizeB = b.GetComponent<BoxCollider2D>().size;
            Vector3 p = a.transform.position;
            Vector3 q = b.transform.position;
            // The boxes here ignore any offset and scale and need no Rigidbody2D, unlike Unity,
            // where a pair gets collision messages only if one of them has a Rigidbody2D.
            return Math.Abs(p.x - q.x) < (sizeA.x + sizeB.x) / 2 && Math.Abs(p.y - q.y) < (sizeA.y + sizeB.y) / 2;
        }

        private static void Touch((GameObject, GameObject) pair, string message)
        {
            if (!pair.Item1.destroyed)
            {
                pair.Item1.SendMessage(message, new Collision2D { gameObject = pair.Item2 });
            }
            if (!pair.Item2.destroyed)
            {
                pair.Item2.SendMessage(message, new Collision2D { gameObject = pair.Item1 });
            }
        }

        /// <summary>
        /// Calls a script's method by name, whatever its access; none is no error.
        /// </summary>
        internal static void Call(MonoBehaviour script, string name, object value)
        {
            if (!methods.TryGetValue((script.GetType(), name), out MethodInfo method))
            {
                method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(script.GetType(), name)] = method;
            }
            if (method != null)
            {
                object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
                // DoNotWrapExceptions lets an exception from Start or Update escape Frame and skip
                // the rest of that frame, unlike Unity, which logs the exception and goes on with
                // the other scripts.
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }
    }
}
