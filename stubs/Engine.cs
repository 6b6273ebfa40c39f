// Stand-in for the Unity engine's player loop and 2D physics: what a host calls to keep prefabs and to
// step the game, 0.02 s at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<GameObject, double> dueDestroys = new Dictionary<GameObject, double>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static double clock;

        /// <summary>Steps run so far.</summary>
        public static int steps { get; private set; }

        /// <summary>The objects in the scene, prefabs left out, in the order they were made.</summary>
        public static List<GameObject> Scene() => objects.Where(o => !o.prefab && !o.destroyed).ToList();

        internal static IEnumerable<GameObject> Active() => Scene().Where(o => o.activeInHierarchy);

        /// <summary>Keeps an object and its children out of the scene, to be copied with Instantiate.</summary>
        public static void Prefab(GameObject o)
        {
            o.prefab = true;
            foreach (var child in o.transform.children) Prefab(child.gameObject);
        }

        internal static void Destroy(GameObject o, float t)
        {
            var due = clock + t;
            if (!dueDestroys.TryGetValue(o, out var earlier) || due < earlier) dueDestroys[o] = due;
        }

        public static void Step()
        {
            // Only Start is sent here; this stub never sends Awake or OnEnable, which Unity calls
            // before a script's first Start.
            foreach (var b in Scripts().Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in Scripts().Where(b => b.started)) Send(b, "FixedUpdate");
            Physics();
            foreach (var b in Scripts().Where(b => b.started)) Send(b, "Update");
            clock += Time.deltaTime;
            steps++;
            foreach (var o in dueDestroys.Where(d => d.Value <= clock + 1e-6).Select(d => d.Key).ToList())
            {
                dueDestroys.Remove(o);
                // Removed objects get no OnDisable or OnDestroy message here, unlike Unity, which
                // sends OnDestroy to each script on a destroyed object.
                Remove(o);
            }
            if (SceneManager.pending != null)
            {
                foreach (var o in objects.ToList()) o.destroyed = true;
                objects.Clear();
                dueDestroys.Clear();
                touching.Clear();
                SceneManager.Load();
            }
        }

        static void Remove(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
            foreach (var child in o.transform.children) Remove(child.gameObject);
        }

        static List<MonoBehaviour> Scripts() => Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Send(MonoBehaviour b, string message, object argument = null)
        {
            if (!b.gameObject.activeInHierarchy) return;
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = b.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null) return;
            try
            {
                method.Invoke(b, method.GetParameters().Length == 1 ? new[] { argument } : null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine($"{b.GetType().Name}.{message}: {e.InnerException}");
            }
        }

        static void Physics()
        {
            var colliders = Active().SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            foreach (var body in Active().SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
            {
                body.velocity.y += -9.81f * body.gravityScale * Time.deltaTime;
                var solid = body.gameObject.components.OfType<Collider2D>().FirstOrDefault(c => !c.isTrigger);
                for (var axis = 0; axis < 2; axis++)
                {
                    var before = body.transform.position;
                    var move = before;
                    if (axis == 0) move.x += body.velocity.x * Time.deltaTime; else move.y += body.velocity.y * Time.deltaTime;
                    body.transform.position = move;
                    if (solid != null && colliders.Any(c => !c.isTrigger && c.attachedRigidbody != body && Overlap(solid, c)))
                    {
                        body.transform.position = before;
                        if (axis == 0) body.velocity.x = 0; else body.velocity.y = 0;
                    }
                }
            }

            var now = new HashSet<(Collider2D, Collider2D)>();
            for (var i = 0; i < colliders.Count; i++)
                for (var j = i + 1; j < colliders.Count; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    // Trigger messages go to any overlapping pair with a trigger, even two
                    // colliders with no Rigidbody2D between them, and solid pairs get no
                    // OnCollisionEnter2D. In Unity, trigger messages need a Rigidbody2D on at
                    // least one side, and solid contacts raise collision messages.
                    if (!(pair.Item1.isTrigger || pair.Item2.isTrigger) || !Overlap(pair.Item1, pair.Item2)) continue;
                    now.Add(pair);
                    Notify(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
                }
            foreach (var pair in touching.Where(p => !now.Contains(p) && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy))
                Notify(pair, "OnTriggerExit2D");
            touching = now;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y;
        }

        /// <summary>Tells each side of a pair, on the collider's object and on that of its Rigidbody2D.</summary>
        static void Notify((Collider2D, Collider2D) pair, string message)
        {
            foreach (var (self, other) in new[] { pair, (pair.Item2, pair.Item1) })
            {
                var targets = new List<GameObject> { self.gameObject };
                var body = self.attachedRigidbody;
                if (body != null && body.gameObject != self.gameObject) targets.Add(body.gameObject);
                foreach (var b in targets.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()) Send(b, message, other);
            }
        }
    }
}
