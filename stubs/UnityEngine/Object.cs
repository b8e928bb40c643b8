// Stand-in for UnityEngine's object tree: Object, GameObject, Component, Transform, RectTransform, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static Object Instantiate(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (original is GameObject go)
            {
                return ConsolePlayer.Clone(go);
            }
            // Only GameObjects are cloned here; Unity's Instantiate also copies components and
            // other Objects.
            throw new NotSupportedException("Instantiate of " + original.GetType().Name);
        }

        public static void Destroy(Object obj)
        {
            if (!(obj is null))
            {
                ConsolePlayer.destroyQueue.Add(obj);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, inScene;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool scene)
        {
            this.name = name;
            inScene = scene;
            // Every object gets a RectTransform here, while Unity gives objects made with new
            // GameObject a plain Transform.
            transform = new RectTransform();
            transform.go = this;
            components.Add(transform);
            if (scene)
            {
                ConsolePlayer.roots.Add(transform);
            }
        }

        public Transform transform { get; }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent is null || transform.parent.go.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            ConsolePlayer.Activation(this, was);
        }

        public static GameObject Find(string name)
        {
            return ConsolePlayer.Find(name);
        }

        // The engine's rule here: the attached component assignable to T; if none, a concrete component type is added.
        public T GetComponent<T>()
        {
            // Unity's GetComponent returns null when nothing matches; this stub instead adds a new
            // T when T is a concrete Component type.
            return (T)(object)(Get(typeof(T)) ?? Add(typeof(T)));
        }

        public T GetComponentInChildren<T>()
        {
            // Unlike Unity, this also searches inactive children and, when nothing matches, adds a
            // component instead of returning null.
            return (T)(object)(InChildren(typeof(T)) ?? Add(typeof(T)));
        }

        public T GetComponentInParent<T>()
        {
            Component found = null;
            for (Transform t = transform; found is null && !(t is null); t = t.parent)
            {
                found = t.go.Get(typeof(T));
            }
            // Adds a component when nothing matches, where Unity returns null.
            return (T)(object)(found ?? Add(typeof(T)));
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.go = this;
            components.Add(c);
            ConsolePlayer.Added(c);
            return c;
        }

        internal Component Get(Type type)
        {
            return components.Find(c => !c.destroyed && type.IsInstanceOfType(c));
        }

        Component InChildren(Type type)
        {
            Component found = Get(type);
            for (int i = 0; found is null && i < transform.children.Count; i++)
            {
                found = transform.children[i].go.InChildren(type);
            }
            return found;
        }

        Component Add(Type type)
        {
            return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract ? AddComponent(type) : null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject
        {
            get { return go; }
        }

        public Transform transform
        {
            get { return go.transform; }
        }

        public override string name
        {
            get { return go.name; }
            set { go.name = value; }
        }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return go.GetComponentInChildren<T>();
        }

        public T GetComponentInParent<T>()
        {
            return go.GetComponentInParent<T>();
        }

        internal Component Copy()
        {
            Component c = (Component)MemberwiseClone();
            if (c is MonoBehaviour m)
            {
                m.awoken = m.enabledNow = m.started = false;
            }
            return c;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform parentT;

        public Transform parent
        {
            get { return parentT; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 localPosition { get; set; }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        internal List<Transform> Siblings
        {
            get { return parentT is null ? (go.inScene ? ConsolePlayer.roots : new List<Transform>()) : parentT.children; }
        }

        public void SetSiblingIndex(int index)
        {
            List<Transform> list = Siblings;
            list.Remove(this);
            list.Insert(Math.Clamp(index, 0, list.Count), this);
        }

        /// <summary>
        /// worldPositionStays is ignored and no position changes, unlike Unity, which keeps the
        /// world position when it is true.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            bool was = go.activeInHierarchy;
            Siblings.Remove(this);
            parentT = p;
            Siblings.Add(this);
            if (!(p is null) && p.go.inScene && !go.inScene)
            {
                ConsolePlayer.Adopt(go);
            }
            ConsolePlayer.Activation(go, was);
        }

        // The object at that path below this one; what is missing on the way is created, as the scene or prefab held it.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                Transform child = t.children.Find(c => c.go.name == part);
                if (child is null)
                {
                    // Unity's Transform.Find returns null here instead of creating the missing
                    // object.
                    child = new GameObject(part, false).transform;
                    child.SetParent(t, false);
                }
                t = child;
            }
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; }
        public Vector2 anchorMax { get; set; }
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, enabledNow, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return ConsolePlayer.StartCoroutine(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            ConsolePlayer.invokes.Add((this, methodName, ConsolePlayer.time + time));
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone
        {
            get { return true; }
        }

        internal virtual void Wait()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
