// Stand-in for the Unity engine: only what src/ and the example call. Nothing is drawn; the only
// physics is trigger contact.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public float magnitude => (float)System.Math.Sqrt(x * x + y * y + z * z);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    // Held as the rotated right, up and forward axes.
    public struct Quaternion
    {
        Vector3 r, u, f;
        internal static readonly Quaternion identity = LookRotation(Vector3.forward);

        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward.magnitude == 0) return identity;
            Vector3 f = forward * (1 / forward.magnitude);
            Vector3 r = new Vector3(f.z, 0, -f.x); // world up x forward
            r = r * (1 / r.magnitude);
            Vector3 u = new Vector3(f.y * r.z - f.z * r.y, f.z * r.x - f.x * r.z, f.x * r.y - f.y * r.x);
            return new Quaternion { r = r, u = u, f = f };
        }

        public static Vector3 operator *(Quaternion q, Vector3 v) => q.r * v.x + q.u * v.y + q.f * v.z;
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public void Translate(Vector3 v) { position = position + rotation * v; }
    }

    public class Object
    {
        public static void Destroy(GameObject obj) { Engine.destroyed.Add(obj); }

        public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() => Engine.scene.SelectMany(o => o.components).OfType<T>().ToArray();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy keeps the original's name, where Unity appends "(Clone)" to it.
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.transform = new Transform { position = position, rotation = rotation };
            foreach (var c in original.components) copy.Add((Component)c.MemberwiseClone());
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string name, tag;
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        // A prefab is an asset: it stays out of the scene.
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            if (!prefab) Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c) { c.gameObject = this; components.Add(c); return c; }

        /// <summary>
        /// Any tag string is accepted and no match gives null; Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal List<Repeat> invokes;
        internal class Repeat { public string method; public double due; public float rate; }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            (invokes ??= new List<Repeat>()).Add(new Repeat { method = methodName, due = Time.timeAsDouble + time, rate = repeatRate });
        }

        // Script methods are found by name, whatever their access.
        internal void Send(string method, params object[] args)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }

        internal void RunDueInvokes()
        {
            foreach (var r in invokes ?? new List<Repeat>())
                for (; r.due <= Time.timeAsDouble; r.due += r.rate) Send(r.method);
        }
    }

    public class Collider : Component { }
    public class SphereCollider : Collider { public float radius = 0.5f; }
    public class Rigidbody : Component { }

    // Orthographic, looking straight down; an 800 by 600 screen with an orthographic size of 20 gives
    // 15 pixels to a unit.
    public class Camera : Component
    {
        /// <summary>
        /// Takes the first Camera in the scene whatever its tag; Unity's Camera.main wants an
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - 400) / 15, c.y - p.z, c.z + (p.y - 300) / 15);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static double timeAsDouble; // at the start of the frame
    }

    public enum KeyCode { Mouse0 }

    // Holds what the example sets; keys pressed are cleared after the frame.
    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        /// <summary>
        /// Gives the value as set, with no smoothing, and 0 for a name never set; Unity smooths
        /// keyboard axes and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
        public static int Range(int min, int max) => random.Next(min, max);
    }

    // The player loop.
    public static class Engine
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static HashSet<GameObject> destroyed = new HashSet<GameObject>();

        public static void Reset()
        {
            scene.Clear();
            Time.timeAsDouble = 0;
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            // Objects made during this frame start running in the next one.
            var components = scene.SelectMany(o => o.components).ToList();
            var scripts = components.OfType<MonoBehaviour>().ToList();
            foreach (var s in scripts.Where(s => !s.started))
            {
                s.started = true;
                s.Send("Start");
            }
            foreach (var s in scripts) s.Send("Update");
            foreach (var s in scripts) s.RunDueInvokes();
            foreach (var s in scripts) s.Send("LateUpdate");

            // Overlapping pairs get OnTriggerEnter again on every frame and need no trigger flag;
            // Unity sends it once as contact begins, only where a collider is a trigger, and runs
            // physics before Update rather than after LateUpdate.
            var colliders = components.OfType<SphereCollider>().ToList();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (Touch(colliders[i], colliders[j]))
                    {
                        Send(colliders[i].gameObject, "OnTriggerEnter", colliders[j]);
                        Send(colliders[j].gameObject, "OnTriggerEnter", colliders[i]);
                    }

            foreach (var o in destroyed)
            {
                scene.Remove(o);
                Send(o, "OnDestroy");
            }
            destroyed.Clear();
            Input.keysDown.Clear();
            Time.timeAsDouble += deltaTime;
        }

        static bool Touch(SphereCollider a, SphereCollider b) =>
            a.gameObject.components.Concat(b.gameObject.components).OfType<Rigidbody>().Any()
            && (a.transform.position - b.transform.position).magnitude <= a.radius + b.radius;

        static void Send(GameObject o, string method, params object[] args)
        {
            foreach (var s in o.components.OfType<MonoBehaviour>()) s.Send(method, args);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}
