// Stand-in for the Unity engine, written for this project: objects, components, transforms and
// the plain value types that src/ and the example's scenes use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal Object Clone() => (Object)MemberwiseClone();

        /// <summary>
        /// The rotation argument is ignored in this stub, unlike Unity, which gives the copy that
        /// rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Copy(original);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>The object leaves the scene at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Component
        {
            return Engine.objects.Where(g => includeInactive || g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public string tag = "Untagged";
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool Dead => destroyed || (transform.parent != null && transform.parent.gameObject.Dead);

        /// <summary>
        /// No OnEnable or OnDisable is called here, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Awake is not called in this stub, whereas Unity runs it at once on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Only an exact name matches here; Unity also accepts a path with '/'.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Calls the method after the given seconds of game time, which timeScale scales.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((Engine.clock + time, this, methodName));
        }

        /// <summary>Runs the routine up to its first yield; the engine resumes it when its wait is over.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(this, routine);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        }
    }

    /// <summary>Position, y rotation and scale, relative to the parent.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public float localYaw;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        float Yaw => localYaw + (parentTransform == null ? 0 : parentTransform.Yaw);

        static Vector3 Turn(Vector3 v, float degrees)
        {
            double a = degrees * Math.PI / 180;
            return new Vector3((float)(v.x * Math.Cos(a) + v.z * Math.Sin(a)), v.y, (float)(v.z * Math.Cos(a) - v.x * Math.Sin(a)));
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                float yaw = Yaw;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                localYaw = yaw - (value == null ? 0 : value.Yaw);
                position = world;
            }
        }

        public Vector3 position
        {
            // Parent scale is left out of world positions in this stub, unlike Unity.
            get => parentTransform == null ? localPosition : parentTransform.position + Turn(localPosition, parentTransform.Yaw);
            set => localPosition = parentTransform == null ? value : Turn(value - parentTransform.position, -parentTransform.Yaw);
        }

        public Vector3 right => Turn(new Vector3(1, 0, 0), Yaw);

        /// <summary>
        /// The x and z angles are ignored in this stub; Unity rotates about all three axes.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localYaw += yAngle;
        }

        public void Translate(float x, float y, float z)
        {
            position += Turn(new Vector3(x, y, z), Yaw);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    /// <summary>Keeps the clip last played and the bools set; there is no animation.</summary>
    public class Animator : Component
    {
        public string clip;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void Play(string stateName) { clip = stateName; }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class AudioSource : Component { }

    public class ScriptableObject : Object { }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}
