// Stand-in for the Unity engine: only the members that the game's scripts call, with Unity's
// behaviour, and Host, the side of the engine that runs the scenes and frames.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only GameObjects can be cloned here, and only their components are copied, each by a
        /// shallow field copy, with no child objects. Unity's Instantiate also accepts a component,
        /// returning the clone's matching component, and clones the whole hierarchy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = (GameObject)(Object)original;
            var copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(source.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in source.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return (T)(Object)copy;
        }

        /// <summary>
        /// The object leaves the scene at once, where Unity destroys it at the end of the current
        /// frame. Passing a component removes nothing here, while Unity would remove that
        /// component.
        /// </summary>
        public static void Destroy(Object obj) => Host.scene.Remove(obj as GameObject);
    }

    public class GameObject : Object
    {
        /// <summary>
        /// The host's side: the components in the order they were added.
        /// </summary>
        public readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Host.scene.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// The Transform is not in the components list, so GetComponent&lt;Transform&gt; gives null
        /// here, unlike Unity, which returns the object's transform.
        /// </summary>
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => Host.scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    /// <summary>
    /// World position and rotation; a parent only hides its children.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;
        public Vector3 forward => rotation * Vector3.forward;

        public void Translate(Vector3 translation) => position = position + rotation * translation;
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public override string ToString() => System.FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public record struct Quaternion(float x, float y, float z, float w)
    {
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>
        /// Degrees about z, then x, then y, as Unity turns.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => about(Vector3.up, y) * about(Vector3.right, x) * about(Vector3.forward, z);

        static Quaternion about(Vector3 axis, float degrees)
        {
            var half = degrees * System.MathF.PI / 360;
            var v = axis * System.MathF.Sin(half);
            return new Quaternion(v.x, v.y, v.z, System.MathF.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var p = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(p.x, p.y, p.z);
        }
    }

    public record struct Color(float r, float g, float b, float a);

    public enum KeyCode
    {
        W, A, S, D, R, Space, LeftShift, UpArrow, DownArrow, RightArrow, LeftArrow, Return, Escape, F9
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new(), previous = new();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !previous.Contains(key);
        public static bool GetKeyUp(KeyCode key) => previous.Contains(key) && !held.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Random
    {
        public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
    }

    public static class Host
    {
        public static readonly List<GameObject> scene = new();
        public static readonly Dictionary<string, System.Action> scenes = new();
        public static string sceneName;

        /// <summary>
        /// Plays one frame: the keys held, then the clicks, then Start and Update.
        /// </summary>
        public static void playFrame(float seconds, IEnumerable<KeyCode> keys, IEnumerable<GameObject> clicks)
        {
            Time.deltaTime = seconds;
            Input.previous = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            foreach (var clicked in clicks)
            {
                var button = clicked.GetComponent<UI.Button>();
                if (button == null)
                {
                    foreach (var behaviour in clicked.components.OfType<MonoBehaviour>())
                    {
                        call(behaviour, "OnMouseDown");
                    }
                }
                else if (button.interactable && clicked.activeInHierarchy)
                {
                    button.onClick();
                }
            }
            foreach (var o in scene.ToArray())
            {
                foreach (var behaviour in o.components.OfType<MonoBehaviour>())
                {
                    if (!scene.Contains(o) || !o.activeInHierarchy || !behaviour.enabled)
                    {
                        continue;
                    }
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        call(behaviour, "Start");
                    }
                    call(behaviour, "Update");
                }
            }
        }

        static void call(MonoBehaviour behaviour, string method)
            => behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(behaviour, null);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public System.Action onClick;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The new scene replaces the old one during the call. Unity completes a LoadScene only in
        /// the next frame, so the old scene's objects last until then.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (!Host.scenes.TryGetValue(sceneName, out var build))
            {
                Debug.Log($"Scene '{sceneName}' can't be loaded: it is not in the build");
                return;
            }
            Host.scene.Clear();
            Host.sceneName = sceneName;
            build();
        }
    }
}

namespace UnityEngine.Diagnostics
{
    public enum ForcedCrashCategory
    {
        Abort
    }

    public static class Utils
    {
        public static void ForceCrash(ForcedCrashCategory crashCategory)
        {
            System.Environment.FailFast("ForceCrash: " + crashCategory);
        }
    }
}
