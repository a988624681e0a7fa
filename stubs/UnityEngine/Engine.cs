// Stand-in for the Unity engine, not the engine. This file is the part the host drives: the frame
// loop with Awake, Start and Update, the end-of-frame destroys and scene swaps, the input of one
// frame, the assets and resources, and the lines a player would see or hear.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Builders of the scenes by build index; the host fills them.</summary>
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        /// <summary>Receives each line: sound, cursor, scene, log, warning, error, quit.</summary>
        public static Action<string> Output = line => { };
        public static bool QuitRequested { get; internal set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, List<GameObject>> resources = new Dictionary<string, List<GameObject>>();
        internal static int? pendingScene;
        static readonly Dictionary<(Type, string), MethodInfo> callbacks = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Drops every object, resource and input, as a new process starts.</summary>
        public static void Reset()
        {
            objects.Clear();
            resources.Clear();
            Scenes.Clear();
            pendingScene = null;
            QuitRequested = false;
            Input.Clear();
            Input.mousePosition = Vector3.zero;
        }

        /// <summary>Takes the object and its children out of the scene: an asset, never updated or hit.</summary>
        public static GameObject Asset(GameObject asset)
        {
            foreach (GameObject go in asset.Hierarchy()) objects.Remove(go);
            return asset;
        }

        public static void Resource(string path, GameObject asset)
        {
            if (!resources.ContainsKey(path)) resources[path] = new List<GameObject>();
            resources[path].Add(Asset(asset));
        }

        /// <summary>The first live object of that name, active or not.</summary>
        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(go => go.name == name && !go.destroyed);
        }

        public static void Key(KeyCode key)
        {
            Input.key = key;
        }

        public static void Pointer(Vector3 screen, bool buttonDown)
        {
            Input.mousePosition = screen;
            Input.mouseDown = buttonDown;
        }

        /// <summary>Every root that DontDestroyOnLoad did not keep goes, then the scene's builder runs.</summary>
        public static void Load(int scene)
        {
            foreach (GameObject go in objects.Where(go => !go.Root().kept)) go.destroyed = true;
            Sweep();
            Output("scene " + scene);
            Scenes[scene]();
        }

        /// <summary>One frame: Awake, Start, the UI events of this frame, Update, then destroys and a pending load.</summary>
        public static void Frame(Action events = null)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (!b.awoken && b.gameObject.activeInHierarchy && !b.gameObject.destroyed)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            foreach (MonoBehaviour b in Behaviours())
                if (b.awoken && !b.started && Live(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            if (events != null) Guard(events);
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Live(b)) Call(b, "Update");

            Sweep();
            Input.Clear();
            if (pendingScene.HasValue)
            {
                int scene = pendingScene.Value;
                pendingScene = null;
                Load(scene);
            }
        }

        /// <summary>Runs a callback as Unity does: an exception is reported and the frame goes on.</summary>
        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Output("error " + e.GetType().Name + ": " + e.Message);
            }
        }

        static void Sweep()
        {
            foreach (GameObject go in objects.Where(go => go.destroyed)) go.transform.parent?.children.Remove(go.transform);
            objects.RemoveAll(go => go.destroyed);
        }

        static bool Live(MonoBehaviour b)
        {
            return b.enabled && b.gameObject.activeInHierarchy && !b.gameObject.destroyed;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Call(MonoBehaviour b, string name)
        {
            var key = (b.GetType(), name);
            if (!callbacks.TryGetValue(key, out MethodInfo method))
                callbacks[key] = method = b.GetType().GetMethod(name,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null) Guard(() => method.Invoke(b, null));
        }

        /// <summary>Copies an object with its children and components, at its local pose under parent.
        /// References into the copied hierarchy move to the copies; fields marked NonSerialized keep
        /// their fresh values.</summary>
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, parent, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (!(pair.Key is Component) || pair.Key is Transform) continue;
                for (Type t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.IsDefined(typeof(NonSerializedAttribute))) continue;
                        object value = field.GetValue(pair.Key);
                        if (value is Object o && map.TryGetValue(o, out Object moved)) value = moved;
                        field.SetValue(pair.Value, value);
                    }
            }
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components)
                if (!(c is Transform)) map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in original.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }
    }
}
