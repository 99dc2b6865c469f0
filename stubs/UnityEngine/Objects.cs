// Stand-in for the Unity engine (UnityEngine): its object model, the parts that the game's scripts call.
// Written from those calls, not from Unity: GameObjects with components in a hierarchy, MonoBehaviours with
// their life cycle and coroutines, Instantiate and Destroy. Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string nameValue = "";

        public virtual string name { get => nameValue; set => nameValue = value; }

        // A destroyed object equals null and is false, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        /// <summary>
        /// A destroyed object is not Equals to null in this stub, unlike Unity, whose Equals treats
        /// a destroyed object as null just as == does.
        /// </summary>
        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static T Instantiate<T>(T original) where T : Object => Engine.Instantiate(original);

        /// <summary>
        /// The rotation argument is ignored in this stub, which sets only the position; Unity sets
        /// both on the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Engine.Instantiate(original);
            (copy as GameObject ?? (copy as Component).gameObject).transform.position = position;
            return copy;
        }

        public static void Destroy(Object obj) => Engine.Destroy(obj);

        /// <summary>
        /// Any object, a child included, marks its root here to survive scene loads; Unity applies
        /// DontDestroyOnLoad only to root objects and components on them, and warns otherwise.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = (target as GameObject)?.transform ?? (target as Component).transform;
            while (!(t.parent is null)) t = t.parent;
            t.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject g in Engine.Hierarchy())
            {
                if (!g.activeInHierarchy) continue;
                foreach (Component c in g.components)
                    if (c is T found) return found;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true, prefab, keepOnLoad;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.Register(this);
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeSelf => activeSelfValue;

        public bool activeInHierarchy =>
            !destroyed && activeSelfValue && (transform.parent is null ? !prefab : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (was != activeInHierarchy) Engine.ActivationChanged(this, !was);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T found) return found;
            return default;
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            Attach(c);
            Engine.Added(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        // "Parent/Child": the first active object with the first name, then its children by name.
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject g in Engine.Hierarchy())
            {
                if (g.name != path[0] || !g.activeInHierarchy) continue;
                Transform t = g.transform;
                for (int i = 1; i < path.Length && !(t is null); i++)
                    t = t.children.Find(c => c.name == path[i] && c.gameObject.activeInHierarchy);
                if (!(t is null)) return t.gameObject;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;

        public Transform transform => go.transform;

        public override string name { get => go.name; set => go.name = value; }

        public T GetComponent<T>() => go.GetComponent<T>();
    }

    // Positions are translations: a child's world position is its parent's plus its own.
    public class Transform : Component
    {
        [SerializeField] Vector3 localPositionValue;
        [SerializeField] Vector3 localScaleValue = new Vector3(1, 1, 1);
        [SerializeField] Vector3 localEulerValue;
        Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => localPositionValue; set => localPositionValue = value; }

        public Vector3 position
        {
            get => parentValue is null ? localPositionValue : parentValue.position + localPositionValue;
            set => localPositionValue = parentValue is null ? value : value - parentValue.position;
        }

        public Vector3 localScale { get => localScaleValue; set => localScaleValue = value; }

        public Vector3 localEulerAngles { get => localEulerValue; set => localEulerValue = value; }

        /// <summary>
        /// Euler angles are stored and added as given, so -90 or 450 come back unchanged from
        /// localEulerAngles, unlike Unity, which composes rotations and returns angles between 0
        /// and 360.
        /// </summary>
        public void Rotate(Vector3 eulers) => localEulerValue += eulers;

        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

        public Transform parent { get => parentValue; set => SetParent(value, true); }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position;
            parentValue?.children.Remove(this);
            parentValue = parent;
            parent?.children.Add(this);
            if (worldPositionStays) position = world;
            if (was != gameObject.activeInHierarchy) Engine.ActivationChanged(gameObject, !was);
        }

        internal void Detach()
        {
            parentValue?.children.Remove(this);
            parentValue = null;
        }

        public Transform GetChild(int index) => children[index];

        public int childCount => children.Count;

        public void SetSiblingIndex(int index)
        {
            if (parentValue is null) return;
            List<Transform> list = parentValue.children;
            list.Remove(this);
            list.Insert(Math.Min(Math.Max(index, 0), list.Count), this);
        }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool enabledValue = true;

        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                if (this is MonoBehaviour mb) Engine.EnabledChanged(mb);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enableCalled;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this) routine.done = true;
        }

        public void StopAllCoroutines() => Engine.StopCoroutines(this);

        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.AddInvoke(this, methodName, time, repeatRate);

        public void CancelInvoke() => Engine.CancelInvoke(this);

    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int yieldFrame;
        internal double resumeAt;
        internal Coroutine waitFor;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is dropped in this stub, so AddComponent adds nothing else; Unity adds
        /// the required component when it is missing.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}
