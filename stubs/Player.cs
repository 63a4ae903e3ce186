// A stand-in for the Unity engine, not Unity: the player's loop, physics 2D, coroutines and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        public static Action[] scenes; //the build order: each makes its scene's objects
        public static int scene, next = -1;
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroying = new List<GameObject>();
        static List<(Component owner, IEnumerator routine, float resume)> routines = new List<(Component, IEnumerator, float)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static int frame;

        //the old scene's objects are gone, the new ones are awoken once all of them exist
        public static void Load(int index)
        {
            foreach (GameObject o in objects)
            {
                Gone(o);
            }
            objects.Clear();
            routines.Clear();
            touching.Clear();
            scene = index;
            scenes[index]();
            foreach (GameObject o in objects.ToArray())
            {
                Awake(o);
            }
        }

        //one frame of one fixed step
        public static void Step()
        {
            frame++;
            Time.fixedTime = frame * Time.fixedDeltaTime;
            foreach (MonoBehaviour b in Live())
            {
                if (!b.started)
                {
                    Awake(b.gameObject);
                    b.started = true;
                    Send(b, "Start");
                }
            }
            // FixedUpdate and Update run once each per step here; in Unity the fixed steps and
            // frames run at separate rates.
            Call("FixedUpdate");
            Physics();
            Call("Update");
            // Routines started earlier in this step with a yield of null resume here in the same
            // step; Unity resumes them in the next frame.
            foreach ((Component owner, IEnumerator routine, float resume) r in routines.ToArray())
            {
                // Coroutines of an inactive object wait here and resume when it is active again;
                // Unity stops them when the object is deactivated.
                if (r.owner.gameObject.activeInHierarchy && Time.fixedTime >= r.resume - 0.0001f)
                {
                    routines.Remove(r);
                    Run(r.owner, r.routine);
                }
            }
            Call("LateUpdate");
            foreach (GameObject g in destroying)
            {
                foreach (GameObject child in objects.ToArray())
                {
                    if (child.transform.IsChildOf(g.transform))
                    {
                        Gone(child);
                        objects.Remove(child);
                    }
                }
            }
            destroying.Clear();
            Input.last = new HashSet<KeyCode>(Input.held);
            if (next >= 0)
            {
                Load(next);
                next = -1;
            }
        }

        /// <summary>
        /// No OnDisable or OnDestroy is sent here, while Unity calls OnDestroy on each behaviour of
        /// a destroyed object.
        /// </summary>
        static void Gone(GameObject o)
        {
            o.destroyed = true;
            foreach (Component c in o.components)
            {
                c.destroyed = true;
            }
            routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, o));
        }

        internal static void Awake(GameObject o)
        {
            if (!o.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in o.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            }
        }

        //runs a coroutine up to its next yield
        internal static void Run(Component owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                routines.Add((owner, routine, Time.fixedTime + (wait == null ? 0 : wait.seconds)));
            }
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject o in objects)
            {
                foreach (Component c in o.components)
                {
                    if (c is MonoBehaviour && o.activeInHierarchy)
                    {
                        live.Add((MonoBehaviour)c);
                    }
                }
            }
            return live;
        }

        static void Call(string message)
        {
            foreach (MonoBehaviour b in Live())
            {
                if (b.started && b.gameObject.activeInHierarchy)
                {
                    Send(b, message);
                }
            }
        }

        //calls a method by name, private ones too
        static void Send(Component c, string message, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && m.GetParameters().Length == args.Length)
            {
                m.Invoke(c, args);
            }
        }

        //sent to every behaviour of an object
        internal static void SendMessage(GameObject o, string message, params object[] args)
        {
            foreach (Component c in o.components.ToArray())
            {
                if (c is MonoBehaviour && o.activeInHierarchy)
                {
                    Send(c, message, args);
                }
            }
        }

        //bodies move, and colliders that begin or stop overlapping, one of them with a body, are told so
        static void Physics()
        {
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject o in objects.ToArray())
            {
                Rigidbody2D rb = o.GetComponent<Rigidbody2D>();
                if (rb != null && o.activeInHierarchy)
                {
                    rb.Step();
                }
                Collider2D collider = o.GetComponent<Collider2D>();
                if (collider != null)
                {
                    colliders.Add(collider);
                }
            }
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null)
                    {
                        continue;
                    }
                    bool overlap = a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy && a.Overlaps(b);
                    // Every overlap is reported as a trigger here; Unity sends trigger messages
                    // only when a collider is a trigger and collision messages otherwise.
                    if (overlap && touching.Add((a, b)))
                    {
                        SendMessage(a.gameObject, "OnTriggerEnter2D", b);
                        SendMessage(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else if (!overlap && touching.Remove((a, b)))
                    {
                        SendMessage(a.gameObject, "OnTriggerExit2D", b);
                        SendMessage(b.gameObject, "OnTriggerExit2D", a);
                    }
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        //loaded at the end of the frame
        public static void LoadScene(int sceneBuildIndex)
        {
            Player.next = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Player.scene };
        }
    }
}
