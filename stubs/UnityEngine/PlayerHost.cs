// Stand-in for the Unity player: the loop that runs a scene (lifecycle, coroutines, physics, messages).
// The members that only the host program uses (running frames, delivering input, registering scenes
// and assets, prefabs and inspector wiring) are the public ones of this class; the rest is Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Runs a scene in place of the Unity player: the host registers scene builders and assets,
    /// then calls Frame or Run, which advance time by a fixed step, start behaviours, run fixed
    /// steps with overlap checks, then Update, coroutines, clip events and LateUpdate, and load any
    /// scene requested during the frame. Unity's messages are found by reflection and invoked with
    /// their exceptions logged, not thrown. Click and Drag call the EventSystem handler interfaces
    /// directly on the first handling object up the hierarchy. Clone copies an object tree by
    /// memberwise copying its components and then remapping references that point inside the copied
    /// tree.
    /// </summary>
    public static class PlayerHost
    {
        public static Action<string> Output = Console.WriteLine;
        /// <summary>
        /// Each Frame advances Time.time and Time.deltaTime by exactly this amount, unlike Unity,
        /// whose frame time follows the real frame rate.
        /// </summary>
        public const float FrameTime = 1 / 30f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Animator animator, float due, string method)> clipEvents = new List<(Animator, float, string)>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool live, cloning;
        static int frame, fixedStep, pendingScene = -1;
        static float fixedTime;
        internal static float levelLoadTime;
        internal static GameObject lastPointerTarget;

        // ---- what the host program does ----
        public static void RegisterScene(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);
        public static void RegisterAsset(string path, Object asset) => assets[path] = asset;
        public static T Blank<T>(string name) where T : Object
        {
            var o = (T)Activator.CreateInstance(typeof(T), true);
            o.name = name;
            return o;
        }
        /// <summary>Takes a built object out of the scene: a prefab, for Instantiate only.</summary>
        public static GameObject MakePrefab(GameObject root)
        {
            foreach (GameObject g in Subtree(root, true)) { g.inScene = false; objects.Remove(g); }
            return root;
        }
        /// <summary>A call set in the inspector: the method (by name) of the target, with its argument; kept by Instantiate.</summary>
        public static void Wire(UnityEventBase e, Object target, string method, object argument = null) =>
            e.persistent.Add(new PersistentCall { target = target, method = method, argument = argument });
        /// <summary>An animation clip event: after the clip's seconds from a trigger (or true bool) named parameter, or from the Animator's enabling when parameter is null, the method is sent to its GameObject.</summary>
        public static void ClipEvent(Animator animator, string parameter, float seconds, string method) => animator.clipEvents.Add((parameter, seconds, method));
        internal static void ScheduleClip(Animator animator, float seconds, string method) => clipEvents.Add((animator, Time.time + seconds, method));
        /// <summary>The Animator's parameters and its last triggers, for a host's display.</summary>
        public static string AnimatorState(Animator a) => string.Join(" ", a.Values.Select(kv => kv.Key + "=" + kv.Value))
            + (a.triggers.Count > 0 ? " triggers: " + string.Join(",", a.triggers) : "") + (a.state != null ? " state: " + a.state : "");
        public static IEnumerable<GameObject> SceneRoots => objects.Where(g => g.transform.parent == null).ToList();

        public static void LoadScene(int index)
        {
            foreach (GameObject g in objects.ToList()) if (g.transform.parent == null) DestroyNow(g);
            objects.Clear(); coroutines.Clear(); clipEvents.Clear(); touching.Clear();
            live = false;
            scenes[index].build();
            live = true;
            levelLoadTime = Time.time;
            foreach (GameObject g in objects.ToList())
                if (g.activeInHierarchy) foreach (Component c in g.components.ToList()) Wake(c);
        }
        internal static void RequestScene(int index) => pendingScene = index;
        internal static void RequestScene(string name) => pendingScene = scenes.First(s => s.Value.name == name).Key;

        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            // as in Unity, Start runs before the object's first physics step
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enableCalled && !b.started).ToList())
            {
                if (!b.enableCalled || b.started) continue;
                b.started = true;
                if (Invoke(b, "Start") is IEnumerator e) b.StartCoroutine(e);
            }
            while (fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
            {
                fixedTime += Time.fixedDeltaTime;
                fixedStep++;
                Broadcast("FixedUpdate", true);
                Physics();
                Resume(c => c.wait is WaitForFixedUpdate && c.lastFixed < fixedStep);
            }
            Broadcast("Update", true);
            Resume(c => c.lastFrame < frame && (c.wait == null || (c.wait is WaitForSeconds && Time.time >= c.until - 1e-5f) || (c.wait is Coroutine o && o.done)));
            foreach (var ev in clipEvents.Where(e => Time.time >= e.due - 1e-5f).ToList())
            {
                clipEvents.Remove(ev);
                if (ev.animator && ev.animator.gameObject.activeInHierarchy) SendMessage(ev.animator.gameObject, ev.method);
            }
            Broadcast("LateUpdate", true);
            Resume(c => c.wait is WaitForEndOfFrame);
            Input.EndFrame();
            if (pendingScene >= 0) { int s = pendingScene; pendingScene = -1; LoadScene(s); }
        }
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Frame();
        }

        public static Vector3 ScreenPosition(GameObject g) => Camera.main.WorldToScreenPoint(g.transform.position);
        /// <summary>A tap on the object, as the EventSystem delivers it: pointer down, up and click, each to the first handler up the hierarchy.</summary>
        public static bool Click(GameObject g)
        {
            var data = Pointer(g, ScreenPosition(g));
            bool any = Send<IPointerDownHandler>(g, h => h.OnPointerDown(data));
            any |= Send<IPointerUpHandler>(g, h => h.OnPointerUp(data));
            return Send<IPointerClickHandler>(g, h => h.OnPointerClick(data)) || any;
        }
        /// <summary>A drag of the object to a screen point over a few frames: the mouse is held meanwhile.
        /// At release the object under the pointer, when there is one, gets the drop (before the drag ends, as in Unity).</summary>
        public static void Drag(GameObject g, Vector3 to, GameObject under = null, int steps = 10)
        {
            Vector3 from = ScreenPosition(g);
            var data = Pointer(g, from);
            Input.Press(from);
            Send<IPointerDownHandler>(g, h => h.OnPointerDown(data));
            Frame();
            Send<IBeginDragHandler>(g, h => h.OnBeginDrag(data));
            for (int i = 1; i <= steps; i++)
            {
                Vector3 p = Vector3.Lerp(from, to, i / (float)steps);
                data.position = p;
                Input.Move(p);
                Send<IDragHandler>(g, h => h.OnDrag(data));
                Frame();
            }
            Input.Release();
            Send<IPointerUpHandler>(g, h => h.OnPointerUp(data));
            if (under != null) Send<IDropHandler>(under, h => h.OnDrop(data));
            Send<IEndDragHandler>(g, h => h.OnEndDrag(data));
        }
        public static void Press(Vector3 screen) => Input.Press(screen);
        public static void Move(Vector3 screen) => Input.Move(screen);
        public static void Release() => Input.Release();
        public static void KeyDown(KeyCode k) => Input.KeyDown(k);
        public static void KeyUp(KeyCode k) => Input.KeyUp(k);
        public static void Pause(bool paused) => Broadcast("OnApplicationPause", false, paused);
        public static void Quit() => Broadcast("OnApplicationQuit", false);

        public static void LoadPrefs(string path)
        {
            PlayerPrefs.values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] p = line.Split('\t');
                if (p.Length < 3) continue;
                PlayerPrefs.values[p[0]] = p[1] == "int" ? int.Parse(p[2]) : p[1] == "float" ? float.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture) : (object)p[2];
            }
        }
        public static void SavePrefs(string path) => File.WriteAllLines(path, PlayerPrefs.values.Select(kv =>
            kv.Key + "\t" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" +
            (kv.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value)));

        // ---- the engine's own work ----
        internal static object FindAsset(string path) => assets.TryGetValue(path, out Object o) ? o : null;
        internal static bool IsLive(GameObject g) => live && !cloning && g.inScene && !g.destroyed;
        internal static void Register(GameObject g) => objects.Add(g);
        internal static IEnumerable<GameObject> Subtree(GameObject g, bool includeInactive)
        {
            if (!includeInactive && !g.activeSelf) yield break;
            yield return g;
            foreach (Transform c in g.transform.children.ToList())
                foreach (GameObject d in Subtree(c.gameObject, includeInactive)) yield return d;
        }
        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToList().Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());
        internal static IEnumerable<Component> ActiveComponents() =>
            objects.ToList().Where(g => live && !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components);

        static void Wake(Component c)
        {
            if (c is Behaviour b && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                if (!b.awoken) { b.awoken = true; Invoke(b, "Awake"); }
                if (b.enabled && !b.enableCalled && b.gameObject.activeInHierarchy)
                {
                    b.enableCalled = true;
                    Invoke(b, "OnEnable");
                    b.Enabled();
                }
            }
        }
        static void Sleep(Component c)
        {
            if (c is Behaviour b && b.enableCalled) { b.enableCalled = false; Invoke(b, "OnDisable"); }
        }
        internal static void Added(Component c)
        {
            if (IsLive(c.gameObject) && c.gameObject.activeInHierarchy) Wake(c);
        }
        internal static void EnabledChanged(Behaviour b)
        {
            if (!IsLive(b.gameObject) || !b.gameObject.activeInHierarchy) return;
            if (b.enabled) Wake(b); else Sleep(b);
        }
        internal static void ActivationChanged(GameObject root, bool nowActive)
        {
            if (!IsLive(root)) return;
            foreach (GameObject g in new[] { root }.Concat(root.transform.children.SelectMany(c => Subtree(c.gameObject, false))).ToList())
            {
                if (nowActive) { foreach (Component c in g.components.ToList()) if (g.activeInHierarchy) Wake(c); }
                else
                {
                    foreach (Component c in g.components.ToList()) Sleep(c);
                    StopCoroutines(co => co.owner.gameObject == g);
                }
            }
        }

        static void DestroyNow(Object o)
        {
            if (o == null) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy && IsLive(g)) ActivationChanged(g, false);
                foreach (GameObject d in Subtree(g, true).Reverse().ToList())
                {
                    foreach (Component c in d.components) { if (c is Behaviour b && b.awoken && IsLive(d)) Invoke(b, "OnDestroy"); c.destroyed = true; }
                    d.destroyed = true;
                    objects.Remove(d);
                }
                g.transform.parent?.children.Remove(g.transform);
            }
        }

        // ---- reflection: Unity's messages ----
        static MethodInfo Method(Type t, string name, int args)
        {
            if (methods.TryGetValue((t, name, args), out MethodInfo m)) return m;
            for (Type k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[(t, name, args)] = m;
        }
        internal static bool HasMethod(object target, string name, int args) => Method(target.GetType(), name, args) != null;
        internal static object Invoke(object target, string name, params object[] args)
        {
            MethodInfo m = Method(target.GetType(), name, args.Length);
            return m == null ? null : Call(() => m.Invoke(target, args));
        }
        internal static object Call(Func<object> f)
        {
            try { return f(); }
            catch (Exception e) { LogException(e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e); return null; }
        }
        internal static void LogException(Exception e) =>
            Output("Exception: " + e.GetType().Name + ": " + e.Message + " " + string.Join(" ", (e.StackTrace ?? "").Split('\n').Take(3).Select(s => s.Trim())));
        static void Broadcast(string method, bool startedOnly, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.enableCalled && (b.started || !startedOnly) && Method(b.GetType(), method, args.Length) != null) Invoke(b, method, args);
        }
        internal static void SendMessage(GameObject g, string method, params object[] args)
        {
            bool received = false;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                if (Method(b.GetType(), method, args.Length) != null) { received = true; Invoke(b, method, args); }
            if (!received) Output("error: SendMessage " + method + " has no receiver!");
        }
        static bool Send<T>(GameObject g, Action<T> act) where T : class
        {
            for (GameObject t = g; t != null; t = t.transform.parent?.gameObject)
            {
                if (!t.activeInHierarchy) return false;
                var handlers = t.components.Where(c => c is T && (!(c is Behaviour b) || b.enabled)).Cast<T>().ToList();
                if (handlers.Count == 0) continue;
                foreach (T h in handlers) Call(() => { act(h); return null; });
                return true;
            }
            return false;
        }
        static PointerEventData Pointer(GameObject g, Vector3 at)
        {
            lastPointerTarget = g;
            Input.mousePosition = at;
            return new PointerEventData(EventSystem.current) { position = at };
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (IsLive(owner.gameObject) && !owner.gameObject.activeInHierarchy)
            {
                Output("error: Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, root = routine, method = method };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }
        internal static void StopCoroutines(Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(which).ToList()) { c.done = true; coroutines.Remove(c); }
        }
        static void Step(Coroutine co)
        {
            co.lastFrame = frame;
            co.lastFixed = fixedStep;
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool more = false;
                try { more = top.MoveNext(); }
                catch (Exception e) { LogException(e); co.done = true; }
                if (co.done) break;
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = y;
                if (y is WaitForSeconds w) co.until = Time.time + w.seconds;
                return;
            }
            coroutines.Remove(co);
        }
        static void Resume(Func<Coroutine, bool> ready)
        {
            foreach (Coroutine c in coroutines.ToList()) if (!c.done && ready(c)) Step(c);
        }

        // ---- physics 2D ----
        internal static IEnumerable<Collider2D> Colliders() => ActiveComponents().OfType<Collider2D>().Where(c => c.enabled).ToList();
        /// <summary>
        /// Only enter messages are sent here, for pairs that begin to overlap in this fixed step;
        /// unlike Unity, no OnTriggerStay2D, OnTriggerExit2D, OnCollisionStay2D or
        /// OnCollisionExit2D is ever sent, and this step moves no collider and pushes none apart.
        /// </summary>
        static void Physics()
        {
            var all = Colliders().ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        SendAll(a.gameObject, "OnTriggerEnter2D", b);
                        SendAll(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        SendAll(a.gameObject, "OnCollisionEnter2D", new Collision2D(b));
                        SendAll(b.gameObject, "OnCollisionEnter2D", new Collision2D(a));
                    }
                }
            touching.Clear();
            touching.UnionWith(now);
            foreach (ParticleSystem ps in ActiveComponents().OfType<ParticleSystem>().ToList())
            {
                ps.entering.Clear();
                // Unlike Unity, which tests each live particle, the system stands for a single
                // particle at its own transform position, so OnParticleTrigger is sent on each
                // fixed step in which it is playing and that point lies inside an active, enabled
                // trigger collider.
                if (!ps.isPlaying || !ps.triggerColliders.Any(c => c && c.isActiveAndEnabled && c.OverlapPoint(ps.transform.position))) continue;
                ps.entering.Add(new ParticleSystem.Particle { position = ps.transform.position, remainingLifetime = 1 });
                SendAll(ps.gameObject, "OnParticleTrigger");
            }
        }
        static void SendAll(GameObject g, string method, params object[] args)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                if (g.activeInHierarchy && Method(b.GetType(), method, args.Length) != null) Invoke(b, method, args);
        }

        // ---- serialization as Unity's: empty values for serialized fields, and Instantiate's copies ----
        static IEnumerable<FieldInfo> SerializedFields(Type t)
        {
            for (Type k = t; k != null && k != typeof(object) && k.Assembly != typeof(PlayerHost).Assembly; k = k.BaseType)
                foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly) yield return f;
        }
        static bool IsSerializableClass(Type t) =>
            t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null;
        internal static void Serialize(object o, int depth = 0)
        {
            if (depth > 5) return;
            foreach (FieldInfo f in SerializedFields(o.GetType()))
            {
                if (f.GetValue(o) != null) continue;
                Type t = f.FieldType;
                object v = t == typeof(string) ? "" : t.IsArray ? Array.CreateInstance(t.GetElementType(), 0)
                    : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? Activator.CreateInstance(t)
                    : IsSerializableClass(t) ? Activator.CreateInstance(t) : null;
                if (v == null) continue;
                if (IsSerializableClass(t)) Serialize(v, depth + 1);
                f.SetValue(o, v);
            }
        }

        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original is Component originalComponent ? originalComponent.gameObject : (GameObject)original;
            var map = new Dictionary<object, object>();
            cloning = true;
            GameObject copy = CloneTree(source, map);
            foreach (var pair in map.ToList())
                if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localScale = source.transform.localScale;
            copy.transform.SetParent(parent, false);
            copy.transform.position = position ?? (parent == null ? source.transform.position : parent.TransformPoint(source.transform.localPosition));
            copy.transform.rotation = rotation ?? source.transform.rotation;
            cloning = false;
            if (IsLive(copy) && copy.activeInHierarchy) ActivationChanged(copy, true);
            return (Object)map[original];
        }
        static GameObject CloneTree(GameObject g, Dictionary<object, object> map)
        {
            var copy = new GameObject(g.name, g.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes)
            { tag = g.tag, layer = g.layer, isActiveSelf = g.isActiveSelf };
            map[g] = copy;
            map[g.transform] = copy.transform;
            copy.transform.localPosition = g.transform.localPosition;
            copy.transform.localRotation = g.transform.localRotation;
            copy.transform.localScale = g.transform.localScale;
            if (g.transform is RectTransform r) ((RectTransform)copy.transform).sizeDelta = r.sizeDelta;
            foreach (Component c in g.components.Where(c => !(c is Transform)))
            {
                var d = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                d.gameObject = copy;
                d.NewId();
                if (d is Behaviour b) { b.awoken = b.enableCalled = b.started = false; }
                copy.components.Add(d);
                map[c] = d;
            }
            foreach (Transform child in g.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }
        static void Remap(object o, Dictionary<object, object> map, int depth = 0)
        {
            for (Type k = o.GetType(); k != null && k != typeof(Component) && k != typeof(object); k = k.BaseType)
                foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.Name != "<gameObject>k__BackingField") f.SetValue(o, Copy(f.GetValue(o), map, depth));
        }
        static object Copy(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null || depth > 5) return v;
            if (v is Object) return map.TryGetValue(v, out object m) ? m : v;
            if (v is Array a)
            {
                var n = (Array)a.Clone();
                if (!a.GetType().GetElementType().IsPrimitive)
                    for (int i = 0; i < n.Length; i++) n.SetValue(Copy(n.GetValue(i), map, depth + 1), i);
                return n;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in l) n.Add(Copy(e, map, depth + 1));
                return n;
            }
            if (v.GetType().IsClass && v.GetType().IsDefined(typeof(SerializableAttribute), false) && v.GetType().Assembly != typeof(object).Assembly)
            {
                object n = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
                Remap(n, map, depth + 1);
                return n;
            }
            return v;
        }
    }
}
