// A stand-in for the game engine: the host's side of it. The frame loop, scene loading, messages,
// coroutines, trigger contacts and the input that the host feeds in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each frame lasts a fixed 0.02 seconds scaled by Time.timeScale, and Step sends
        /// FixedUpdate exactly once per frame, unlike Unity, where frame length varies and
        /// FixedUpdate can run several times or not at all in one frame.
        /// </summary>
        public const float frame = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        public static int scene = -1;
        internal static double now;
        internal static int frames, next = -1;
        internal static readonly Dictionary<GameObject, double> doomed = new Dictionary<GameObject, double>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static MonoBehaviour pointer;

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal double until;
            internal int frame;
        }

        public static void Register(int index, Action build) => builders[index] = build;

        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            touching.Clear();
            held.Clear();
            pressed.Clear();
            now = 0;
            frames = 0;
            scene = next = -1;
            quit = false;
            pointer = null;
            Time.timeScale = 1;
        }

        // Every object not kept by DontDestroyOnLoad goes, then the builder of the scene runs.
        public static void Load(int index)
        {
            foreach (var o in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
                Kill(o);
            scene = index;
            next = -1;
            if (builders.TryGetValue(index, out Action build))
                build();
            else
                Debug.LogError("Scene " + index + " is not in the build");
        }

        // A prefab stays out of the running scene until it is copied in.
        public static void Prefab(GameObject o)
        {
            objects.Remove(o);
            foreach (var child in o.transform.children)
                Prefab(child.gameObject);
        }

        public static void Hold(KeyCode key)
        {
            held.Add(key);
            pressed.Add(key);
        }

        public static void Release(KeyCode key) => held.Remove(key);

        // A press goes to the last active component under the point that takes pointer events;
        // drag and release go to the one that took the press.
        public static void Touch(Vector2 p)
        {
            // A press is matched by the RectTransform's bounds alone, unlike Unity's event system,
            // which raycasts against graphics.
            pointer = Behaviours().LastOrDefault(b => b is IPointerDownHandler && b.transform is RectTransform r
                && Math.Abs(p.x - r.position.x) <= r.sizeDelta.x / 2 && Math.Abs(p.y - r.position.y) <= r.sizeDelta.y / 2);
            (pointer as IPointerDownHandler)?.OnPointerDown(new PointerEventData { position = p });
        }

        public static void Drag(Vector2 p) => (pointer as IDragHandler)?.OnDrag(new PointerEventData { position = p });

        public static void Lift(Vector2 p)
        {
            (pointer as IPointerUpHandler)?.OnPointerUp(new PointerEventData { position = p });
            pointer = null;
        }

        // One frame. The host's input runs after Start, where the engine's event system works.
        public static void Step(Action input = null)
        {
            frames++;
            Time.deltaTime = frame * Time.timeScale;
            now += Time.deltaTime;
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            input?.Invoke();
            foreach (var b in Behaviours())
                Send(b, "FixedUpdate");
            foreach (var c in Active().SelectMany(o => o.components))
                c.Move(Time.deltaTime);
            Triggers();
            foreach (var b in Behaviours().Where(b => b.started))
                Send(b, "Update");
            foreach (var r in routines.Where(r => r.frame < frames && now + 1e-6 >= r.until).ToList())
            {
                routines.Remove(r);
                Resume(r);
            }
            foreach (var d in doomed.Where(d => d.Value <= now + 1e-6).ToList())
            {
                doomed.Remove(d.Key);
                Kill(d.Key);
            }
            pressed.Clear();
            if (next >= 0)
                Load(next);
        }

        internal static void Resume(Routine r)
        {
            bool more = false;
            Guard(() => more = !r.owner.destroyed && r.body.MoveNext());
            if (!more)
                return;
            r.until = now + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
            r.frame = frames;
            routines.Add(r);
        }

        /// <summary>
        /// Any two overlapping active boxes send OnTriggerEnter2D to each other's scripts once,
        /// when the overlap begins, with no trigger collider or Rigidbody2D required, unlike Unity,
        /// which needs both; no stay or exit message is sent here.
        /// </summary>
        static void Triggers()
        {
            var boxes = Active().SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();
            var overlapping = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    if (Math.Abs(d.x) >= (a.size.x + b.size.x) / 2 || Math.Abs(d.y) >= (a.size.y + b.size.y) / 2)
                        continue;
                    overlapping.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Send(m, "OnTriggerEnter2D", b);
                    foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Send(m, "OnTriggerEnter2D", a);
                }
            touching = overlapping;
        }

        static List<GameObject> Active() => objects.Where(o => !o.destroyed && o.activeInHierarchy).ToList();

        static List<MonoBehaviour> Behaviours() => Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // Messages are called by name, public or not, on active objects only.
        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && !b.destroyed && b.gameObject.activeInHierarchy)
                Guard(() => m.Invoke(b, args));
        }

        // A script's exception is logged and the frame goes on, as in the engine.
        static void Guard(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                Debug.LogError((e is TargetInvocationException ? e.InnerException : e).ToString());
            }
        }

        static void Kill(GameObject o)
        {
            o.destroyed = true;
            foreach (var c in o.components)
                c.destroyed = true;
            foreach (var child in o.transform.children.ToList())
                Kill(child.gameObject);
            o.transform.parentTransform?.children.Remove(o.transform);
            objects.Remove(o);
        }
    }
}
