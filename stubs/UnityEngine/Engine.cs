// Stand-in for the Unity engine's player loop (not the engine): frames of 1/30 s, the messages
// found by reflection, Start, Invoke, coroutines, contacts given by the host, visibility against
// the main camera, delayed destroys and level loads. Nothing is drawn and no physics is simulated
// beyond gravity on free bodies. The class Engine is the host's side: the example host calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30;

        /// <summary>Builds the named level; the host sets it. Called while the engine loads.</summary>
        public static Action<string> BuildLevel;
        public static bool Quitting;
        public static readonly Dictionary<string, GameObject> Resources = new Dictionary<string, GameObject>();

        internal static List<GameObject> objects = new List<GameObject>();
        internal static double time, levelStart;
        internal static int frame, loading;
        internal static string nextLevel;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static List<string> clicks = new List<string>();
        static List<Component> pending = new List<Component>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<(MonoBehaviour who, string what, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static List<(Object what, double due)> doomed = new List<(Object, double)>();
        static List<Contact> contacts = new List<Contact>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // ---- the host's side ----

        /// <summary>A prefab: a recipe that Instantiate runs on a new object named "name(Clone)".</summary>
        public static GameObject Prefab(string name, Action<GameObject> build)
        {
            return new GameObject(name, build);
        }

        public static void Load(string level)
        {
            Application.loadedLevelName = level;
            levelStart = time;
            Loading(() => BuildLevel(level));
        }

        /// <summary>Runs build with Awake and OnEnable held back, then sends them, as a scene load does.</summary>
        internal static void Loading(Action build)
        {
            loading++;
            try { build(); } finally { loading--; }
            if (loading > 0) return;
            List<Component> list = pending;
            pending = new List<Component>();
            foreach (Component c in list)
                if (c is MonoBehaviour b && !b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) Wake(b);
        }

        public static void Press(KeyCode key) { keys.Add(key); }
        public static void Click(string label) { clicks.Add(label); }

        /// <summary>A contact between the colliders of a and b begins: Enter at the next physics step.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            if (ca == null || cb == null) { Debug.LogWarning("no collider on " + (ca == null ? a.name : b.name)); return; }
            contacts.Add(new Contact { a = ca, b = cb, trigger = ca.isTrigger || cb.isTrigger });
        }

        public static void Leave(GameObject a, GameObject b)
        {
            foreach (Contact c in contacts.ToArray())
                if ((c.a.gameObject == a && c.b.gameObject == b) || (c.a.gameObject == b && c.b.gameObject == a)) End(c);
        }

        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n && !Quitting; i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Live())
                if (!b.started) { b.started = true; Send(b, "Start"); }
            Each("FixedUpdate");
            Physics();
            Each("Update");
            foreach (var i in invokes.ToArray())
                if (i.due <= time + 1e-6 && invokes.Remove(i) && i.who) Send(i.who, i.what);
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && (!co.owner || !co.owner.gameObject.activeInHierarchy)) co.done = true;
                if (!co.done && Ready(co)) Advance(co);
            }
            coroutines.RemoveAll(co => co.done);
            Visibility();
            Each("OnGUI");
            keys.Clear();
            clicks.Clear();
            foreach (var d in doomed.ToArray())
                if (d.due <= time + 1e-6 && doomed.Remove(d)) DestroyNow(d.what);
            if (nextLevel != null)
            {
                string level = nextLevel;
                nextLevel = null;
                foreach (GameObject g in objects.ToArray())
                    if (g.transform.parent == null && !g.kept) DestroyNow(g);
                Load(level);
            }
        }

        // ---- messages ----

        internal static MethodInfo Method(Type t, string name)
        {
            if (!methods.TryGetValue((t, name), out MethodInfo m))
            {
                for (Type k = t; m == null && k != null && k != typeof(MonoBehaviour); k = k.BaseType)
                    m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(t, name)] = m;
            }
            return m;
        }

        /// <summary>Calls a message on one behaviour. An exception is logged and play goes on.</summary>
        internal static void Send(MonoBehaviour b, string name, object arg = null)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return;
            ParameterInfo[] ps = m.GetParameters();
            try
            {
                if (ps.Length == 1 && arg is string s && ps[0].ParameterType != typeof(string))
                    arg = Convert.ChangeType(s, ps[0].ParameterType, CultureInfo.InvariantCulture);
                m.Invoke(b, ps.Length == 0 ? null : new[] { arg });
            }
            catch (Exception e) { Log(b.GetType().Name + "." + name, e is TargetInvocationException ? e.InnerException : e); }
        }

        static void Log(string where, Exception e)
        {
            Console.WriteLine(e.GetType().Name + " in " + where + ": " + e.Message + " " + e.StackTrace.Split('\n')[0].Trim());
        }

        internal static void Message(GameObject g, string name, object arg = null)
        {
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour b && b.isActiveAndEnabled) Send(b, name, arg);
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (GameObject g in objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour b && b.isActiveAndEnabled) yield return b;
        }

        static void Each(string name)
        {
            foreach (MonoBehaviour b in Live())
                if (b.started) Send(b, name);
        }

        static void Wake(MonoBehaviour b)
        {
            b.awoken = true;
            Send(b, "Awake");
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void Added(Component c)
        {
            if (loading > 0) pending.Add(c);
            else if (c is MonoBehaviour b && c.gameObject.activeInHierarchy) Wake(b);
        }

        /// <summary>g's place in the hierarchy went active or inactive: OnEnable / OnDisable down it.</summary>
        internal static void Activation(GameObject g, bool on)
        {
            if (loading > 0) return;
            foreach (Component c in g.components.ToArray())
            {
                if (c is Renderer r) r.visible = false;
                if (!(c is MonoBehaviour b)) continue;
                if (on && !b.awoken) Wake(b);
                else if (b.enabled && b.awoken) Send(b, on ? "OnEnable" : "OnDisable");
                if (!on) Stop(b, null);
            }
            foreach (Transform t in g.transform.children.ToArray())
                if (t.gameObject.activeSelf) Activation(t.gameObject, on);
        }

        internal static void Enabled(MonoBehaviour b, bool on)
        {
            if (b.awoken && b.gameObject.activeInHierarchy) Send(b, on ? "OnEnable" : "OnDisable");
        }

        // ---- destroy ----

        internal static void Destroy(Object o, float delay)
        {
            doomed.Add((o, time + delay));
        }

        static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy) Activation(g, false);
                g.destroyed = true;
                foreach (Transform t in g.transform.children.ToArray()) DestroyNow(t.gameObject);
                g.transform.parent = null;
                foreach (Component c in g.components.ToArray()) DestroyNow(c);
                objects.Remove(g);
                return;
            }
            Component k = (Component)o;
            if (k is MonoBehaviour b)
            {
                if (b.isActiveAndEnabled && b.awoken) Send(b, "OnDisable");
                Stop(b, null);
                if (b.awoken) Send(b, "OnDestroy");
            }
            k.gameObject.components.Remove(k);
            k.destroyed = true;
        }

        // ---- Invoke and coroutines ----

        internal static void Invoke(MonoBehaviour b, string name, float delay) { invokes.Add((b, name, time + delay)); }

        internal static void CancelInvoke(MonoBehaviour b, string name)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.who, b) && (name == null || i.what == name));
        }

        internal static Coroutine Start(MonoBehaviour b, IEnumerator routine, string name)
        {
            Coroutine co = new Coroutine { owner = b, name = name, routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void Stop(MonoBehaviour b, string name)
        {
            foreach (Coroutine co in coroutines)
                if (ReferenceEquals(co.owner, b) && (name == null || co.name == name)) co.done = true;
        }

        static void Advance(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
            }
            catch (Exception e) { Log("a coroutine of " + co.owner.GetType().Name, e); co.done = true; return; }
            co.wait = co.routine.Current;
            co.frame = frame;
            if (co.wait is WaitForSeconds w) co.until = time + w.seconds;
        }

        static bool Ready(Coroutine co)
        {
            if (co.wait is WaitForSeconds) return time >= co.until - 1e-6;
            if (co.wait is Coroutine other) return other.done;
            if (co.wait is WWW www) return www.Finish();
            return frame > co.frame;
        }

        // ---- contacts, gravity, visibility ----

        class Contact
        {
            public Collider2D a, b;
            public bool trigger, entered;

            public bool Over()
            {
                return !Alive(a) || !Alive(b) || (!trigger && entered && (Up(a) || Up(b)));
            }

            static bool Alive(Collider2D c) { return c && c.enabled && c.gameObject.activeInHierarchy; }

            static bool Up(Collider2D c)
            {
                Rigidbody2D r = Body(c);
                return r != null && r.velocity.y > 0;
            }

            public void Send(string message)
            {
                if (a.gameObject.activeInHierarchy) Message(a.gameObject, message, trigger ? b : (object)new Collision2D(b));
                if (b.gameObject.activeInHierarchy) Message(b.gameObject, message, trigger ? a : (object)new Collision2D(a));
            }
        }

        static Rigidbody2D Body(Collider2D c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                Rigidbody2D r = t.GetComponent<Rigidbody2D>();
                if (r != null) return r;
            }
            return null;
        }

        static void End(Contact c)
        {
            contacts.Remove(c);
            if (c.entered) c.Send(c.trigger ? "OnTriggerExit2D" : "OnCollisionExit2D");
        }

        static void Physics()
        {
            foreach (Contact c in contacts.ToArray())
                if (c.Over()) End(c);
            HashSet<Rigidbody2D> held = new HashSet<Rigidbody2D>();
            foreach (Contact c in contacts.ToArray())
            {
                if (!contacts.Contains(c)) continue;
                if (!c.trigger)
                    foreach (Rigidbody2D r in new[] { Body(c.a), Body(c.b) })
                        if (r != null && !r.isKinematic)
                        {
                            if (!c.entered) r.velocity = Vector2.zero;
                            held.Add(r);
                        }
                string phase = c.entered ? "Stay2D" : "Enter2D";
                c.entered = true;
                c.Send((c.trigger ? "OnTrigger" : "OnCollision") + phase);
            }
            foreach (GameObject g in objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (Rigidbody2D r in g.components.OfType<Rigidbody2D>())
                        if (!r.isKinematic && !held.Contains(r))
                            r.velocity = new Vector2(r.velocity.x, r.velocity.y - 9.81f * r.gravityScale * Time.deltaTime);
        }

        static void Visibility()
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            Vector3 c = cam.transform.position;
            foreach (GameObject g in objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (Renderer r in g.components.OfType<Renderer>().ToArray())
                    {
                        Vector3 p = r.transform.position;
                        bool seen = r.enabled && Math.Abs(p.x - c.x) <= 6.4f && Math.Abs(p.y - c.y) <= 3.6f;
                        if (seen == r.visible || !g.activeInHierarchy) continue;
                        r.visible = seen;
                        Message(g, seen ? "OnBecameVisible" : "OnBecameInvisible");
                    }
        }
    }
}
