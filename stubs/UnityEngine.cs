// Plain stand-in for the Unity 4 engine (namespace UnityEngine): only the members the game's scripts
// call. Nothing is drawn, played or simulated; objects, components and settings only keep their
// state, and EngineHost plays the engine's loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        // Makes a new scene object named as the engine names a copy; the blank prefabs have no
        // components to copy.
        public static Object Instantiate(Object original)
        {
            return new GameObject(original.name + "(Clone)");
        }

        public static void Destroy(Object o)
        {
            if (o == null) return;
            // Takes effect at once here, while Unity delays destruction to the end of the frame. A
            // destroyed component stays in its object's list here.
            o.destroyed = true;
            GameObject.scene.Remove(o as GameObject);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            // Calls no OnEnable or OnDisable, unlike Unity.
            activeSelf = value;
        }

        // Calls the method of that name on every script of this object, with value where it takes
        // one, as the engine does.
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                received |= script.Call(methodName, value);
            }
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            // Includes inactive children, unlike Unity's default, which skips them.
            List<T> found = gameObject.components.OfType<T>().ToList();
            foreach (Transform child in transform)
            {
                found.AddRange(child.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time)
        {
            EngineHost.pending.Add((this, methodName, EngineHost.time + time));
        }

        internal bool Call(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return false;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }
    }

    public class Transform : Component, IEnumerable
    {
        /// <summary>
        /// A plain field. Moving a parent here does not move its children, as it does in Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    // Kept and copied only; nothing turns.
    public struct Quaternion
    {
    }

    public class Material : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public enum RenderingPath { UsePlayerSettings, VertexLit, Forward }

    public enum AnisotropicFiltering { Disable, Enable }

    public class Camera : Component
    {
        public float farClipPlane;
        public RenderingPath renderingPath;

        public static Camera main
        {
            // Takes the first active Camera with no tag check, while Unity needs the MainCamera
            // tag.
            get { return FindObjectsOfType<Camera>().FirstOrDefault(); }
        }
    }

    public class Terrain : Component
    {
        public float heightmapPixelError, basemapDistance, treeDistance, treeBillboardDistance;
        public float treeCrossFadeLength, detailObjectDensity, detailObjectDistance;
    }

    public static class RenderSettings
    {
        public static bool fog;
    }

    public static class QualitySettings
    {
        public static AnisotropicFiltering anisotropicFiltering;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Saved settings, kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return saved.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }
    }

    public static class Resources
    {
        // The game's prefabs are art that is not here: a blank object, outside the scene, stands
        // for each one, named after the last part of its path.
        public static Object Load(string path)
        {
            // Never gives null, unlike Unity, which returns null for a missing path.
            GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
            GameObject.scene.Remove(prefab);
            return prefab;
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // No sound plays, and isPlaying never turns false again.
            isPlaying = true;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
    }

    public class Collider : Component
    {
    }
}
