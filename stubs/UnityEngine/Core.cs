// Stand-in for the Unity engine (UnityEngine): objects, game objects, components, transforms and
// MonoBehaviour with coroutines. The frame loop that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }
        internal bool destroyed;
        // What an asset bundle line says of the asset after its name (Spine reads a skeleton's slots here).
        internal string assetData = "";

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) { if (obj != null) StandInEngine.destroyQueue.Add(obj); }

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject go) return go.Clone() as T;
            if (original is Component c)
            {
                var clone = c.gameObject.Clone();
                return clone.components[c.gameObject.components.IndexOf(c)] as T;
            }
            throw new ArgumentException("Instantiate needs a GameObject or a Component");
        }
    }

    public class ScriptableObject : Object { }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        Transform ownTransform;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            ownTransform = AddComponent<Transform>();
            StandInEngine.objects.Add(this);
        }

        public Transform transform
        {
            get
            {
                if (destroyed) throw new MissingReferenceException("The GameObject '" + name + "' has been destroyed");
                return ownTransform;
            }
        }
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only sets the flag; unlike Unity, no OnEnable or OnDisable message is sent.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component
        {
            var component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            // Awake runs even on an inactive object, which Unity defers until the object is
            // activated.
            StandInEngine.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (!c.destroyed && c is T t) return t;
            return default(T);
        }

        public static GameObject FindGameObjectWithTag(string tag)
            => StandInEngine.objects.Find(o => !o.destroyed && o.activeInHierarchy && o.tag == tag);

        internal GameObject Clone()
        {
            var clone = new GameObject(name + "(Clone)") { tag = tag, layer = layer };
            clone.ownTransform.position = ownTransform.position;
            clone.ownTransform.localScale = ownTransform.localScale;
            clone.ownTransform.rotation = ownTransform.rotation;
            // Children are not cloned and each component is copied shallowly, so its references
            // keep pointing at the original's objects. Unity's Instantiate copies the hierarchy
            // and redirects references inside it.
            foreach (var c in components)
            {
                if (c is Transform) continue;
                var copy = c.Copy();
                copy.gameObject = clone;
                copy.started = false;
                clone.components.Add(copy);
                StandInEngine.Send(copy, "Awake");
            }
            return clone;
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool started;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// A plain world position: unlike Unity, moving a parent does not move its children.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
        public Vector3 lossyScale
        {
            get
            {
                var p = parent == null ? Vector3.one : parent.lossyScale;
                return new Vector3(localScale.x * p.x, localScale.y * p.y, localScale.z * p.z);
            }
        }
        public Vector3 eulerAngles => rotation.eulerAngles;
        public void Translate(Vector3 translation) { position += rotation * translation; }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector3 anchoredPosition3D;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float remaining;
        public WaitForSeconds(float seconds) { remaining = seconds; }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal WaitForSeconds wait;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        // Runs the routine up to its first yield now; the frame loop resumes it later.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            if (StandInEngine.Step(coroutine)) StandInEngine.coroutines.Add(coroutine);
            return coroutine;
        }
    }
}
