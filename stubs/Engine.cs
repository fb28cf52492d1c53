// A stand-in for the Unity engine, not the engine: the player loop (messages, coroutines, Invoke,
// Destroy, Instantiate, Find*, scene switches) and, in HostHooks, the few hooks the start (host/)
// needs for what Unity's editor and player do outside any script API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Host hooks, not part of Unity's API: what the editor, a scene file or the player itself
    /// does in Unity (registering scene builders, marking prefabs, stepping frames, feeding the
    /// input device, reading the log).
    /// </summary>
    public static class HostHooks
    {
        public static void RegisterScene(string name, Action build) { Engine.scenes[name] = new KeyValuePair<string, Action>(name, build); }
        public static void LoadFirstScene(string name) { Engine.SwitchScene(name); }
        public static void MakePrefab(GameObject prefab) { Engine.Unregister(prefab); }
        public static void Step() { Engine.Step(); }
        public static string DataPath { set { Application.dataPath = value; } }
        public static bool QuitRequested { get { return Engine.quit; } }
        public static int ExceptionCount { get { return Engine.exceptions; } }
        public static List<string> Log { get { return Engine.log; } }
        public static string ActiveScene { get { return Engine.activeScene; } }

        /// <summary>Destroys every object and resets time, input and the log (for tests).</summary>
        public static void Reset()
        {
            foreach (GameObject g in Engine.objects.ToArray()) Engine.DestroyNow(g);
            Engine.Cleanup();
            Engine.frame = 0; Engine.time = 0; Engine.fixedTime = 0; Engine.quit = false;
            Engine.exceptions = 0; Engine.log.Clear(); Engine.pendingScene = null; Engine.asyncOps.Clear();
            Engine.activeScene = "";
            Physics2D.contacts.Clear();
            Input.Reset(); Screen.Reset(); Cursor.visible = true; Cursor.lockState = CursorLockMode.None;
            AudioListener.volume = 1f;
        }

        public static void KeyDown(KeyCode key) { Input.SetKey(key, true); }
        public static void KeyUp(KeyCode key) { Input.SetKey(key, false); }
        public static void Type(string text) { Input.Type(text); }
        public static void MouseTo(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }
        public static void SetAxis(string name, float value) { Input.axes[name] = value; }
        public static void PressButton(string name) { Input.buttonsDown.Add(name); }
        public static void SetJoysticks(params string[] names) { Input.joysticks = names; }
    }

    internal static class Engine
    {
        internal const float FrameTime = 1f / 60f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> comps = new List<Component>();
        internal static readonly Dictionary<string, KeyValuePair<string, Action>> scenes =
            new Dictionary<string, KeyValuePair<string, Action>>(StringComparer.OrdinalIgnoreCase);
        internal static readonly List<AsyncOperation> asyncOps = new List<AsyncOperation>();
        internal static readonly List<string> log = new List<string>();
        static readonly List<Component> pendingAwake = new List<Component>();
        static readonly List<KeyValuePair<double, Object>> destroyQueue = new List<KeyValuePair<double, Object>>();
        static readonly Dictionary<KeyValuePair<Type, string>, KeyValuePair<MethodInfo, bool>> methods = new Dictionary<KeyValuePair<Type, string>, KeyValuePair<MethodInfo, bool>>();
        internal static string activeScene = "", pendingScene;
        internal static bool building, inFixed, quit, dirty;
        internal static int frame, exceptions;
        internal static double time, fixedTime;

        internal static void Register(GameObject g)
        {
            g.registered = true;
            g.sceneName = activeScene;
            objects.Add(g);
        }

        internal static void Unregister(GameObject g)
        {
            g.registered = false;
            objects.Remove(g);
            foreach (Component c in g.components) { comps.Remove(c); pendingAwake.Remove(c); }
            foreach (Transform t in g.tr.children) Unregister(t.go);
        }

        internal static Component AddComponent(GameObject g, Type type, bool awake)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = g;
            if (c is Transform nt)
            {
                Transform old = g.tr;
                nt.localPosition = old.localPosition; nt.localRotation = old.localRotation; nt.localScale = old.localScale;
                nt.parentT = old.parentT;
                if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = nt;
                foreach (Transform ch in old.children) { ch.parentT = nt; nt.children.Add(ch); }
                g.tr = nt; g.components[0] = nt;
                return nt;
            }
            g.components.Add(c);
            if (g.registered)
            {
                comps.Add(c);
                if (awake) AwakeOrDefer(c);
            }
            return c;
        }

        /// <summary>Awake now on an active object, or after the whole scene is built while one loads.</summary>
        static void AwakeOrDefer(Component c)
        {
            if (building) pendingAwake.Add(c);
            else if (c.go.activeInHierarchy) Awake(c);
        }

        static void Awake(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Send(mb, "Awake", null);
        }

        /// <summary>
        /// Deactivating stops the object's coroutines and activating runs a pending Awake, as in
        /// Unity. Unlike Unity, this stub never sends OnEnable or OnDisable.
        /// </summary>
        internal static void ActiveChanged(GameObject g, bool value)
        {
            if (!g.registered) return;
            foreach (Component c in g.components)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null) continue;
                if (!value) { StopCoroutines(mb); continue; }
                if (g.activeInHierarchy) AwakeOrDefer(c);
            }
            foreach (Transform t in g.tr.children.ToArray()) if (t.go.active) ActiveChanged(t.go, value);
        }

        static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (CoroutineState s in mb.coroutines) s.done = true;
            mb.coroutines.Clear();
        }

        internal static IEnumerable<Object> FindAll(Type type)
        {
            bool wantGo = type == typeof(GameObject);
            for (int i = 0; i < objects.Count; i++)
            {
                GameObject g = objects[i];
                if (g.destroyed || !g.activeInHierarchy) continue;
                if (wantGo) { yield return g; continue; }
                for (int j = 0; j < g.components.Count; j++)
                    if (!g.components[j].destroyed && type.IsInstanceOfType(g.components[j])) yield return g.components[j];
            }
        }

        // ---- messages ----

        /// <summary>The method of that name at any access level (with no parameter or one), and whether it takes one.</summary>
        static KeyValuePair<MethodInfo, bool> Method(Type type, string name)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            KeyValuePair<MethodInfo, bool> found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found.Key == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = new KeyValuePair<MethodInfo, bool>(m, m.GetParameters().Length == 1); break; }
            methods[key] = found;
            return found;
        }

        internal static void Send(Component c, string name, object arg)
        {
            KeyValuePair<MethodInfo, bool> m = Method(c.GetType(), name);
            if (m.Key == null) return;
            try { m.Key.Invoke(c, m.Value ? new[] { arg } : null); }
            catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
        }

        /// <summary>Logs an exception with its stack trace, as Unity's console does; the frame goes on.</summary>
        internal static void LogException(Exception e)
        {
            exceptions++;
            string text = e.GetType().FullName + ": " + e.Message + "\n" + e.StackTrace;
            log.Add(text);
            Console.Error.WriteLine(text);
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.go.activeInHierarchy; }

        static void RunStarts()
        {
            foreach (Component c in comps.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.started || !mb.awoken || !Live(mb)) continue;
                mb.started = true;
                Send(mb, "Start", null);
            }
        }

        static void Broadcast(string name)
        {
            foreach (Component c in comps.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.started && Live(mb)) Send(mb, name, null);
            }
        }

        static void RunInvokes()
        {
            foreach (Component c in comps.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.invokes.Count == 0) continue;
                foreach (KeyValuePair<float, string> inv in mb.invokes.ToArray())
                {
                    if (mb.destroyed || inv.Key > time + 1e-6) continue;
                    mb.invokes.Remove(inv);
                    Send(mb, inv.Value, null);
                }
            }
        }

        static void RunCoroutines()
        {
            foreach (Component c in comps.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.coroutines.Count == 0) continue;
                foreach (CoroutineState s in mb.coroutines.ToArray())
                    if (!s.done && frame > s.waitFrame && time + 1e-6 >= s.waitUntil) Advance(s);
                mb.coroutines.RemoveAll(s => s.done);
            }
        }

        internal static void Advance(CoroutineState s)
        {
            while (!s.done)
            {
                IEnumerator top = s.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { LogException(e); s.done = true; return; }
                if (s.done) return;
                if (!moved)
                {
                    s.stack.Pop();
                    if (s.stack.Count == 0) s.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { s.stack.Push(nested); continue; }
                s.waitFrame = frame;
                s.waitUntil = y is WaitForSeconds w ? (float)(Time.time + w.seconds) : 0f;
                return;
            }
        }

        // ---- frames ----

        internal static void Step()
        {
            frame++;
            time += FrameTime;
            foreach (AsyncOperation op in asyncOps) if (op.frameRequested < frame) op.progress = 0.9f;
            while (fixedTime + Time.fixedDeltaTime <= time + 1e-6)
            {
                fixedTime += Time.fixedDeltaTime;
                inFixed = true;
                RunStarts();
                Broadcast("FixedUpdate");
                Physics2D.Step(Time.fixedDeltaTime);
                inFixed = false;
            }
            RunStarts();
            Broadcast("Update");
            RunInvokes();
            RunCoroutines();
            Broadcast("LateUpdate");
            EndOfFrame();
            Input.EndFrame();
        }

        static void EndOfFrame()
        {
            foreach (KeyValuePair<double, Object> d in destroyQueue.ToArray())
            {
                if (d.Key > time + 1e-6) continue;
                destroyQueue.Remove(d);
                DestroyNow(d.Value);
            }
            foreach (AsyncOperation op in asyncOps.ToArray())
            {
                if (op.progress < 0.9f || !op.allowSceneActivation) continue;
                asyncOps.Remove(op);
                op.isDone = true;
                pendingScene = op.sceneName;
            }
            Cleanup();
            if (pendingScene != null)
            {
                string next = pendingScene;
                pendingScene = null;
                SwitchScene(next);
            }
        }

        internal static void SwitchScene(string name)
        {
            KeyValuePair<string, Action> scene;
            if (!scenes.TryGetValue(name, out scene))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject g in objects.ToArray())
                if (g.tr.parentT == null && g.sceneName != "DontDestroyOnLoad") DestroyNow(g);
            Cleanup();
            Console.WriteLine("[engine] scene loaded: " + scene.Key + " (t=" + time.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "s)");
            activeScene = scene.Key;
            building = true;
            try { scene.Value(); }
            catch (Exception e) { LogException(e); }
            building = false;
            Component[] pending = pendingAwake.ToArray();
            pendingAwake.Clear();
            foreach (Component c in pending)
                if (!c.destroyed && c.go.registered && c.go.activeInHierarchy) Awake(c);
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            destroyQueue.Add(new KeyValuePair<double, Object>(time + Math.Max(0f, t), obj));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            GameObject g = obj as GameObject;
            Component comp = obj as Component;
            if (g == null && comp is Transform) g = comp.go;
            if (g == null)
            {
                End(comp);
                comp.go.components.Remove(comp);
                dirty = true;
                return;
            }
            foreach (Transform ch in g.tr.children.ToArray()) DestroyNow(ch.go);
            g.destroyed = true;
            foreach (Component c in g.components) End(c);
            if (g.tr.parentT != null && !g.tr.parentT.destroyed) g.tr.parentT.children.Remove(g.tr);
            dirty = true;
        }

        /// <summary>
        /// Destroying marks the component and clears its coroutines and Invokes. Unlike Unity, no
        /// OnDisable or OnDestroy message is sent.
        /// </summary>
        static void End(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour m) { StopCoroutines(m); m.invokes.Clear(); }
        }

        internal static void Cleanup()
        {
            if (!dirty) return;
            dirty = false;
            objects.RemoveAll(o => o.destroyed);
            comps.RemoveAll(c => c.destroyed);
            pendingAwake.RemoveAll(c => c.destroyed);
        }

        // ---- Instantiate ----

        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component).go;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> added = new List<Component>();
            GameObject clone = CloneTree(src, null, map, added);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component sc) CopyFields(sc, (Component)pair.Value, map);
            clone.name = src.name + "(Clone)";
            clone.tr.localPosition = position;
            clone.tr.localRotation = rotation;
            foreach (Component c in added) AwakeOrDefer(c);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<Object, Object> map, List<Component> added)
        {
            GameObject g = new GameObject(src.name);
            g.tag = src.tag; g.layer = src.layer; g.active = src.active;
            map[src] = g;
            if (src.tr.GetType() != typeof(Transform)) AddComponent(g, src.tr.GetType(), false);
            g.tr.localPosition = src.tr.localPosition; g.tr.localRotation = src.tr.localRotation; g.tr.localScale = src.tr.localScale;
            map[src.tr] = g.tr;
            if (parent != null) { g.tr.parentT = parent.tr; parent.tr.children.Add(g.tr); }
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = AddComponent(g, c.GetType(), false);
                map[c] = n;
                added.Add(n);
            }
            foreach (Transform ch in src.tr.children) CloneTree(ch.go, g, map, added);
            return g;
        }

        /// <summary>
        /// Copies only public instance fields that are not readonly, [NonSerialized] or delegates.
        /// Unity's Instantiate also copies private fields marked [SerializeField], which this stub
        /// leaves at their defaults in the clone.
        /// </summary>
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            if (value is Array a)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object e in list) copy.Add(Remap(e, map));
                return copy;
            }
            // Other reference values are shared between the original and the clone here. Unity
            // instead gives the clone its own copy of a serializable class field and does not copy
            // fields of types it cannot serialize.
            return value;
        }
    }
}
