// Plain stand-in for the Unity engine (a host, not rebuilt): only the members the scripts in src/
// call. In place of a renderer and speakers it prints a line for each change a player would see
// or hear; the frame loop and the scene list are in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// A component passed here is never removed in this stub, which queues GameObjects only;
        /// Unity destroys components too.
        /// </summary>
        public static void Destroy(Object obj, float t) => Host.destroys.Add((obj as GameObject, Host.time + t));

        public static T FindObjectOfType<T>() where T : Component => Host.Shown<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string name;
        /// <summary>
        /// Any string is accepted as a tag in this stub, whereas Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Host.objects.Add(this);
            transform = (Transform)AddComponent(types.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (var t in types.Where(t => t != typeof(RectTransform))) AddComponent(t);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Host.Print(name + (value ? " shown" : " hidden"));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        // Objects here have no parents, so the local position is the position.
        public Vector3 localPosition { get => position; set => position = value; }
    }

    public class RectTransform : Transform { }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Host.Resume(this, routine);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Rigidbody2D : Component
    {
        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }
        /// <summary>
        /// Sets the position at once in this stub; Unity moves the body during the next physics
        /// step.
        /// </summary>
        public void MovePosition(Vector2 to) => position = to;
    }

    public class Collider2D : Component { }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class AudioSource : Component
    {
        public void Play() => Host.Print(gameObject.name + " plays");
    }

    public class Animator : Component
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public void SetBool(string name, bool value) => SetFloat(name, value ? 1 : 0);

        public void SetFloat(string name, float value)
        {
            if (values.GetValueOrDefault(name) == value) return;
            values[name] = value;
            Host.Print($"{gameObject.name} {name} = {value}");
        }
    }

    public static class Time
    {
        static float scale = 1;
        public static float deltaTime;

        public static float timeScale
        {
            get => scale;
            set { if (scale != value) Host.Print($"time scale {scale = value}"); }
        }
    }

    public enum KeyCode { A, D, E, R, S, W, UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        // Unity's default axes: the arrow keys and W/A/S/D.
        public static float GetAxisRaw(string axis) => axis == "Horizontal"
            ? Axis(KeyCode.RightArrow, KeyCode.D) - Axis(KeyCode.LeftArrow, KeyCode.A)
            : Axis(KeyCode.UpArrow, KeyCode.W) - Axis(KeyCode.DownArrow, KeyCode.S);

        static float Axis(KeyCode arrow, KeyCode letter) => GetKey(arrow) || GetKey(letter) ? 1 : 0;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float sqrMagnitude => x * x + y * y;
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = target - current;
            var length = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            return length <= maxDistanceDelta || length == 0 ? target : current + d * (maxDistanceDelta / length);
        }

        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print(message.ToString());
    }

    public static class Application
    {
        public static void Quit()
        {
            Host.Print("quit");
            Host.Quitted = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene is replaced at once, inside the call, in this stub; Unity loads it in the next
        /// frame.
        /// </summary>
        public static void LoadScene(string sceneName) => Host.Load(sceneName);
    }
}
