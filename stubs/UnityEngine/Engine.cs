// Stand-in for the Unity engine: the scene's objects and the host's frame loop that drives the scripts.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> pending = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        // Each frame: Start, FixedUpdate and the physics step (fixedSteps times: more in a slow frame),
        // Update, then the pending destroys. A disabled behaviour gets no FixedUpdate or Update.
        public static void Step(int frames, int fixedSteps = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                var live = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
                foreach (var behaviour in live.Where(started.Add).ToList()) Call(behaviour, "Start");
                for (int step = 0; step < fixedSteps; step++)
                {
                    foreach (var behaviour in live.Where(b => b.enabled)) Call(behaviour, "FixedUpdate");
                    foreach (var body in objects.SelectMany(o => o.components.OfType<Rigidbody>()).Where(b => !b.isKinematic))
                    {
                        if (body.useGravity) body.velocity += new Vector3(0, -9.81f, 0) * Time.fixedDeltaTime;
                        body.transform.position += body.velocity * Time.fixedDeltaTime;
                    }
                }
                foreach (var behaviour in live.Where(b => b.enabled)) Call(behaviour, "Update");
                foreach (var o in pending.ToList()) Remove(o);
                pending.Clear();
                Input.mouseButtonDown = false;
            }
        }

        internal static void Remove(GameObject o)
        {
            if (!objects.Remove(o)) return;
            foreach (var behaviour in o.components.OfType<MonoBehaviour>()) Call(behaviour, "OnDestroy");
        }

        // The lifecycle methods are private in the scripts: they are found by name
        static void Call(MonoBehaviour behaviour, string method) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
    }

    public class Object
    {
        public string name;

        // Takes effect at the end of the frame
        public static void Destroy(Object obj) => Engine.pending.Add((GameObject)obj);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        // A name, or a path through parents such as "A/B/C"
        public static GameObject Find(string name) => Engine.objects.Find(o => Matches(o.transform, name));

        static bool Matches(Transform t, string path)
        {
            int cut = path.LastIndexOf('/');
            return t != null && t.gameObject.name == path.Substring(cut + 1) && (cut < 0 || Matches(t.parent, path.Substring(0, cut)));
        }
    }
}
