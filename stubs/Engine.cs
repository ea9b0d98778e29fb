// Stand-in for Unity's player loop (not the real engine): it runs the scripts' message methods
// frame by frame, keeps Invoke and coroutine timers, removes destroyed objects and loads the
// scenes that the host registers. Everything a player would see or hear is one line on stdout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame, and every physics step, lasts exactly this long, unlike Unity, where frame
        /// time varies and the fixed step is a separate setting.
        /// </summary>
        public const float FrameSeconds = 0.02f;
        internal const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>The build's scene list, filled by the host: each entry builds one level.</summary>
        public static List<Action> Levels = new List<Action>();
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<Timer> timers = new List<Timer>();
        static List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        static double fixedTime;
        internal static int pendingLevel = -1;

        internal class Timer
        {
            public MonoBehaviour owner;
            public double due;
            public string method;
            public IEnumerator routine;
        }

        public static void Log(string line) { Console.WriteLine(line); }

        /// <summary>Clears every object, timer, saved pref and input, then loads the given level.</summary>
        public static void Reset(int level)
        {
            foreach (GameObject g in objects.ToList()) DestroyNow(g, false);
            Time.now = Time.levelStart = fixedTime = 0;
            Time.timeScale = 1;
            // Random is reseeded with 1 on every reset, so runs repeat exactly, unlike Unity,
            // which starts each launch with a different seed.
            Random.rng = new System.Random(1);
            // Saved prefs are wiped on reset, unlike Unity, where PlayerPrefs persist between
            // launches.
            PlayerPrefs.prefs.Clear();
            Input.Clear();
            Load(level);
        }

        /// <summary>Keeps a built object out of the scene, as a prefab that only Instantiate clones.</summary>
        public static GameObject Template(GameObject prefab)
        {
            foreach (GameObject g in prefab.Tree()) objects.Remove(g);
            return prefab;
        }

        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(g => !g.destroyed && g.name == name);
        }

        /// <summary>Sends a message to every script on the object, as a contact or the engine would.</summary>
        public static void SendMessage(GameObject target, string message, object arg)
        {
            if (target.activeInHierarchy) target.Send(message, arg);
        }

        public static void Frame()
        {
            Time.deltaTime = FrameSeconds * Time.timeScale;
            Time.now += Time.deltaTime;
            StartPending();
            while (fixedTime + FrameSeconds <= Time.now + 1e-6)
            {
                fixedTime += FrameSeconds;
                Each("FixedUpdate");
                Physics(FrameSeconds);
            }
            StartPending();
            Each("Update");
            foreach (Timer t in timers.Where(t => t.due <= Time.now + 1e-6).ToList())
            {
                if (!timers.Remove(t) || !t.owner || !t.owner.gameObject) continue;
                if (t.method != null) Send(t.owner, t.method, null);
                else Step(t.owner, t.routine);
            }
            Each("OnGUI");
            Input.Clear();
            foreach (var d in doomed.Where(d => d.Value <= Time.now + 1e-6).ToList())
            {
                doomed.Remove(d);
                DestroyNow(d.Key, true);
            }
            if (pendingLevel >= 0) Load(pendingLevel);
        }

        static void Load(int level)
        {
            pendingLevel = -1;
            foreach (GameObject g in objects.Where(g => !g.transform.parent).ToList()) DestroyNow(g, false);
            timers.Clear();
            doomed.Clear();
            Time.levelStart = Time.now;
            Log("level " + level + " loaded");
            Levels[level]();
            foreach (GameObject g in objects.Where(g => !g.transform.parent).ToList()) Wake(g);
        }

        internal static IEnumerable<GameObject> Running()
        {
            return objects.ToList().Where(g => !g.destroyed && g.live && g.activeInHierarchy);
        }

        static void Each(string message)
        {
            foreach (GameObject g in Running()) g.Send(message);
        }

        static void StartPending()
        {
            foreach (GameObject g in Running())
                foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
                    if (!m.started && !g.destroyed)
                    {
                        m.started = true;
                        Send(m, "Start", null);
                    }
        }

        /// <summary>Moves bodies by their velocity and gravity; a solid body lands on a solid collider that has no body.</summary>
        static void Physics(float dt)
        {
            // Unlike Unity's 2D physics, bodies here only accelerate and land on the tops of solid
            // colliders that have no body. There are no side or ceiling contacts and no contact or
            // trigger messages; the host's hit command sends those instead.
            List<Collider2D> ground = Running().Where(g => !g.rigidbody2D).Select(g => g.collider2D)
                .Where(c => c && c.enabled && !c.isTrigger).ToList();
            foreach (GameObject g in Running())
            {
                Rigidbody2D body = g.rigidbody2D;
                if (!body) continue;
                body.velocity = body.velocity + (new Vector2(0, -9.81f * body.gravityScale) + body.force / body.mass) * dt;
                body.force = new Vector2(0, 0);
                Vector3 from = g.transform.position;
                Vector3 to = from + (Vector3)(body.velocity * dt);
                Collider2D own = g.collider2D;
                if (own && own.enabled && !own.isTrigger && body.velocity.y <= 0)
                    foreach (Collider2D c in ground)
                    {
                        Vector3 at = c.transform.position;
                        float top = at.y + c.size.y / 2, half = own.size.y / 2;
                        if (Math.Abs(to.x - at.x) < (own.size.x + c.size.x) / 2 && from.y - half >= top - 0.01f && to.y - half < top)
                        {
                            to.y = top + half;
                            body.velocity.y = 0;
                        }
                    }
                g.transform.position = to;
            }
        }

        internal static void Wake(GameObject root)
        {
            foreach (GameObject g in root.Tree().Where(g => !g.live).ToList())
            {
                g.live = true;
                if (!objects.Contains(g)) objects.Add(g);
            }
            foreach (GameObject g in root.Tree().Where(g => g.activeInHierarchy).ToList())
                foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!m.awoken)
                    {
                        m.awoken = true;
                        Send(m, "Awake", null);
                    }
                    Send(m, "OnEnable", null);
                }
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj) doomed.Add(new KeyValuePair<Object, double>(obj, Time.now + delay));
        }

        static void DestroyNow(Object obj, bool shown)
        {
            var root = obj as GameObject;
            if (!obj || root == null) return;
            if (shown) Log("removed " + root.name);
            List<GameObject> tree = root.Tree().ToList();
            foreach (GameObject g in tree.Where(g => g.live && g.activeInHierarchy)) g.Send("OnDisable");
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
                objects.Remove(g);
            }
            timers.RemoveAll(t => t.owner.destroyed);
            root.transform.parent = null;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            var key = Tuple.Create(type, name);
            MethodInfo method;
            if (!methods.TryGetValue(key, out method)) methods[key] = method = type.GetMethod(name, AllInstance);
            return method;
        }

        internal static void Send(MonoBehaviour target, string message, object arg)
        {
            MethodInfo method = Method(target.GetType(), message);
            if (method == null) return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Log("exception in " + target.GetType().Name + "." + message + ": " + e.InnerException.Message);
            }
        }

        internal static void Schedule(MonoBehaviour owner, float delay, string method, IEnumerator routine)
        {
            timers.Add(new Timer { owner = owner, due = Time.now + delay, method = method, routine = routine });
        }

        /// <summary>Runs a coroutine to its next yield; a WaitForSeconds resumes it after that much scaled time.</summary>
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            var wait = routine.Current as WaitForSeconds;
            Schedule(owner, wait != null ? wait.seconds : 0f, null, routine);
        }
    }
}
