// A stand-in for the Unity engine, not the engine: the object model (Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform) written from what the scripts in src/ call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int nextId = 1;
        internal readonly int id = nextId++;
        internal bool destroyed;
        string ownName;

        public string name
        {
            get { return this is Component c && c.go != null ? c.go.ownName : ownName; }
            set { if (this is Component c && c.go != null) c.go.ownName = value; else ownName = value; }
        }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object exists) { return !IsNull(exists); }
        public static bool operator ==(Object x, Object y)
        {
            bool a = IsNull(x), b = IsNull(y);
            if (a || b) return a && b;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return id; }
        /// <summary>
        /// In this stub ToString gives only the name, while Unity's also adds the type in
        /// parentheses, as in "Player (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Engine.QueueDestroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Engine.QueueDestroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.go;
            if (g != null) g.transform.root.gameObject.sceneName = "DontDestroyOnLoad";
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Engine.Instantiate(original, position, rotation);
        }

        public static T FindAnyObjectByType<T>() where T : Object
        {
            foreach (Object o in Engine.FindAll(typeof(T))) return (T)o;
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindAnyObjectByType<T>(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in Engine.FindAll(typeof(T))) list.Add((T)o);
            return list.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool active = true;
        internal string sceneName;
        internal bool registered;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            tr = new Transform();
            tr.go = this;
            components.Add(tr);
            Engine.Register(this);
        }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = tr; t != null; t = t.parentT)
                    if (!t.go.active) return false;
                return true;
            }
        }
        public SceneManagement.Scene scene { get { return new SceneManagement.Scene(tr.root.gameObject.sceneName); } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.ActiveChanged(this, value);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T t) return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)Engine.AddComponent(this, typeof(T), true); }

        /// <summary>
        /// In this stub a tag that matches no object gives null even if the tag was never defined,
        /// unlike Unity, which throws for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (Object o in Engine.FindAll(typeof(GameObject)))
                if (((GameObject)o).tag == tag) return (GameObject)o;
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go == null ? null : go.tr; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public bool CompareTag(string tag) { return go.tag == tag; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool isActiveAndEnabled { get { return enabled && !destroyed && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<CoroutineState> coroutines = new List<CoroutineState>();
        internal readonly List<KeyValuePair<float, string>> invokes = new List<KeyValuePair<float, string>>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            CoroutineState s = new CoroutineState { owner = this };
            s.stack.Push(routine);
            coroutines.Add(s);
            Engine.Advance(s);
            return new Coroutine();
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add(new KeyValuePair<float, string>(Time.time + time, methodName));
        }
    }

    public class ScriptableObject : Object { }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    internal class CoroutineState
    {
        public MonoBehaviour owner;
        public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        public int waitFrame;
        public float waitUntil;
        public bool done;
    }

    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }

        /// <summary>
        /// With worldPositionStays true, this stub keeps only position and rotation. Unity's
        /// SetParent also changes localScale to keep the world scale.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; }
        }

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
            set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : Quaternion.Mul(parentT.rotation, localRotation); }
            set { localRotation = parentT == null ? value : Quaternion.Mul(Quaternion.Inverse(parentT.rotation), value); }
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = localScale;
                for (Transform t = parentT; t != null; t = t.parentT)
                    s = new Vector3(s.x * t.localScale.x, s.y * t.localScale.y, s.z * t.localScale.z);
                return s;
            }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
        public Vector3 up { get { return Quaternion.Rotate(rotation, new Vector3(0, 1, 0)); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 r = localPosition + Quaternion.Rotate(localRotation, new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z));
            return parentT == null ? r : parentT.TransformPoint(r);
        }

        public Vector3 InverseTransformPoint(Vector3 w)
        {
            Vector3 p = parentT == null ? w : parentT.InverseTransformPoint(w);
            Vector3 q = Quaternion.Rotate(Quaternion.Inverse(localRotation), p - localPosition);
            return new Vector3(Div(q.x, localScale.x), Div(q.y, localScale.y), Div(q.z, localScale.z));
        }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = Quaternion.Mul(localRotation, Quaternion.Euler(xAngle, yAngle, zAngle));
        }

        public void Translate(Vector3 translation) { position = position + Quaternion.Rotate(rotation, translation); }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
