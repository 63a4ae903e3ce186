// A stand-in for the Unity engine, not Unity: objects, components and behaviours, written from their callers.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        //a clone with copies of the original's components, placed and running like any new object
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Only the object's own components are copied here, shallowly, so children are not
            // cloned and references keep pointing at the original's objects; Unity clones the
            // whole hierarchy and remaps references within it.
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.components.Clear();
            foreach (Component c in original.components)
            {
                Component copy = (Component)c.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            clone.transform = clone.GetComponent<Transform>();
            clone.transform.parent = null;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.layer = original.layer;
            clone.activeSelf = original.activeSelf;
            Player.Awake(clone);
            return clone;
        }

        //removed at the end of the frame
        public static void Destroy(GameObject obj)
        {
            Player.destroying.Add(obj);
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (GameObject o in Player.objects)
            {
                T c = o.GetComponent<T>();
                if (c != null && o.activeInHierarchy)
                {
                    return c;
                }
            }
            return null;
        }

        //a destroyed object equals null
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = (object)a == null || a.destroyed, bGone = (object)b == null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }
    }

    public class GameObject : Object
    {
        public int layer;
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> components = new List<Component>();

        //a new object belongs to the loaded scene
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here; Unity also calls OnEnable or OnDisable and, on first
            // activation, Awake.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)c;
                }
            }
            return null;
        }

        //on itself and its children
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            // Inactive children are included here; Unity's call without arguments skips them.
            List<T> found = new List<T>();
            foreach (GameObject o in Player.objects)
            {
                T c = o.GetComponent<T>();
                if (c != null && o.transform.IsChildOf(transform))
                {
                    found.Add(c);
                }
            }
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion rotation;

        public Vector3 position
        {
            // Only the parent's position is added here; Unity also applies the parent's rotation
            // and scale.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public bool IsChildOf(Transform other)
        {
            return this == other || parent != null && parent.IsChildOf(other);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Player.Run(this, routine);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
