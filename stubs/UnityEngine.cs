// Stand-in for the Unity engine's scripting API (namespace UnityEngine): only the types and members
// that the game's scripts call. It is not a physics engine or a renderer; Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A missing or destroyed object tests false.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>
        /// Destroying a GameObject only marks it: it stays in Engine.objects, its behaviours keep
        /// updating and Find still returns it, unlike Unity.
        /// </summary>
        public static void Destroy(Object obj) => Engine.doomed.Add(obj);

        public static Object Instantiate(Object original) => Clone(original, null, null);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, position, rotation);

        // Copies the original's object and components into the scene as "<name>(Clone)".
        static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var copy = new GameObject(source.name + "(Clone)", true) { tag = source.tag, active = source.active };
            copy.components.Clear();
            foreach (var c in source.components)
            {
                // Each component is copied field by field, so a field pointing at the original's
                // own object or components still points there, unlike Unity, which redirects it to
                // the copy; a copy of a behaviour that had started keeps started and never gets
                // Start.
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            copy.transform.position = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;
            Engine.objects.Add(copy);
            foreach (var c in copy.components)
                (c as MonoBehaviour)?.Call("Awake");
            return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool active = true;
        internal readonly List<Component> components = new();

        // A prefab is kept out of the scene until Instantiate puts a clone of it there.
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            if (!prefab) Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public Collider collider => GetComponent<Collider>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.active);

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            (c as MonoBehaviour)?.Call("Awake");
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        // Delivers what physics or the pointer would: OnTriggerEnter, OnMouseDown, OnMouseUpAsButton...
        public void SendMessage(string method, object value = null)
        {
            // A message with no receiver is silently ignored, whereas Unity by default logs an
            // error.
            foreach (var c in components.ToArray())
                (c as MonoBehaviour)?.Call(method, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Collider collider => gameObject.collider;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Renderer renderer => gameObject.GetComponent<Renderer>();
        public AudioSource audio => gameObject.GetComponent<AudioSource>();
        public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Returns nothing, unlike Unity, which returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        internal object Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { return m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public void Rotate(float x, float y, float z) =>
            rotation = new Quaternion(rotation.q * N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180));
    }

    public enum RigidbodyInterpolation { None, Interpolate }

    public class Rigidbody : Component
    {
        public bool useGravity = true, isKinematic;
        public RigidbodyInterpolation interpolation;
        public float mass = 1;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new(1, 1, 1);
    }

    public record struct Rect(float x, float y, float width, float height);

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = Color.gray;
        public Rect pixelInset;

        public bool HitTest(Vector3 p) =>
            p.x >= pixelInset.x && p.x < pixelInset.x + pixelInset.width && p.y >= pixelInset.y && p.y < pixelInset.y + pixelInset.height;
    }

    public class Renderer : Component
    {
        public Material material = new();
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Shader shader;
        readonly Dictionary<string, Color> colors = new();
        public void SetColor(string property, Color color) => colors[property] = color;
        public Color GetColor(string property) => colors.GetValueOrDefault(property);
    }

    public class Shader : Object
    {
        /// <summary>
        /// Gives a new shader for any name, unlike Unity, which returns null for a shader it cannot
        /// find.
        /// </summary>
        public static Shader Find(string name) => new() { name = name };
    }

    public class Texture : Object { }

    public class AudioClip : Object { }

    public class GUISkin : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip lastPlayed;
        /// <summary>
        /// Only records the clip; no sound plays, unlike Unity.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
    }

    public static class GUI
    {
        public static Color color = Color.white;
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color green => new(0, 1, 0, 1);
        public static Color gray => new(0.5f, 0.5f, 0.5f, 1);
        public static Color white => new(1, 1, 1, 1);
    }

    public record struct Vector2(float x, float y)
    {
        public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    }

    public record struct Vector3(float x, float y, float z)
    {
        internal N.Vector3 n => new(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new(v.X, v.Y, v.Z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.n + b.n);
        public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.n - b.n);
        public static Vector3 operator *(Vector3 a, float d) => From(a.n * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public record struct Quaternion(N.Quaternion q)
    {
        public static Quaternion identity => new(N.Quaternion.Identity);

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));

        // Turns +Z to the given direction, with Y up.
        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward == default) return identity;
            var z = N.Vector3.Normalize(forward.n);
            var x = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, z));
            var y = N.Vector3.Cross(z, x);
            return new(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
        }

        public static Vector3 operator *(Quaternion r, Vector3 v) => Vector3.From(N.Vector3.Transform(v.n, r.q));
    }

    public static class Time
    {
        public static float time, deltaTime = Engine.Step, timeScale = 1;
    }

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }

    public enum TouchPhase { Began, Ended }

    public record struct Touch(Vector2 position, TouchPhase phase);

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new(), up = new();

        // Touches on the screen for the next frame.
        public static Touch[] touches { get; set; } = Array.Empty<Touch>();
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static void PressKey(KeyCode key) => down.Add(key);
        public static void ReleaseKey(KeyCode key) => up.Add(key);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        public static readonly List<string> logs = new();

        public static void Log(object message)
        {
            logs.Add(message.ToString());
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static string loadedLevelName = "", openedURL;
        /// <summary>
        /// Only records the link, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url) => openedURL = url;
    }
}
