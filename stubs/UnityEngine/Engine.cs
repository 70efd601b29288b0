// Stand-in for Unity's engine: the frame loop that calls the scripts. The public members of Engine
// are the host's side, not Unity API: run frames, hold axes, press buttons, point and click the
// mouse, register scenes, keep prefabs out of the scene and start afresh.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public Component owner;
            public IEnumerator body;
            public int resumeFrame;
            public double resumeAt;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(Object obj, double due)> destroys = new List<(Object, double)>();
        static List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static HashSet<Collider2D> hovered = new HashSet<Collider2D>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();
        static HashSet<string> pressed = new HashSet<string>();
        internal static HashSet<string> down = new HashSet<string>();
        static Vector2 mouse;
        internal static string sceneToLoad;
        internal static Scene activeScene;
        internal static double time, levelLoadTime;
        internal static float deltaTime;
        static int frameCount;
        const double Epsilon = 1e-6;

        /// <summary>
        /// Starts afresh: no objects, no scenes, time zero, no input, a seeded Random.
        /// </summary>
        public static void Reset()
        {
            objects = new List<GameObject>();
            destroys.Clear();
            routines.Clear();
            contacts.Clear();
            hovered.Clear();
            scenes.Clear();
            axes.Clear();
            pressed.Clear();
            down.Clear();
            sceneToLoad = null;
            activeScene = default;
            time = levelLoadTime = deltaTime = frameCount = 0;
            Random.InitState(0);
            Cursor.visible = true;
            SceneManager.ClearListeners();
        }

        public static void AddScene(string name, Action layout) => scenes[name] = layout;

        /// <summary>
        /// Takes a prefab and its children out of the running scene; Instantiate copies it in.
        /// </summary>
        public static void KeepOut(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (var child in prefab.transform.children)
            {
                KeepOut(child.gameObject);
            }
        }

        public static void Hold(string axis, float value) => axes[axis] = value;

        /// <summary>
        /// The button is down during the next frame only.
        /// </summary>
        public static void Press(string button) => pressed.Add(button);

        public static void MouseAt(Vector2 point)
        {
            mouse = point;
            foreach (var collider in Colliders())
            {
                bool inside = Contains(collider.bounds, point);
                if (inside && hovered.Add(collider))
                {
                    Tell(collider, "OnMouseEnter");
                }
                else if (!inside && hovered.Remove(collider))
                {
                    Tell(collider, "OnMouseExit");
                }
            }
        }

        public static void Click()
        {
            foreach (var collider in Colliders().Where(c => Contains(c.bounds, mouse)))
            {
                Tell(collider, "OnMouseDown");
            }
        }

        public static void Run(float seconds, float frameTime = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
            {
                Frame(frameTime);
            }
        }

        public static void Frame(float frameTime = 0.02f)
        {
            deltaTime = frameTime;
            time += frameTime;
            frameCount++;
            down = pressed;
            pressed = new HashSet<string>();

            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                if (Live(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame, with the frame's own deltaTime. Unity
            // instead runs it zero or more times per frame on a separate fixed step.
            Each("FixedUpdate");
            PhysicsStep();
            Each("Update");
            foreach (var routine in routines.ToArray())
            {
                // A stopped routine, and a destroyed or deactivated owner's routines, stop.
                if (!routines.Contains(routine) || routine.owner.destroyed || !Live(routine.owner.gameObject)
                    || frameCount >= routine.resumeFrame && time >= routine.resumeAt - Epsilon && !Step(routine))
                {
                    routines.Remove(routine);
                }
            }
            Each("LateUpdate");
            foreach (var due in destroys.Where(d => time >= d.due - Epsilon).ToArray())
            {
                destroys.Remove(due);
                Destroy(due.obj);
            }
            down.Clear();
            if (sceneToLoad != null)
            {
                LoadScene();
            }
        }

        internal static void StartCoroutine(Component owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Step(routine))
            {
                routines.Add(routine);
            }
        }

        internal static void StopCoroutines(Component owner) => routines.RemoveAll(r => r.owner == owner);

        // Runs the routine to its next yield; false once it has ended.
        static bool Step(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return false;
            }
            routine.resumeFrame = frameCount + 1;
            // Any yielded value other than WaitForSeconds, including another IEnumerator, waits
            // just one frame here, whereas Unity runs a yielded nested coroutine to its end before
            // resuming.
            routine.resumeAt = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }

        /// <summary>
        /// Calls the message by name on the class or a base class, whatever its access. As in Unity,
        /// an exception in a script is logged and the frame goes on.
        /// </summary>
        internal static void Send(Behaviour behaviour, string message, params object[] args)
        {
            var key = (behaviour.GetType(), message, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = key.Item1; method == null && t != null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                methods[key] = method;
            }
            try
            {
                method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }

        static bool Live(GameObject gameObject) => !gameObject.destroyed && gameObject.activeInHierarchy;

        static bool Live(Behaviour behaviour) => behaviour.enabled && !behaviour.destroyed && Live(behaviour.gameObject);

        static Behaviour[] Behaviours() => objects.SelectMany(o => o.components.OfType<Behaviour>()).ToArray();

        static void Each(string message)
        {
            foreach (var behaviour in Behaviours().Where(b => b.started))
            {
                if (Live(behaviour))
                {
                    Send(behaviour, message);
                }
            }
        }

        internal static IEnumerable<Collider2D> Colliders() => objects.Where(Live).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();

        // Sends a message to every script on the collider's object.
        static void Tell(Collider2D collider, string message, params object[] args)
        {
            foreach (var behaviour in collider.gameObject.components.OfType<Behaviour>().ToArray())
            {
                Send(behaviour, message, args);
            }
        }

        internal static bool Contains(Bounds b, Vector2 point) =>
            point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;

        internal static bool Overlap(Bounds a, Bounds b) =>
            a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;

        // Moves rigidbodies, then sends trigger contacts: Enter when a pair begins to overlap, and
        // Stay on every step while it does.
        static void PhysicsStep()
        {
            foreach (var body in objects.Where(Live).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToArray())
            {
                // Bodies only fall and drift here and nothing stops them at other colliders,
                // unlike Unity, which resolves contacts between solid colliders.
                body.velocity += new Vector2(0, -9.81f * body.gravityScale) * deltaTime;
                body.transform.position += (Vector3)(body.velocity * deltaTime);
            }
            var colliders = Colliders().ToArray();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // A trigger pair counts with no Rigidbody2D on either object, whereas Unity
                    // sends 2D trigger messages only if one of the two has a Rigidbody2D. A pair
                    // that stops overlapping simply drops out of contacts, with none of the
                    // OnTriggerExit2D that Unity would send.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(a.bounds, b.bounds))
                    {
                        touching.Add((a, b));
                        if (!contacts.Contains((a, b)))
                        {
                            Tell(a, "OnTriggerEnter2D", b);
                            Tell(b, "OnTriggerEnter2D", a);
                        }
                        Tell(a, "OnTriggerStay2D", b);
                        Tell(b, "OnTriggerStay2D", a);
                    }
                }
            }
            contacts = touching;
        }

        static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                foreach (var child in gameObject.transform.children.ToArray())
                {
                    Destroy(child.gameObject);
                }
                gameObject.transform.Attach(null);
                Kill(gameObject);
            }
            else if (obj is Component component && !component.destroyed)
            {
                component.gameObject.components.Remove(component);
                component.destroyed = true;
                if (component is Behaviour behaviour)
                {
                    Send(behaviour, "OnDestroy");
                }
            }
        }

        // Destroys one object: its scripts get OnDestroy in the order they were added.
        static void Kill(GameObject gameObject)
        {
            if (gameObject.destroyed)
            {
                return;
            }
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            foreach (var component in gameObject.components)
            {
                component.destroyed = true;
                if (component is Behaviour behaviour)
                {
                    // OnDestroy reaches every script here, even on an object that was never
                    // active, whereas Unity calls it only on objects that have been active.
                    Send(behaviour, "OnDestroy");
                }
            }
        }

        // Replaces the scene: the old objects are destroyed in the order they were made, the new
        // layout runs, and activeSceneChanged is raised.
        static void LoadScene()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (var gameObject in objects.ToArray())
            {
                Kill(gameObject);
            }
            destroys.Clear();
            routines.Clear();
            contacts.Clear();
            hovered.Clear();
            Scene old = activeScene;
            activeScene = new Scene(name);
            levelLoadTime = time;
            scenes[name]();
            SceneManager.Changed(old, activeScene);
        }
    }
}
