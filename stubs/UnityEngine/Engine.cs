// Stand-in for Unity's player loop (the engine is not rebuilt; Engine is not a Unity type): the host's
// handle to run frames, plus the object registry and the lifecycle messages (Awake, OnEnable, Start,
// FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit) found by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class Engine
    {
        // Every GameObject not destroyed (prefabs too), in creation order.
        static readonly List<GameObject> all = new List<GameObject>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static bool building;   // a scene builder is running: lifecycle deferred
        internal static int suspend; // Instantiate is building a clone: lifecycle deferred
        static bool quitSent;

        public static float FrameDelta { get; set; } = 0.02f;
        public static bool DevelopmentBuild { get; set; }

        // Set when the game calls Application.Quit (or the host Engine.Quit).
        public static bool QuitRequested { get; private set; }

        public static IEnumerable<GameObject> LiveObjects
        {
            get
            {
                var live = new List<GameObject>();
                foreach (GameObject go in all)
                {
                    if (IsLive(go)) live.Add(go);
                }
                return live;
            }
        }

        // One frame, in Unity's order.
        public static void Step()
        {
            // Each Step lasts the fixed FrameDelta handed to Time.Advance, not the real time since
            // the previous frame as in Unity.
            Time.Advance(FrameDelta);
            Input.BeginFrame();
            RunStarts();
            // FixedUpdate and the trigger pass run exactly once per Step here. Unity runs them
            // zero or more times per frame, once for each fixed timestep the elapsed time covers.
            Broadcast("FixedUpdate");
            Physics2D.UpdateTriggers();
            Broadcast("Update");
            RunCoroutines();
            RunInvokes();
            Broadcast("LateUpdate");
            RunEndOfFrame();
            ProcessDestroyQueue();
            Input.EndFrame();
            SceneManager.RunPendingLoad();
        }

        public static void Wait(float seconds)
        {
            double until = Time.unscaledClock + seconds - 1e-6;
            do Step(); while (Time.unscaledClock < until);
        }

        // Destroys everything at once (no messages); scene builders stay registered.
        public static void Reset()
        {
            foreach (GameObject go in all)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            all.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            Physics2D.Clear();
            Input.Clear();
            Time.Clear();
            SceneManager.Clear();
            InControl.InputManager.Reset();
            Steamworks.SteamUserStats.Reset();
            building = false;
            suspend = 0;
            quitSent = false;
            QuitRequested = false;
        }

        public static void MarkPrefab(GameObject root)
        {
            root.prefabRoot = true;
            StopCoroutinesOf(root);
        }

        public static void Quit()
        {
            QuitRequested = true;
            if (quitSent) return;
            quitSent = true;
            SendToActive("OnApplicationQuit", null);
        }

        static void SendToActive(string message, object arg)
        {
            foreach (GameObject go in LiveObjects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                {
                    if (c.awoken && !c.destroyed) Send(c, message, arg);
                }
            }
        }

        // ---- registry ----

        internal static void Register(GameObject go) => all.Add(go);

        internal static bool IsPrefab(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parentT)
            {
                if (t.go.prefabRoot) return true;
            }
            return false;
        }

        internal static bool IsLive(GameObject go) => !go.destroyed && !IsPrefab(go);

        static bool IsKept(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parentT)
            {
                if (t.go.keep) return true;
            }
            return false;
        }

        static bool IsPendingDestroy(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parentT)
            {
                if (t.go.pendingDestroy) return true;
            }
            return false;
        }

        // Messages go to this object now (not while a builder or Instantiate is still assembling it).
        static bool LifecycleOn(GameObject go) => !building && suspend == 0 && IsLive(go);

        // Live, active, not about to be destroyed: gets Start/Update/triggers.
        internal static bool Runs(GameObject go) => IsLive(go) && go.activeInHierarchy && !IsPendingDestroy(go);

        static bool IsEnabled(Component c) => !(c is Behaviour b) || b.m_Enabled;

        // ---- lifecycle ----

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == typeof(Transform)) return go.transform;
            if (type == typeof(RectTransform)) return ToRectTransform(go);
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                throw new ArgumentException("AddComponent: " + type + " is not a component that can be added");
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type needed in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (needed != null && go.GetComponent(needed) == null && (!needed.IsAbstract || needed == typeof(RectTransform)))
                    {
                        AddComponent(go, needed);
                    }
                }
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            go.components.Add(c);
            if (LifecycleOn(go) && go.activeInHierarchy) AwakeAndEnable(c);
            return c;
        }

        // Unity swaps the Transform for a RectTransform on UI objects.
        internal static RectTransform ToRectTransform(GameObject go)
        {
            Transform old = go.transform;
            if (old is RectTransform existing) return existing;
            var rt = new RectTransform { go = go, localPos = old.localPos, localRot = old.localRot, localScl = old.localScl, parentT = old.parentT };
            if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
            rt.children.AddRange(old.children);
            foreach (Transform child in rt.children) child.parentT = rt;
            go.components[go.components.IndexOf(old)] = rt;
            go.transform = rt;
            old.destroyed = true;
            return rt;
        }

        static void AwakeAndEnable(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (c.destroyed || !c.go.activeInHierarchy) return;
            if (IsEnabled(c) && !c.enabledNotified)
            {
                c.enabledNotified = true;
                Send(c, "OnEnable");
            }
        }

        // Awake/OnEnable for one object's components (not its children).
        static void AwakeObject(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) return;
                if (!c.destroyed) AwakeAndEnable(c);
            }
        }

        // The object became active in the hierarchy: Awake/OnEnable down its active subtree.
        internal static void ActivateTree(GameObject go)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            AwakeObject(go);
            foreach (Transform child in go.transform.children.ToArray()) ActivateTree(child.go);
        }

        // The object (and its active subtree) became inactive: OnDisable, coroutines stopped.
        static void DeactivateTree(GameObject go)
        {
            StopCoroutinesOf(go);
            foreach (Component c in go.components.ToArray())
            {
                if (c.enabledNotified)
                {
                    c.enabledNotified = false;
                    Send(c, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.go.activeSelfFlag) DeactivateTree(child.go);
            }
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.activeSelfFlag == value) return;
            bool was = go.activeInHierarchy;
            go.activeSelfFlag = value;
            ActivationChanged(go, was);
        }

        // The object's activeInHierarchy may have changed from `was`: Awake/OnEnable or OnDisable down its tree.
        static void ActivationChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now || !LifecycleOn(go)) return;
            if (now) ActivateTree(go);
            else DeactivateTree(go);
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b.m_Enabled == value) return;
            b.m_Enabled = value;
            if (b.go == null || !b.awoken || !LifecycleOn(b.go) || !b.go.activeInHierarchy) return;
            if (value && !b.enabledNotified)
            {
                b.enabledNotified = true;
                Send(b, "OnEnable");
            }
            else if (!value && b.enabledNotified)
            {
                b.enabledNotified = false;
                Send(b, "OnDisable");
            }
        }

        internal static void Reparent(Transform t, Transform parent, bool worldPositionStays)
        {
            if (parent == t.parentT) return;
            for (Transform p = parent; p != null; p = p.parentT)
            {
                if (p == t)
                {
                    Debug.LogError("SetParent: a transform cannot be parented to itself or its child.");
                    return;
                }
            }
            bool was = t.go.activeInHierarchy;
            Vector3 pos = t.position, scale = t.lossyScale;
            Quaternion rot = t.rotation;
            t.parentT?.children.Remove(t);
            t.parentT = parent;
            parent?.children.Add(t);
            if (worldPositionStays)
            {
                t.position = pos;
                t.rotation = rot;
                Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
                t.localScl = new Vector3(Transform.Div(scale.x, ps.x), Transform.Div(scale.y, ps.y), Transform.Div(scale.z, ps.z));
            }
            ActivationChanged(t.go, was);
        }

        // After Instantiate: Awake and OnEnable on the clone's active objects, before it returns.
        internal static void AfterInstantiate(GameObject root)
        {
            if (LifecycleOn(root)) ActivateTree(root);
        }

        // Start once, before the component's first Update, while it is active and enabled.
        static void RunStarts()
        {
            foreach (GameObject go in all.ToArray())
            {
                if (!Runs(go)) continue;
                foreach (Component c in go.components.ToArray())
                {
                    if (!go.activeInHierarchy || go.destroyed) break;
                    if (c.started || !c.awoken || c.destroyed || !IsEnabled(c)) continue;
                    c.started = true;
                    if (Send(c, "Start") is System.Collections.IEnumerator routine && c is MonoBehaviour mb)
                    {
                        mb.StartCoroutine(routine);
                    }
                }
            }
        }

        static void Broadcast(string message)
        {
            foreach (GameObject go in all.ToArray())
            {
                if (!Runs(go)) continue;
                foreach (Component c in go.components.ToArray())
                {
                    if (!go.activeInHierarchy || IsPendingDestroy(go)) break;
                    if (c.started && !c.destroyed && IsEnabled(c)) Send(c, message);
                }
            }
        }

        // ---- messages ----

        static readonly Dictionary<(Type, string, Type), MethodInfo> messageCache = new Dictionary<(Type, string, Type), MethodInfo>();

        // The most-derived method of that name, any visibility, walking base classes. With an argument
        // type it may take one parameter of that type (preferred) or none.
        internal static MethodInfo FindMethod(Type type, string name, Type argType)
        {
            if (messageCache.TryGetValue((type, name, argType), out MethodInfo cached)) return cached;
            MethodInfo found = null;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                MethodInfo noArg = null;
                foreach (MethodInfo m in t.GetMethods(flags))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition || m.IsAbstract) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0) noArg ??= m;
                    else if (ps.Length == 1 && argType != null && ps[0].ParameterType.IsAssignableFrom(argType)) found = m;
                }
                found ??= noArg;
            }
            messageCache[(type, name, argType)] = found;
            return found;
        }

        internal static object Send(Component c, string message, object arg = null)
        {
            MethodInfo m = FindMethod(c.GetType(), message, arg?.GetType());
            if (m == null) return null;
            return Call(c, m, m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        // Like Unity, an exception in a script is logged and the frame goes on.
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        // ---- destruction ----

        internal static void QueueDestroy(Object obj)
        {
            if (obj == null) return;
            if (obj is Transform)
            {
                Debug.LogError("Destroying the Transform component of a GameObject is not allowed.");
                return;
            }
            if (obj is GameObject go) go.pendingDestroy = true;
            if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        static void ProcessDestroyQueue()
        {
            while (destroyQueue.Count > 0)
            {
                Object[] batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in batch)
                {
                    // An object that is neither a GameObject nor a Component, such as a
                    // ScriptableObject, is only flagged as destroyed here and gets no OnDestroy.
                    // Unity does send OnDestroy to a ScriptableObject it destroys.
                    if (o is GameObject go) DestroyNow(go);
                    else if (o is Component c) DestroyComponent(c);
                    else o.destroyed = true;
                }
            }
        }

        // OnDisable (if it was enabled), then OnDestroy; the subtree goes with it.
        internal static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            bool messages = IsLive(go) && !building;
            if (messages && go.activeInHierarchy) DeactivateTree(go);
            var subtree = new List<GameObject>();
            Collect(go, subtree);
            if (messages)
            {
                foreach (GameObject g in subtree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c.awoken) Send(c, "OnDestroy");
                    }
                }
            }
            go.transform.parentT?.children.Remove(go.transform);
            go.transform.parentT = null;
            foreach (GameObject g in subtree)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
                StopCoroutinesOf(g);
                invokes.RemoveAll(i => i.target.go == g);
                all.Remove(g);
            }
        }

        static void Collect(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.go, into);
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            GameObject go = c.go;
            if (c.enabledNotified && IsLive(go) && go.activeInHierarchy)
            {
                c.enabledNotified = false;
                Send(c, "OnDisable");
            }
            if (c.awoken && IsLive(go)) Send(c, "OnDestroy");
            go.components.Remove(c);
            c.destroyed = true;
            coroutines.RemoveAll(r => r.owner == c);
            invokes.RemoveAll(i => i.target == c);
        }

        // ---- scenes ----

        // Destroys what is not kept (prefabs are assets and stay), then builds the scene with lifecycle
        // deferred, then Awake/OnEnable on every active live object in creation order.
        internal static void LoadSceneNow(string sceneName, Action build)
        {
            ProcessDestroyQueue();
            foreach (GameObject go in all.ToArray())
            {
                if (go.destroyed || go.transform.parentT != null || IsPrefab(go) || IsKept(go)) continue;
                DestroyNow(go);
            }
            SceneManager.activeSceneName = sceneName;
            building = true;
            try
            {
                build();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in all.ToArray())
            {
                if (Runs(go)) AwakeObject(go);
            }
        }
    }
}
