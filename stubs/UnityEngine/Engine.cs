// Stand-in for the Unity engine (not the real one): the player loop, plain 2D physics and touches.
// The host calls Frame once for each frame; a frame is FrameTime of game time while Time.timeScale is
// 1, and none while it is 0. Fixed steps of 0.02 s run as game time passes them, so at more than 50
// frames a second some frames have none.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;

        /// <summary>The length of a frame, set by the host: one fixed step unless it says otherwise.</summary>
        public static float FrameTime { get; set; } = Step;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static double time, fixedTime;
        static GameObject touched;
        static string pending;
        static bool building, inFrame;

        class Routine
        {
            public IEnumerator body;
            public double until;
        }

        public static string SceneName { get; private set; }
        public static bool Quitting { get; set; }

        /// <summary>The scene's objects in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects => scene.ToList();

        /// <summary>Takes an object and its children out of the scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject original)
        {
            foreach (GameObject o in original.Tree()) scene.Remove(o);
            return original;
        }

        public static void Frame()
        {
            inFrame = true;
            foreach (MonoBehaviour b in Behaviours()) Begin(b);
            time += FrameTime * Time.timeScale;
            while (fixedTime + Step <= time + 1e-6)
            {
                fixedTime += Step;
                Send("FixedUpdate");
                Physics();
            }
            Touch();
            Send("Update");
            foreach (Routine r in routines.Where(r => r.until <= time + 1e-6).ToList()) Advance(r);
            Input.EndFrame();
            inFrame = false;
            if (pending != null) Load(pending);
        }

        internal static void Load(string name)
        {
            pending = name;
            if (inFrame) return;
            pending = null;
            foreach (GameObject o in scene) o.dead = true;
            scene.Clear();
            routines.Clear();
            contacts.Clear();
            touched = null;
            SceneName = name;
            Console.WriteLine("scene " + name);
            building = true;
            builders[name]();
            building = false;
            foreach (GameObject o in scene.ToList()) Wake(o);
        }

        /// <summary>Awake for the scripts of an object and its children that have become active in the scene.</summary>
        internal static void Wake(GameObject go)
        {
            if (building || !scene.Contains(go)) return;
            foreach (GameObject o in go.Tree().Where(o => o.activeInHierarchy))
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
                    Awake(b);
        }

        static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
        }

        static void Begin(MonoBehaviour b)
        {
            Awake(b);
            if (b.started) return;
            b.started = true;
            Call(b, "Start");
        }

        /// <summary>The scripts of the active objects, each object's state read as it comes.</summary>
        static IEnumerable<MonoBehaviour> Behaviours() => scene.ToList()
            .Where(o => !o.dead && o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());

        static void Send(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                Begin(b);
                Call(b, message);
            }
        }

        static void Send(GameObject go, string message, params object[] args)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                Call(b, message, args);
        }

        /// <summary>Calls a script's message by name, private ones too, when it has one.</summary>
        internal static object Call(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }

        /// <summary>Runs a coroutine up to its first wait.</summary>
        internal static void Run(IEnumerator body) => Advance(new Routine { body = body });

        static void Advance(Routine r)
        {
            routines.Remove(r);
            if (!r.body.MoveNext()) return;
            r.until = time + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            routines.Add(r);
        }

        static void Physics()
        {
            List<GameObject> live = scene.Where(o => o.activeInHierarchy).ToList();
            foreach (GameObject o in live)
            {
                Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                if (body != null) o.transform.position += (Vector3)(body.velocity * Step);
            }
            List<GameObject> boxes = live.Where(o => o.GetComponent<BoxCollider2D>() != null).ToList();
            contacts.RemoveWhere(p => !boxes.Contains(p.Item1) || !boxes.Contains(p.Item2) || !Overlap(p.Item1, p.Item2));
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    GameObject a = boxes[i], b = boxes[j];
                    Rigidbody2D ra = a.GetComponent<Rigidbody2D>(), rb = b.GetComponent<Rigidbody2D>();
                    if ((ra == null && rb == null) || !Overlap(a, b) || !contacts.Add((a, b))) continue;
                    // Equal masses meeting head on trade their velocities.
                    if (ra != null && rb != null) (ra.velocity, rb.velocity) = (rb.velocity, ra.velocity);
                    Send(a, "OnCollisionEnter2D", new Collision2D(b));
                    Send(b, "OnCollisionEnter2D", new Collision2D(a));
                }
        }

        static bool Overlap(GameObject a, GameObject b) => Overlap(a, b.transform.position, b.GetComponent<BoxCollider2D>().size);

        static bool Overlap(GameObject a, Vector3 point, Vector2 size)
        {
            Vector3 p = a.transform.position;
            Vector2 s = a.GetComponent<BoxCollider2D>().size;
            return Math.Abs(p.x - point.x) < (s.x + size.x) / 2 && Math.Abs(p.y - point.y) < (s.y + size.y) / 2;
        }

        /// <summary>The finger going down on a box makes its object the touched one until it lifts.</summary>
        static void Touch()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                touched = scene.LastOrDefault(o => o.activeInHierarchy && o.GetComponent<BoxCollider2D>() != null
                    && Overlap(o, point, new Vector2(0, 0)));
            }
            if (touched == null) return;
            if (Input.GetMouseButton(0)) Send(touched, "OnMouseDrag");
            if (Input.GetMouseButtonUp(0))
            {
                Send(touched, "OnMouseUp");
                touched = null;
            }
        }
    }
}
