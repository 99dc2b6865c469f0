// Stand-in for the Unity engine's player loop, and the few calls that a host (the example, the tests) makes
// in place of the Unity editor and the phone: register a scene builder, run a frame, keep an object out of
// the scene as a prefab, set the pointer and keys, reset everything.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Collider> colliders = new List<Collider>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int suspended, frame;
        static double time;
        internal static string sceneName = "", pendingScene;

        // What a game script threw; Unity logs it and goes on, so does this engine.
        public static readonly List<Exception> Exceptions = new List<Exception>();

        public static bool QuitRequested { get; internal set; }

        public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        internal class Invocation
        {
            public MonoBehaviour Owner;
            public string Method;
            public double At;
            public float Rate;
            public bool Cancelled;
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        public static void Prefab(GameObject prefab) => prefab.prefab = true;

        public static void SetPointer(bool down, Vector3 position)
        {
            Input.pointer = down;
            Input.pointerPosition = position;
        }

        public static void PressKey(KeyCode key) => Input.keysUp.Add(key);

        // The scene's objects, depth first, in the order they were made (prefabs left out).
        public static IEnumerable<GameObject> Hierarchy()
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && !g.prefab && g.transform.parent is null)
                    foreach (GameObject d in Subtree(g)) yield return d;
        }

        static IEnumerable<GameObject> Subtree(GameObject g)
        {
            yield return g;
            foreach (Transform c in g.transform.children.ToArray())
                foreach (GameObject d in Subtree(c.gameObject)) yield return d;
        }

        public static void LoadScene(string name)
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && !g.keepOnLoad && g.transform.parent is null) DestroyNow(g);
            Compact();
            sceneName = name;
            int first = objects.Count;
            suspended++;
            try { scenes[name](); }
            finally { suspended--; }
            foreach (GameObject g in objects.Skip(first).ToArray())
                if (g.transform.parent is null && g.activeInHierarchy) Activate(g);
            FlushDestroys();
        }

        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            MonoBehaviour[] all = behaviours.ToArray();
            foreach (MonoBehaviour mb in all)
            {
                if (!mb.started && Live(mb))
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            RunPhysics();
            foreach (MonoBehaviour mb in all)
                if (mb.started && Live(mb)) Send(mb, "Update");
            RunCoroutines();
            RunInvokes();
            foreach (MonoBehaviour mb in all)
                if (mb.started && Live(mb)) Send(mb, "LateUpdate");
            FlushDestroys();
            // PlayerPrefs go to their file at the end of every frame in this engine; Unity writes
            // them only on PlayerPrefs.Save or when the application quits.
            PlayerPrefs.Save();
            Input.EndFrame();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        // Drops every object, scene and timer, as a new start of the program would; PlayerPrefs are read
        // again from their file.
        public static void Reset()
        {
            PlayerPrefs.Save();
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.enableCalled && !mb.destroyed) Disable(mb);
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); colliders.Clear(); coroutines.Clear(); invokes.Clear();
            toDestroy.Clear(); touching.Clear(); Boxes.Clear(); scenes.Clear(); Exceptions.Clear();
            frame = 0; time = 0; sceneName = ""; pendingScene = null;
            Time.timeScale = 1; Time.deltaTime = 0;
            QuitRequested = false;
            Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            RenderSettings.fog = false;
            Input.pointer = false;
            Input.EndFrame();
            PlayerPrefs.Reload();
            Random.rng = new System.Random(0);
        }

        internal static void Print(string line) => Console.WriteLine(line);

        public static void Report(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Exceptions.Add(e);
            Print(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static void Register(GameObject g) => objects.Add(g);

        static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

        // Life cycle: Awake and OnEnable when an object becomes active, OnDisable when it stops being so.
        internal static void Added(Component c)
        {
            if (c is Collider col) colliders.Add(col);
            if (!(c is MonoBehaviour mb)) return;
            behaviours.Add(mb);
            if (suspended == 0 && mb.gameObject.activeInHierarchy) Wake(mb);
        }

        internal static void ActivationChanged(GameObject g, bool active)
        {
            if (suspended > 0) return;
            if (active) Activate(g);
            else Deactivate(g);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (suspended > 0 || !mb.gameObject.activeInHierarchy) return;
            if (mb.enabled) Wake(mb);
            else if (mb.enableCalled) Disable(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.enableCalled && mb.gameObject.activeInHierarchy)
            {
                mb.enableCalled = true;
                Send(mb, "OnEnable");
            }
        }

        static void Disable(MonoBehaviour mb)
        {
            mb.enableCalled = false;
            Send(mb, "OnDisable");
        }

        static void Activate(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && g.activeInHierarchy) Wake(mb);
            foreach (Transform t in g.transform.children.ToArray())
                if (t.gameObject.activeInHierarchy) Activate(t.gameObject);
        }

        static void Deactivate(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                StopCoroutines(mb);
                if (mb.enableCalled) Disable(mb);
            }
            foreach (Transform t in g.transform.children.ToArray())
                if (t.gameObject.activeSelf) Deactivate(t.gameObject);
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
            return methods[(type, name)] = found;
        }

        // Calls a message by name, private ones too, with the argument if the method takes one.
        internal static void Send(MonoBehaviour mb, string name, object argument = null)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null) return;
            try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (Exception e) { Report(e); }
        }

        // Coroutines: yield return null, WaitForSeconds (scaled time) or another Coroutine.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Print("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) c.done = true;
            if (c.done) return;
            object y = c.routine.Current;
            c.yieldFrame = frame;
            // Only WaitForSeconds and Coroutine are waited on here; any other yielded value, an
            // IEnumerator among them, resumes on the next frame, unlike Unity, which runs a
            // yielded IEnumerator as a nested coroutine.
            c.resumeAt = y is WaitForSeconds w ? time + w.seconds : 0;
            c.waitFor = y as Coroutine;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.yieldFrame >= frame || (c.waitFor != null && !c.waitFor.done) || time + 1e-6 < c.resumeAt)
                    continue;
                Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == owner) c.done = true;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate) =>
            invokes.Add(new Invocation { Owner = owner, Method = method, At = time + delay, Rate = rate });

        internal static void CancelInvoke(MonoBehaviour owner)
        {
            foreach (Invocation i in invokes)
                if (i.Owner == owner) i.Cancelled = true;
        }

        // A repeating invoke runs at most once a frame.
        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.Cancelled || i.Owner.destroyed || !i.Owner.gameObject.activeInHierarchy || time + 1e-6 < i.At)
                    continue;
                if (i.Rate < 0) i.Cancelled = true;
                else i.At = Math.Max(i.At + i.Rate, time);
                Send(i.Owner, i.Method);
            }
            invokes.RemoveAll(i => i.Cancelled || i.Owner.destroyed);
        }

        // Physics: boxes from position and scale; a pair with a Rigidbody on either side triggers.
        static Rigidbody Body(Collider c)
        {
            for (Transform t = c.transform; !(t is null); t = t.parent)
            {
                Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
                if (!(r is null)) return r;
            }
            return null;
        }

        static void Box(Collider c, out Vector3 min, out Vector3 max)
        {
            // The box comes from the world position and the object's own localScale only, so a
            // parent's scale, the rotation and any collider size or center play no part, unlike
            // Unity, whose collider bounds take all of these into account.
            Vector3 p = c.transform.position, s = c.transform.localScale;
            Vector3 half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
            min = p - half;
            max = p + half;
        }

        // The boxes of the active colliders as the last physics step saw them; raycasts look at these.
        internal static readonly List<(Collider collider, Vector3 min, Vector3 max)> Boxes = new List<(Collider, Vector3, Vector3)>();

        static void RunPhysics()
        {
            List<Collider> live = colliders.Where(c => !c.destroyed && c.gameObject.activeInHierarchy).ToList();
            Boxes.Clear();
            foreach (Collider c in live)
            {
                Box(c, out Vector3 min, out Vector3 max);
                Boxes.Add((c, min, max));
            }
            Rigidbody[] bodies = live.Select(Body).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
            {
                if (bodies[i] is null) continue;
                (_, Vector3 amin, Vector3 amax) = Boxes[i];
                for (int j = 0; j < live.Count; j++)
                {
                    if (ReferenceEquals(bodies[j], bodies[i]) || (!(bodies[j] is null) && j < i)) continue;
                    (_, Vector3 bmin, Vector3 bmax) = Boxes[j];
                    // Any overlapping pair with a Rigidbody on either side gets OnTriggerEnter and
                    // OnTriggerExit here, with no check that either collider is a trigger; Unity
                    // sends trigger messages only when at least one of the two is a trigger, and
                    // reports collisions otherwise.
                    if (amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z)
                        now.Add((live[i], live[j]));
                }
            }
            HashSet<(Collider, Collider)> before = touching;
            touching = now;
            foreach ((Collider a, Collider b) in now)
                if (!before.Contains((a, b))) Trigger("OnTriggerEnter", a, b);
            foreach ((Collider a, Collider b) in before)
                if (!now.Contains((a, b)) && live.Contains(a) && live.Contains(b)) Trigger("OnTriggerExit", a, b);
        }

        static void Trigger(string message, Collider a, Collider b)
        {
            foreach (Component c in a.gameObject.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && a.gameObject.activeInHierarchy) Send(mb, message, b);
            foreach (Component c in b.gameObject.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && b.gameObject.activeInHierarchy) Send(mb, message, a);
        }

        // Instantiate: copies the tree and its components' serialized fields; references into the tree
        // lead to the copy.
        internal static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            suspended++;
            GameObject copy;
            try
            {
                copy = CloneTree(source, map);
                foreach (KeyValuePair<Object, Object> pair in map)
                    if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
                copy.name = source.name + "(Clone)";
            }
            finally { suspended--; }
            if (suspended == 0 && copy.activeInHierarchy) Activate(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, activeSelfValue = source.activeSelfValue };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(cc);
                Added(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.GetCustomAttribute<NonSerializedAttribute>() != null || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
                    f.SetValue(to, Copy(f.GetValue(from), map));
                }
            }
        }

        static object Copy(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object mapped) ? mapped : o;
                // Delegate fields are copied here, with targets inside the copied tree moved to
                // their copies; Unity does not serialize delegates, so Instantiate leaves such
                // fields as the new object sets them.
                case Delegate d:
                    return Delegate.Combine(d.GetInvocationList().Select(i =>
                        i.Target is Object target && map.TryGetValue(target, out Object mt)
                            ? Delegate.CreateDelegate(i.GetType(), mt, i.Method) : i).ToArray());
                case Array a:
                    Array array = (Array)a.Clone();
                    for (int i = 0; i < array.Length; i++) array.SetValue(Copy(a.GetValue(i), map), i);
                    return array;
                case IList list when value.GetType().IsGenericType:
                    IList newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) newList.Add(Copy(item, map));
                    return newList;
            }
            Type type = value.GetType();
            if (type.IsClass && type.Assembly == typeof(Object).Assembly && !(value is YieldInstruction))
            {
                object copy = Cloner.Invoke(value, null);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    f.SetValue(copy, Copy(f.GetValue(value), map));
                return copy;
            }
            return value;
        }

        static readonly MethodInfo Cloner =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        // Destroy: the object goes at the end of the frame.
        internal static void Destroy(Object obj)
        {
            if (!(obj is null) && !obj.destroyed) toDestroy.Add(obj);
        }

        static void FlushDestroys()
        {
            while (toDestroy.Count > 0)
            {
                Object[] batch = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
            Compact();
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy) Deactivate(g);
                g.transform.Detach();
                MarkDestroyed(g);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    StopCoroutines(mb);
                    if (mb.enableCalled) Disable(mb);
                }
                c.destroyed = true;
                c.go.components.Remove(c);
            }
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            foreach (Transform t in g.transform.children) MarkDestroyed(t.gameObject);
        }

        static void Compact()
        {
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            colliders.RemoveAll(c => c.destroyed);
            foreach (Coroutine c in coroutines)
                if (c.owner.destroyed) c.done = true;
            coroutines.RemoveAll(c => c.done);
        }
    }
}
