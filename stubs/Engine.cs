// Stand-in for the engine's host side: the scene's objects, the frame loop and plain 2D physics
// (gravity and velocity, box contacts; no collision response, rotation or rendering).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

        internal static void Clear()
        {
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            touching.Clear();
        }

        // Calls a script's method by name, as the engine does, private ones included.
        static void Call(MonoBehaviour script, string method, params object[] args) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);

        static void Send(GameObject target, string method, params object[] args)
        {
            foreach (var script in target.GetComponents<MonoBehaviour>()) Call(script, method, args);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            // Any yield other than WaitForSeconds, such as null, is due at once, so a routine
            // started during Update resumes later in the same frame; Unity waits for the next
            // frame.
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        public static void Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var live = objects.Where(o => o.activeSelf).ToList();
            foreach (var script in live.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => !s.started).ToList())
            {
                script.started = true;
                Call(script, "Awake");
                Call(script, "Start");
            }
            foreach (var o in live) Send(o, "FixedUpdate");
            foreach (var body in live.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.velocity = body.velocity + new Vector2(0, -9.81f * body.gravityScale * deltaTime);
                body.transform.Translate(body.velocity.x * deltaTime, body.velocity.y * deltaTime, 0);
            }
            var boxes = live.Where(o => o.GetComponent<BoxCollider2D>() != null).ToList();
            var now = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    GameObject a = boxes[i], b = boxes[j];
                    Vector3 pa = a.transform.position, pb = b.transform.position;
                    Vector2 sa = a.GetComponent<BoxCollider2D>().size, sb = b.GetComponent<BoxCollider2D>().size;
                    // Any two box colliders report contacts here, even when neither has a
                    // Rigidbody2D; Unity needs a body on at least one of them.
                    if (System.Math.Abs(pa.x - pb.x) >= (sa.x + sb.x) / 2 || System.Math.Abs(pa.y - pb.y) >= (sa.y + sb.y) / 2) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b });
                    Send(b, "OnCollisionEnter2D", new Collision2D { gameObject = a });
                }
            touching = now;
            foreach (var o in live) Send(o, "Update");
            foreach (var r in routines.Where(r => r.due <= Time.time).ToList())
            {
                routines.Remove(r);
                Resume(r.owner, r.routine);
            }
            foreach (var o in doomed.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList())
            {
                doomed.Remove(o);
                objects.Remove(o);
                routines.RemoveAll(r => r.owner.gameObject == o);
            }
        }
    }
}
