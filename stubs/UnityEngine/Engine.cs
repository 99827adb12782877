// Stand-in for the Unity engine, not the engine: the frame loop that the scripts rely on. The start
// runs it one Frame() at a time.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<Transform> roots = new List<Transform>();
        public static int frameCount;
        public static bool quit;
        internal static double time;
        internal static List<GameObject> doomed = new List<GameObject>();
        internal static string nextScene;
        static bool building;
        static List<(Collider2D, Collider2D)> contacts = new List<(Collider2D, Collider2D)>();

        internal class Routine
        {
            public IEnumerator enumerator;
            public double until;
        }

        public static void Frame()
        {
            frameCount++;
            time += Time.deltaTime;
            foreach (MonoBehaviour b in behaviours())
            {
                if (b.awoken && !b.started)
                {
                    b.started = true;
                    call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours())
            {
                if (b.started && b.gameObject.activeInHierarchy)
                    call(b, "Update");
            }
            foreach (MonoBehaviour b in behaviours())
            {
                foreach (Routine r in b.routines.ToArray())
                {
                    if (time >= r.until - 1e-4 && b.routines.Contains(r))
                        resume(b, r);
                }
            }
            touch();
            // Destroyed objects are only taken out of the hierarchy here, after every Update and
            // coroutine of the frame. No OnDisable or OnDestroy is called, unlike Unity, which
            // calls both.
            foreach (GameObject go in doomed)
                go.transform.siblings().Remove(go.transform);
            doomed.Clear();
            if (nextScene != null)
                load();
        }

        // The active objects below a level of the hierarchy, parents before their children.
        public static List<GameObject> active(List<Transform> level)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (Transform t in level.ToArray())
            {
                if (t.gameObject.activeSelf)
                {
                    found.Add(t.gameObject);
                    found.AddRange(active(t.children));
                }
            }
            return found;
        }

        static List<MonoBehaviour> behaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject go in active(roots))
                found.AddRange(go.components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c));
            return found;
        }

        internal static void awake(GameObject go)
        {
            if (building || !go.activeInHierarchy)
                return;
            List<GameObject> objects = active(go.transform.children);
            objects.Insert(0, go);
            foreach (GameObject o in objects)
            {
                foreach (Component c in o.components.ToArray())
                {
                    if (c is MonoBehaviour b && !b.awoken)
                    {
                        b.awoken = true;
                        call(b, "Awake");
                    }
                }
            }
        }

        internal static void resume(MonoBehaviour b, Routine r)
        {
            if (!r.enumerator.MoveNext())
                b.routines.Remove(r);
            else if (r.enumerator.Current is WaitForSeconds wait)
                r.until = time + wait.seconds;
            else
                r.until = time + Time.deltaTime / 2;
        }

        internal static bool call(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
            return m != null;
        }

        // Calls OnTriggerEnter2D on both sides of each pair of colliders that began to overlap.
        static void touch()
        {
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject go in active(roots))
            {
                if (go.GetComponent<Collider2D>() != null)
                    colliders.Add(go.GetComponent<Collider2D>());
            }
            List<(Collider2D, Collider2D)> now = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector3 p = a.transform.position, q = b.transform.position;
                    // Any two active colliders meet when their boxes overlap, and each side gets
                    // OnTriggerEnter2D. Unity sends that message only when one collider is a
                    // trigger and one has a Rigidbody2D, and it also sends stay and exit messages,
                    // which are never sent here.
                    if (System.Math.Abs(p.x - q.x) * 2 >= a.size.x + b.size.x || System.Math.Abs(p.y - q.y) * 2 >= a.size.y + b.size.y)
                        continue;
                    now.Add((a, b));
                    if (!contacts.Contains((a, b)) && !contacts.Contains((b, a)))
                    {
                        enter(a, b);
                        enter(b, a);
                    }
                }
            }
            contacts = now;
        }

        static void enter(Collider2D self, Collider2D other)
        {
            foreach (Component c in self.gameObject.components.ToArray())
            {
                if (c is MonoBehaviour b)
                    call(b, "OnTriggerEnter2D", other);
            }
        }

        // Everything is destroyed, then the scene's builder makes its objects, which all wake.
        static void load()
        {
            string scene = nextScene;
            nextScene = null;
            roots.Clear();
            contacts.Clear();
            building = true;
            SceneManagement.SceneManager.builders[scene]();
            building = false;
            foreach (Transform t in roots.ToArray())
                awake(t.gameObject);
        }
    }
}
