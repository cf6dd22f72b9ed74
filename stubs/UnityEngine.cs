// A plain stand-in for the Unity engine, not the engine: only the members the scripts and the
// example host call. Engine.Step runs one frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        public static readonly List<GameObject> objects = new();
        internal static readonly List<GameObject> destroyed = new();
        internal static readonly List<(MonoBehaviour script, string method, int frame)> invokes = new();
        internal static int frame;

        // Starts, FixedUpdate, a physics step, Update and due Invokes; then destroys and a scene load.
        public static void Step()
        {
            Scripts(false).ForEach(script => { script.started = true; Send(script, "Start"); });
            Scripts(true).ForEach(script => Send(script, "FixedUpdate"));
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
            {
                // Bodies move by velocity alone, with no gravity, drag or collision, unlike
                // Unity's Rigidbody, so nothing falls or lands unless a script or the host moves
                // it.
                body.position = body.position + body.velocity * step;
            }
            Scripts(true).ForEach(script => Send(script, "Update"));
            foreach (var call in invokes.Where(call => call.frame <= frame).ToList())
            {
                invokes.Remove(call);
                if (objects.Contains(call.script.gameObject))
                {
                    Send(call.script, call.method);
                }
            }
            frame++;
            objects.RemoveAll(o => destroyed.Any(o.IsUnder));
            destroyed.Clear();
            Input.down.Clear();
            SceneManager.Apply();
        }

        static List<MonoBehaviour> Scripts(bool started) => Object.FindObjectsOfType<MonoBehaviour>().Where(s => s.started == started).ToList();

        internal static void Send(MonoBehaviour script, string name, object value = null)
        {
            MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        // Copies an object and its children, moved as one body so that root lands at position.
        internal static GameObject Copy(GameObject original, Transform parent, Transform root, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject { tag = original.tag };
            // A root copy is always active here, while Unity's Instantiate keeps the original's
            // active state, so inactive templates give active copies.
            copy.SetActive(parent == null || original.activeSelf);
            Quaternion turn = rotation * Quaternion.Inverse(root.rotation);
            copy.transform.position = position + turn * (original.transform.position - root.position);
            copy.transform.rotation = turn * original.transform.rotation;
            copy.transform.parent = parent;
            // Components are shallow copies: fields that pointed into the original's hierarchy
            // still point there, whereas Unity's Instantiate redirects them to the matching
            // copies.
            copy.components.AddRange(original.components.Skip(1).Select(c => c.Clone(copy)));
            foreach (GameObject child in objects.Where(o => o.transform.parent == original.transform).ToList())
            {
                Copy(child, copy.transform, root, position, rotation);
            }
            return copy;
        }
    }

    public class Object
    {
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Engine.Copy(original, null, original.transform, position, rotation);
        /// <summary>
        /// Only GameObjects can be destroyed here; a component passed in fails the cast and throws,
        /// where Unity removes just that component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);
        public static T[] FindObjectsOfType<T>() => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string tag;
        public readonly Transform transform;
        internal readonly List<Component> components = new();

        public GameObject()
        {
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        internal bool IsUnder(GameObject other) => this == other || transform.parent != null && transform.parent.gameObject.IsUnder(other);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
            {
                // A method that no script has is skipped silently; Unity's SendMessage with its
                // default options logs an error when no receiver is found.
                Engine.Send(script, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Clone(GameObject copy)
        {
            Component component = (Component)MemberwiseClone();
            component.gameObject = copy;
            component.started = false;
            return component;
        }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.frame + (int)Math.Round(time / Engine.step)));
    }

    // World positions and rotations; a parent carries its children only in Instantiate and Destroy.
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        // Only the turn about y, all that the scripts read.
        public Vector3 eulerAngles => new Vector3(0, MathF.Atan2(forward.x, forward.z) / Mathf.Deg2Rad, 0);

        public Vector3 forward
        {
            get => rotation * new Vector3(0, 0, 1);
            set => rotation = Quaternion.Euler(-MathF.Asin(value.y) / Mathf.Deg2Rad, MathF.Atan2(value.x, value.z) / Mathf.Deg2Rad, 0);
        }
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    // Mass 1; each physics step moves the body by its velocity.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public void AddForce(Vector3 force) => velocity = velocity + force * Engine.step;

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 zero => new Vector3(0, 0, 0);
        /// <summary>
        /// A zero vector gives NaN parts here, where Unity's normalized returns zero for a vector
        /// too small to normalize.
        /// </summary>
        public Vector3 normalized => this * (1 / MathF.Sqrt(x * x + y * y + z * z));
        public void Normalize() => this = normalized;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";

        // One frame along a critically damped spring toward target, reaching it in about smoothTime.
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            float rate = 2f / smoothTime, decay = MathF.Exp(-rate * Engine.step);
            Vector3 offset = current - target, drift = currentVelocity + offset * rate;
            currentVelocity = (currentVelocity - drift * (rate * Engine.step)) * decay;
            return target + (offset + drift * Engine.step) * decay;
        }
    }

    public struct Quaternion
    {
        Numerics.Quaternion value;

        Quaternion(Numerics.Quaternion value) => this.value = value;

        public static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);
        public static Quaternion Inverse(Quaternion rotation) => new Quaternion(Numerics.Quaternion.Inverse(rotation.value));
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.value * b.value);

        // Turns about z, x, then y; Euler(0, 90, 0) turns (1, 0, 0) into (0, 0, -1).
        public static Quaternion Euler(float x, float y, float z) => new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            Numerics.Vector3 turned = Numerics.Vector3.Transform(new Numerics.Vector3(point.x, point.y, point.z), rotation.value);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180f;
        public static float Pow(float f, float p) => MathF.Pow(f, p);
    }

    public static class Random
    {
        static readonly System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Input
    {
        static HashSet<string> held = new();
        internal static HashSet<string> down = new();
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => down.Contains(name);

        // Set by the host: a key not held before is down for the next frame only.
        public static void Hold(params string[] keys)
        {
            down = new HashSet<string>(keys.Except(held));
            held = new HashSet<string>(keys);
        }
    }

    // Keeps its ints in a small file in the working folder, so they stay between runs.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;
        public static int GetInt(string key, int defaultValue) => Load().TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Load()[key] = value;
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        static Dictionary<string, int> Load() => values ??= !File.Exists(file) ? new()
            : File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
    }
}
