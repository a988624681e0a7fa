// Stand-in for the Unity engine, not the engine: input and time of the host's frame, the pointer's
// ray and box colliders, animators that follow the host's transitions, sound, cursor, log and quit
// as output lines, resources, blank asset placeholders and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        Q,
        E,
        F,
        L,
        Space,
        Escape
    }

    public static class Input
    {
        internal static KeyCode? key;
        internal static bool mouseDown;
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode k) => key == k;
        /// <summary>
        /// True only while the host's one key is set, like GetKeyDown; Unity's GetKey stays true
        /// through every frame the key is held.
        /// </summary>
        public static bool GetKey(KeyCode k) => key == k;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        internal static void Clear()
        {
            key = null;
            mouseDown = false;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 here; Unity gives the measured length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    /// <summary>Looks along +z: a screen point (x, y) is the ray from (x, y, the camera's z).</summary>
    public class Camera : Behaviour
    {
        public Ray ScreenPointToRay(Vector3 pos)
        {
            // Screen x and y become world x and y with no projection or rotation, unlike Unity's
            // camera.
            return new Ray { origin = new Vector3(pos.x, pos.y, transform.position.z), direction = new Vector3(0f, 0f, 1f) };
        }
    }

    public class BoxCollider : Behaviour
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public static class Physics
    {
        /// <summary>The nearest enabled box on a live, active object that the ray crosses; each box
        /// is axis-aligned, of its size, at its object's world position.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (GameObject go in Engine.objects.Where(go => go.activeInHierarchy && !go.destroyed))
                foreach (BoxCollider box in go.GetComponents<BoxCollider>().Where(b => b.enabled))
                {
                    // Unity also applies the object's scale and rotation and the collider's
                    // center; this stub uses only position and size.
                    Vector3 c = go.transform.position;
                    float enter = 0f, exit = float.MaxValue;
                    if (!Slab(ray.origin.x, ray.direction.x, c.x, box.size.x, ref enter, ref exit)
                        || !Slab(ray.origin.y, ray.direction.y, c.y, box.size.y, ref enter, ref exit)
                        || !Slab(ray.origin.z, ray.direction.z, c.z, box.size.z, ref enter, ref exit)
                        || enter >= nearest) continue;
                    nearest = enter;
                    hitInfo.transform = go.transform;
                }
            return hitInfo.transform != null;
        }

        static bool Slab(float origin, float dir, float center, float size, ref float enter, ref float exit)
        {
            float lo = center - size / 2f, hi = center + size / 2f;
            if (dir == 0f) return origin >= lo && origin <= hi;
            float t1 = (lo - origin) / dir, t2 = (hi - origin) / dir;
            enter = Math.Max(enter, Math.Min(t1, t2));
            exit = Math.Min(exit, Math.Max(t1, t2));
            return enter <= exit;
        }
    }

    public class AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    /// <summary>The current state follows the transitions the host gives (parameter = value -> state),
    /// as an animator controller asset would.</summary>
    public class Animator : Behaviour
    {
        readonly List<(string parameter, object value, string state)> transitions = new List<(string, object, string)>();
        string state = "";

        public void AddTransition(string parameter, object value, string toState)
        {
            transitions.Add((parameter, value, toState));
        }

        public void SetBool(string name, bool value) => Set(name, value);
        public void SetInteger(string name, int value) => Set(name, value);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };

        void Set(string name, object value)
        {
            foreach (var t in transitions)
                if (t.parameter == name && t.value.Equals(value)) state = t.state;
        }
    }

    public class AudioClip : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume, pitch, spatialBlend;
        public bool loop;

        public void Play() => Engine.Output("sound " + clip?.name);
    }

    public enum CursorMode
    {
        Auto
    }

    public static class Cursor
    {
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Engine.Output("cursor " + texture?.name);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Output("log " + message);
        public static void LogWarning(object message) => Engine.Output("warning " + message);
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.QuitRequested = true;
            Engine.Output("quit");
        }
    }

    public static class Resources
    {
        /// <summary>The components T on the assets the host put under path.</summary>
        public static T[] LoadAll<T>(string path)
        {
            return Engine.resources.TryGetValue(path, out List<GameObject> assets)
                ? assets.Select(a => a.GetComponent<T>()).Where(c => c != null).ToArray() : new T[0];
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
