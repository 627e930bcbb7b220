// A plain stand-in for the Unity engine, not the engine: objects, their components and the built-in components that src/ uses.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool alive => !destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || !o.alive;

        // A destroyed object compares equal to null, as the engine's do.
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o && this == o;

        public override int GetHashCode() => base.GetHashCode();

        // Copies the original, its components too, into the loaded scene as "name(Clone)".
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored, and each component is a shallow field copy, so
            // references inside a cloned script still point at the original's objects. Unity, by
            // contrast, applies the rotation and remaps references to the copy's own parts.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            foreach (var component in original.GetComponents<Component>().Where(c => !(c is Transform)))
            {
                var clone = component.Copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            return copy;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Engine.destroying.Add(obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Only sets the flag. Unity also calls OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Calls the method of that name on each script of this object, active or not.
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (var script in GetComponents<MonoBehaviour>())
            {
                received |= Engine.Call(script, methodName);
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal override bool alive => !destroyed && gameObject.alive;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy()
        {
            var copy = (Component)MemberwiseClone();
            if (copy is MonoBehaviour script)
            {
                script.started = false;
            }
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }

        public void Translate(Vector3 translation)
        {
            position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
    }

    public class Collider2D : Component
    {
    }

    public class TrailRenderer : Component
    {
        public float time { get; set; }
    }

    public static class Screen
    {
        public const int width = 800, height = 600;
    }

    public class Camera : Component
    {
        public const float pixelsPerUnit = 100;

        public static Camera main => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == "MainCamera")?.GetComponent<Camera>();

        // Screen pixels to world units around this camera's position; the screen's centre is the camera's.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var at = transform.position;
            // A fixed 100 pixels per unit with no projection, while Unity's result depends on the
            // camera's projection and size.
            return new Vector3(at.x + (position.x - Screen.width / 2f) / pixelsPerUnit, at.y + (position.y - Screen.height / 2f) / pixelsPerUnit, at.z + position.z);
        }
    }
}
