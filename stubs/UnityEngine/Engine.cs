// Stand-in for the Unity engine, written for this project: the player loop. One frame runs the
// Starts not yet run, then physics with its trigger messages, then Update, then due Invokes (on
// game time) and coroutines (on real time); then destroyed objects leave and a scene asked for is
// built by the start's builder for that name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1 / 60f;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        /// <summary>True from a scene's load until its first frame has run.</summary>
        public static bool fresh;
        /// <summary>Game time: it stands still while timeScale is 0.</summary>
        internal static double clock;
        /// <summary>Real time, for coroutines' waits.</summary>
        static double realClock;
        internal static string pending;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(double due, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();
        static readonly List<(double due, MonoBehaviour target, IEnumerator routine)> coroutines = new List<(double, MonoBehaviour, IEnumerator)>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static void Load(string name)
        {
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            touching.Clear();
            pending = null;
            scene = name;
            scenes[name]();
            fresh = true;
        }

        public static void Frame()
        {
            fresh = false;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            // Physics runs once per frame on the frame's time step here, while Unity runs it on
            // its own fixed step, which may run several times or not at all in a frame.
            Physics();
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
            }
            clock += FrameTime * Time.timeScale;
            foreach (var due in invokes.Where(i => i.due <= clock + 1e-6).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(due);
                if (!due.target.gameObject.Dead) Call(due.target, due.method);
            }
            realClock += FrameTime;
            foreach (var due in coroutines.Where(c => c.due <= realClock + 1e-6).ToList())
            {
                coroutines.Remove(due);
                if (!due.target.gameObject.Dead) Step(due.target, due.routine);
            }
            objects.RemoveAll(g => g.Dead);
            if (pending != null) Load(pending);
        }

        /// <summary>Takes an object and its children out of the scene, to be copied by Instantiate.</summary>
        public static GameObject Template(GameObject original)
        {
            objects.Remove(original);
            foreach (Transform child in original.transform.children) Template(child.gameObject);
            return original;
        }

        /// <summary>Copies the object with its children; references to the original's parts point at the copy's.</summary>
        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<object, object>();
            GameObject copy = Clone(original, map);
            copy.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
            {
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(c);
                        if (value != null && map.TryGetValue(value, out object part)) f.SetValue(c, part);
                    }
                }
            }
            return copy;
        }

        static GameObject Clone(GameObject original, Dictionary<object, object> map)
        {
            var copy = (GameObject)original.Clone();
            map[original] = copy;
            copy.components = new List<Component>();
            foreach (Component c in original.components)
            {
                // MemberwiseClone copies every field and leaves lists, arrays and dictionaries
                // shared with the original. Unity copies serialized fields only and gives the rest
                // their defaults.
                var part = (Component)c.Clone();
                part.gameObject = copy;
                if (part is MonoBehaviour b) b.started = false;
                map[c] = part;
                copy.components.Add(part);
            }
            copy.transform = (Transform)map[original.transform];
            copy.transform.children = original.transform.children.Select(child => Clone(child.gameObject, map).transform).ToList();
            objects.Add(copy);
            return copy;
        }

        internal static void Step(MonoBehaviour target, IEnumerator routine)
        {
            // Only WaitForSecondsRealtime waits here; any other yielded value resumes with no
            // wait, where Unity honours its other yield instructions.
            if (routine.MoveNext()) coroutines.Add((realClock + ((routine.Current as WaitForSecondsRealtime)?.seconds ?? 0), target, routine));
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Call(MonoBehaviour target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, AnyInstance)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static (Vector2 min, Vector2 max) Bounds(BoxCollider2D box)
        {
            Vector3 centre = box.transform.position, scale = box.transform.localScale;
            var half = new Vector2(Math.Abs(box.size.x * scale.x) / 2, Math.Abs(box.size.y * scale.y) / 2);
            return (new Vector2(centre.x - half.x, centre.y - half.y), new Vector2(centre.x + half.x, centre.y + half.y));
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            var (amin, amax) = Bounds(a);
            var (bmin, bmax) = Bounds(b);
            return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y;
        }

        /// <summary>Bodies fall and land on top of solid boxes that have no body; triggers send their messages.</summary>
        static void Physics()
        {
            float dt = Time.timeScale * FrameTime;
            List<GameObject> live = objects.Where(g => g.activeInHierarchy).ToList();
            List<BoxCollider2D> boxes = live.SelectMany(g => g.components.OfType<BoxCollider2D>()).ToList();
            List<BoxCollider2D> floors = boxes.Where(b => !b.isTrigger && b.GetComponent<Rigidbody2D>() == null).ToList();
            foreach (Rigidbody2D body in live.SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
            {
                if (dt == 0) break;
                body.velocity.y -= 9.81f * body.gravityScale * dt;
                float fall = body.velocity.y * dt;
                body.transform.position += (Vector3)(body.velocity * dt);
                foreach (BoxCollider2D solid in body.gameObject.components.OfType<BoxCollider2D>().Where(b => !b.isTrigger))
                {
                    foreach (BoxCollider2D floor in floors)
                    {
                        float bottom = Bounds(solid).min.y, top = Bounds(floor).max.y;
                        if (body.velocity.y <= 0 && bottom - fall >= top - 0.01f && Overlap(solid, floor))
                        {
                            body.transform.position += new Vector3(0, top - bottom, 0);
                            float slide = body.velocity.x * (1 - 12 * dt);
                            body.velocity = new Vector2(Math.Abs(slide) < 0.1f ? 0 : slide, 0);
                        }
                    }
                }
            }
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    // Any overlapping pair with a trigger gets messages here without needing a
                    // Rigidbody2D, and no OnTriggerStay2D is sent. Unity needs a Rigidbody2D on
                    // one side.
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && Overlap(boxes[i], boxes[j])) now.Add((boxes[i], boxes[j]));
                }
            }
            foreach (var (a, b) in now.Except(touching).ToList())
            {
                Send(a, "OnTriggerEnter2D", b);
                Send(b, "OnTriggerEnter2D", a);
            }
            foreach (var (a, b) in touching.Except(now).ToList())
            {
                Send(a, "OnTriggerExit2D", b);
                Send(b, "OnTriggerExit2D", a);
            }
            touching = now;
        }

        static void Send(Collider2D to, string message, Collider2D other)
        {
            if (to.gameObject.Dead || !to.gameObject.activeInHierarchy) return;
            foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(b, message, other);
        }
    }
}
