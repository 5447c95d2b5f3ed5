// Stand-in for the engine's own loop, which the example and the tests call: it runs frames of the
// scene that the scripts live in (Awake, Start, Update, coroutines, Destroy and time).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;
        public static readonly List<GameObject> objects = new();
        internal static readonly List<Object> doomed = new();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new();

        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Debug.logs.Clear();
        }

        // Runs the routine up to its next yield; WaitForSeconds waits scaled time.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        static bool Runs(MonoBehaviour b) => b.enabled && b.gameObject.active && b;

        public static void Frame()
        {
            // Each frame advances a fixed 0.02 s times timeScale, unlike Unity, where deltaTime
            // follows real frame time.
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            var behaviours = new List<MonoBehaviour>();
            foreach (var o in objects.ToArray())
                foreach (var c in o.components)
                    if (c is MonoBehaviour b) behaviours.Add(b);
            foreach (var b in behaviours)
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    if (b.Call("Start") is IEnumerator routine) b.StartCoroutine(routine);
                }
            foreach (var b in behaviours)
                if (Runs(b)) b.Call("Update");
            foreach (var r in routines.ToArray())
                if (Time.time >= r.wake && r.owner)
                {
                    routines.Remove(r);
                    Resume(r.owner, r.routine);
                }
            foreach (var o in doomed)
            {
                o.destroyed = true;
                if (o is Component c) c.gameObject.components.Remove(c);
            }
            doomed.Clear();
            Input.down.Clear();
            Input.up.Clear();
            // Touches are dropped after one frame, unlike Unity, which keeps reporting a finger
            // until it lifts.
            Input.touches = System.Array.Empty<Touch>();
        }

        public static void Run(float seconds)
        {
            for (int n = (int)System.MathF.Round(seconds / Step); n > 0; n--) Frame();
        }
    }
}
