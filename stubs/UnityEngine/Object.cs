// Stand-in for Unity's UnityEngine.Object, Component, Behaviour and ScriptableObject (the engine is not
// rebuilt): destroyed objects compare equal to null; Instantiate/Destroy/Find go through the Engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;

        internal readonly int id = ++lastId;
        internal bool destroyed;
        string _name = "";

        public virtual string name { get => _name; set => _name = value; }


        /// <summary>
        /// This uses the short type name, giving "Player (GameObject)", where Unity prints the full
        /// name, "Player (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => id;

        // "Fake null": a destroyed object is equal to null.
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object exists) => !IsNull(exists);

        // Destroyed at the end of the frame.
        public static void Destroy(Object obj) => Engine.QueueDestroy(obj);

        /// <summary>
        /// Any object is marked to be kept here, child or root, whereas Unity keeps only root
        /// objects (or components on them) and warns for others.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object =>
            (T)Cloner.Instantiate(original, null, false, default, default);

        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            (T)Cloner.Instantiate(original, parent, false, default, default);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Cloner.Instantiate(original, null, true, position, rotation);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            (T)Cloner.Instantiate(original, parent, true, position, rotation);

        // Components on active live objects (kept ones too), in creation order.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (Object o in FindObjectsOfType(typeof(T))) found.Add((T)o);
            return found.ToArray();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in Engine.LiveObjects)
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components)
                {
                    if (type.IsInstanceOfType(c)) found.Add(c);
                }
            }
            return found.ToArray();
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        /// <summary>
        /// This only constructs the object, so no Awake or OnEnable runs on it, unlike Unity's
        /// CreateInstance, which calls both.
        /// </summary>
        public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type, true);
    }

    public class Component : Object
    {
        internal GameObject go;

        // Lifecycle state: Awake done, Start done, OnEnable delivered (and not yet OnDisable).
        internal bool awoken;
        internal bool started;
        internal bool enabledNotified;

        public GameObject gameObject => go;
        public Transform transform => go?.transform;

        public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; } }
        public string tag { get => go.tag; set => go.tag = value; }

        public bool CompareTag(string tag) => go.CompareTag(tag);

        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        [SerializeField] internal bool m_Enabled = true;

        // Changing it sends OnEnable/OnDisable on an active object, as in Unity.
        public bool enabled { get => m_Enabled; set => Engine.SetEnabled(this, value); }

        public bool isActiveAndEnabled => m_Enabled && go != null && go.activeInHierarchy;
    }
}
