// Stand-in for the Unity 4 engine, not Unity itself: the scene's objects, their components and the frame
// loop that calls the scripts' messages as Unity does. It holds only what this game's scripts call, and the
// few members that the example host needs to build scenes and play the device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;

        // Unity returns the copy of a prefab, named NAME(Clone), with its children and its components' values.
        public static Object Instantiate(Object original) {
            // Only GameObjects can be copied here, since a component fails the cast, and there is
            // no position or rotation overload; Unity's Instantiate also clones a component
            // together with its object.
            GameObject copy = Engine.Copy((GameObject)original, null);
            copy.name += "(Clone)";
            Engine.Awake(copy);
            return copy;
        }

        // Takes the object (with its children) or the component out at the end of the frame.
        public static void Destroy(Object obj) {
            if (obj != null) Engine.doomed.Add(obj);
        }
    }

    public class GameObject : Object {
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() {
            // Unity calls Awake on a MonoBehaviour as AddComponent adds it to an active object;
            // this stub calls none here, and Awake comes only from Load or Instantiate.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(string type) {
            return components.FirstOrDefault(c => c.GetType().Name == type);
        }

        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        public static GameObject Find(string name) {
            // Matches the name only: Unity's Find also takes a path through the hierarchy with
            // slashes and skips inactive objects.
            return Engine.objects.FirstOrDefault(o => o.name == name);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

        public T GetComponent<T>() where T : class {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone() {
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component {
        internal bool started;
    }

    // Position and rotation (about z) are kept relative to the parent, so children move with it.
    public class Transform : Component {
        Transform mParent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;

        /// <summary>
        /// Keeps the local position and angles, so the world position moves with the new parent;
        /// Unity's SetParent keeps the world position by default.
        /// </summary>
        internal void SetParent(Transform parent) {
            if (mParent != null) mParent.children.Remove(this);
            mParent = parent;
            if (parent != null) parent.children.Add(this);
        }

        // A new parent keeps the world position and rotation, as in Unity.
        public Transform parent {
            get { return mParent; }
            set {
                Vector3 world = position;
                float angle = eulerAngles.z;
                SetParent(value);
                position = world;
                localEulerAngles.z = angle - (value == null ? 0 : value.eulerAngles.z);
            }
        }

        public Vector3 position {
            get { return mParent == null ? localPosition : mParent.position + Rotate(localPosition, mParent.eulerAngles.z); }
            set { localPosition = mParent == null ? value : Rotate(value - mParent.position, -mParent.eulerAngles.z); }
        }

        public Vector3 eulerAngles {
            get {
                Vector3 angles = localEulerAngles;
                angles.z = ((angles.z + (mParent == null ? 0 : mParent.eulerAngles.z)) % 360 + 360) % 360;
                return angles;
            }
        }

        public Vector3 right { get { return Rotate(new Vector3(1, 0, 0), eulerAngles.z); } }

        public void Translate(float x, float y, float z) {
            position = position + Rotate(new Vector3(x, y, z), eulerAngles.z);
        }

        public Transform Find(string name) {
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }

        static Vector3 Rotate(Vector3 v, float degrees) {
            double r = degrees * Math.PI / 180;
            return new Vector3((float)(v.x * Math.Cos(r) - v.y * Math.Sin(r)), (float)(v.x * Math.Sin(r) + v.y * Math.Cos(r)), v.z);
        }
    }

    // The frame loop that the host drives: 50 frames a second, scenes built by the host under their names.
    public static class Engine {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static string nextLevel;
        public static bool quit;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public static void Start(string firstLevel) {
            quit = false;
            Time.timeScale = 1;
            Input.vertical = 0;
            Input.touches = new Touch[0];
            PlayerPrefs.Load();
            Load(firstLevel);
        }

        public static void Frame() {
            Time.deltaTime = 0.02f * Time.timeScale;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started)) {
                b.started = true;
                Send(b, "Start");
            }
            if (Time.timeScale > 0) {
                // One fixed step of 0.02 s per frame; Unity may run FixedUpdate zero or several
                // times in a frame.
                Send(Behaviours(), "FixedUpdate");
                foreach (Rigidbody2D body in objects.Select(o => o.rigidbody2D).Where(b => b != null).ToList()) body.Step(0.02f);
            }
            Send(Behaviours(), "Update");
            GUI.drawn.Clear();
            // OnGUI runs once a frame here; Unity calls it several times a frame, once per GUI
            // event.
            Send(Behaviours(), "OnGUI");
            GUI.tapped = null;
            Input.down.Clear();
            foreach (Object o in doomed) {
                if (o is GameObject g) {
                    g.transform.SetParent(null);
                    Remove(g);
                } else if (o is Component c) {
                    c.gameObject.components.Remove(c);
                }
            }
            doomed.Clear();
            if (nextLevel != null) Load(nextLevel);
        }

        // The contact that the physics engine reports: both objects get OnCollisionEnter2D.
        public static void Collide(GameObject a, GameObject b) {
            Send(a.components.OfType<MonoBehaviour>().ToList(), "OnCollisionEnter2D", new Collision2D(b));
            Send(b.components.OfType<MonoBehaviour>().ToList(), "OnCollisionEnter2D", new Collision2D(a));
        }

        // A prefab is a template outside the scene: no Find finds it and it gets no message.
        public static GameObject Prefab(GameObject root) {
            Remove(root);
            return root;
        }

        internal static GameObject Copy(GameObject original, Transform parent) {
            GameObject copy = new GameObject(original.name) { layer = original.layer };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            foreach (Component c in original.components.Where(c => !(c is Transform))) {
                Component clone = c.Clone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b) b.started = false;
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }

        internal static void Awake(GameObject root) {
            Send(Behaviours().Where(b => Within(b.transform, root.transform)).ToList(), "Awake");
        }

        static bool Within(Transform t, Transform root) {
            return t == root || (t.parent != null && Within(t.parent, root));
        }

        static void Load(string level) {
            nextLevel = null;
            objects.Clear();
            GUI.drawn.Clear();
            Application.loadedLevelName = level;
            Console.WriteLine("[level] " + level + " loaded");
            scenes[level]();
            Send(Behaviours(), "Awake");
        }

        static void Remove(GameObject root) {
            objects.Remove(root);
            foreach (Transform child in root.transform.children) Remove(child.gameObject);
        }

        static List<MonoBehaviour> Behaviours() {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Send(List<MonoBehaviour> behaviours, string message, params object[] args) {
            foreach (MonoBehaviour b in behaviours) {
                if (!objects.Contains(b.gameObject) || !b.gameObject.components.Contains(b)) continue;
                Send(b, message, args);
            }
        }

        static void Send(MonoBehaviour b, string message, params object[] args) {
            (Type, string) key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method)) {
                method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[key] = method;
            }
            if (method != null) method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
