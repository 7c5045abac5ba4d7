// Stand-in for the Unity engine's objects, components and values that src/ calls; prints what a player sees.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Removes the component at once, unlike Unity, whose Destroy takes effect after the
        /// current Update loop.
        /// </summary>
        public static void Destroy(Component component) => component.gameObject.components.Remove(component);
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new();
        internal static bool building;
        internal List<Component> components = new();
        bool self = true;
        public string name, tag;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (self != value && !building) Console.WriteLine($"{name} {(value ? "shown" : "hidden")}");
            self = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Inactive children are searched too, unlike Unity, whose GetComponentInChildren by
        /// default returns components only on active GameObjects.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component => GetComponent<T>() ??
            scene.Where(g => g.transform.parent == transform).Select(g => g.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public void SendMessage(string method, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Call(method, value);
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position, forward;
        public Transform parent;
        public void LookAt(Transform target) => forward = (target.position - position).normalized;
    }

    public class Collider : Component { }
    public class BoxCollider : Collider { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class MeshRenderer : Component
    {
        public Material[] materials;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new();

        public bool GetBool(string key) => bools.GetValueOrDefault(key);

        public void SetBool(string key, bool value)
        {
            if (GetBool(key) != value && !GameObject.building) Console.WriteLine($"{name} {key} {value}");
            bools[key] = value;
        }
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x}, {y}, {z})";

        public Vector3 normalized
        {
            get
            {
                // A zero vector gives NaN parts here, unlike Unity, which returns a zero vector
                // when the length is very small.
                var length = MathF.Sqrt(x * x + y * y + z * z);
                return new(x / length, y / length, z / length);
            }
        }
    }

    public enum Color { none, green, red }

    public class Material
    {
        Color shade;
        public string name;

        public Color color
        {
            get => shade;
            set
            {
                if (shade != value) Console.WriteLine($"{name} {value}");
                shade = value;
            }
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> saved = new();

        public static int GetInt(string key) => saved.GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            Console.WriteLine($"saved {key} {value}");
            saved[key] = value;
        }
    }
}
