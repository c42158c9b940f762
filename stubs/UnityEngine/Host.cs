// The stand-in's own host, not a Unity type: it plays the Unity player's part for the example and
// the tests. Scenes are builders registered by name; Step runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string pendingLevel;
        internal static int lastViewID;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
        static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();
        static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
        static readonly object[] none = new object[0];
        static bool building;
        static double clock;
        static bool[] held = new bool[3];
        static HashSet<string> keysHeld = new HashSet<string>();

        // Input for the coming frames, as a player's devices would give it.
        public static Vector3 Mouse;
        public static bool[] Buttons = new bool[3];
        public static readonly HashSet<string> Keys = new HashSet<string>();
        public static float Scroll;
        public static Touch[] Touches = new Touch[0];
        public static bool TouchSupported;
        // The user's answer to Application.RequestUserAuthorization.
        public static bool WebCamAllowed;
        // Animator state lengths in seconds, by state name.
        public static readonly Dictionary<string, float> StateLengths = new Dictionary<string, float>();
        public static string PrefsPath = Environment.GetEnvironmentVariable("UNITY_PREFS") ?? "playerprefs.json";
        public static bool Quitted;

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        // An asset for Resources.Load; a GameObject put here is a prefab, out of the scene.
        public static T Put<T>(string path, T asset) where T : Object
        {
            GameObject g = asset as GameObject;
            if (g != null) foreach (GameObject o in Tree(g)) o.asset = true;
            assets[path] = asset;
            return asset;
        }

        // The loaded scene's objects, active or not.
        public static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.asset).ToList(); } }

        public static void Load(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it was not added to the build");
                return;
            }
            foreach (GameObject g in Objects) Kill(g);
            coroutines.Clear();
            touching.Clear();
            building = true;
            try { build(); }
            finally { building = false; }
            Application.loadedLevelName = name;
            foreach (GameObject g in Objects.Where(g => g.transform.parent == null)) Awaken(g);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60); i++) Step(1 / 60f);
        }

        public static void Step(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            Time.time = (float)clock;
            for (int b = 0; b < 3; b++)
            {
                Input.buttonsDown[b] = Buttons[b] && !held[b];
                Input.buttonsUp[b] = !Buttons[b] && held[b];
                held[b] = Buttons[b];
            }
            Input.keysDown = new HashSet<string>(Keys.Except(keysHeld));
            keysHeld = new HashSet<string>(Keys);

            foreach (MonoBehaviour m in Find<MonoBehaviour>(false))
            {
                if (!Runs(m)) continue;
                // Start comes right before this script's own first Update, inside the same pass,
                // so one script's Start can follow another's Update in a frame. Unity calls every
                // pending Start before any Update of that frame.
                if (!m.started) { m.started = true; Call(m, "Start", none); }
                if (Runs(m)) Call(m, "Update", none);
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (Ready(c)) { Resume(c); if (c.done) coroutines.Remove(c); }
            }
            // Clicks reach only 2D colliders, through Physics2D.Raycast, and OnMouseDown is sent
            // after the frame's Update calls. In Unity, OnMouseDown also works with 3D colliders
            // and is sent before Update.
            if (Input.buttonsDown[0] && Camera.main)
            {
                RaycastHit2D h = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Mouse), Vector2.zero);
                if (h) Send(h.collider.gameObject, "OnMouseDown");
            }
            Triggers();
            // Velocity is simply added to position each frame, with no gravity, drag or
            // collisions, all of which Unity's Rigidbody and Rigidbody2D apply.
            foreach (Rigidbody r in Find<Rigidbody>(false)) r.transform.position += r.velocity * Time.deltaTime;
            foreach (Rigidbody2D r in Find<Rigidbody2D>(false)) r.transform.position += (Vector3)(r.velocity * Time.deltaTime);
            foreach (AudioSource a in Find<AudioSource>(false)) a.Advance(Time.unscaledDeltaTime);
            Serialize();
            // OnGUI is called once a frame here; Unity calls it at least twice a frame, for the
            // layout and repaint events, and again for input events.
            foreach (MonoBehaviour m in Find<MonoBehaviour>(false))
                if (Runs(m)) Call(m, "OnGUI", none);
            foreach (KeyValuePair<Object, float> d in doomed.Where(d => d.Value <= clock + 1e-4).ToList())
            {
                doomed.Remove(d);
                Kill(d.Key);
            }
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                Load(level);
            }
        }

        internal static void Quit()
        {
            foreach (MonoBehaviour m in Find<MonoBehaviour>(false)) Call(m, "OnApplicationQuit", none);
            // The player writes the prefs out when it quits.
            PlayerPrefs.Save();
            Quitted = true;
        }

        // Everything back to a new run: no objects, assets, scenes or input; prefs read again.
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList()) Kill(g);
            assets.Clear(); scenes.Clear(); coroutines.Clear(); doomed.Clear(); touching.Clear(); StateLengths.Clear();
            pendingLevel = null;
            clock = 0;
            Time.time = 0;
            Time.timeScale = 1;
            Application.loadedLevelName = "";
            Mouse = Vector3.zero;
            Buttons = new bool[3];
            held = new bool[3];
            Keys.Clear();
            keysHeld.Clear();
            Scroll = 0;
            Touches = new Touch[0];
            TouchSupported = WebCamAllowed = Quitted = false;
            GUI.drawn.Clear();
            Gizmos.drawn.Clear();
            Cursor.visible = true;
            Cursor.texture = null;
            PlayerPrefs.Reload();
        }

        static bool Runs(Behaviour m) { return m && m.enabled && m.gameObject.activeInHierarchy; }

        internal static T[] Find<T>(bool all) where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject g in objects.ToList().Where(g => all || !g.asset && g.activeInHierarchy))
            {
                if (g is T) found.Add(g as T);
                found.AddRange(g.components.OfType<T>());
            }
            if (all) found.AddRange(assets.Values.OfType<T>().Where(a => !(a is GameObject)));
            return found.ToArray();
        }

        internal static IEnumerable<GameObject> Tree(GameObject g)
        {
            yield return g;
            foreach (Transform child in g.transform.children.ToList())
                foreach (GameObject d in Tree(child.gameObject)) yield return d;
        }

        // Awake once for each component of an active object, deferred while a scene is built.
        internal static void Awaken(GameObject g)
        {
            if (building || g.asset || !g.activeInHierarchy) return;
            foreach (GameObject o in Tree(g).Where(o => o.activeInHierarchy).ToList())
                foreach (Component c in o.components.ToList().Where(c => !c.awoken))
                {
                    c.awoken = true;
                    Call(c, "Awake", none);
                }
        }

        // Calls a method by name, private ones too; an exception is logged, as Unity does.
        internal static bool Call(Component c, string method, object[] args)
        {
            Tuple<Type, string, int> key = Tuple.Create(c.GetType(), method, args.Length);
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null || c.destroyed) return m != null;
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            return true;
        }

        static void Send(GameObject g, string method, params object[] args)
        {
            foreach (Component c in g.components.ToList()) Call(c, method, args);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            Resume(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        static void Resume(Coroutine c)
        {
            try { c.done = !c.routine.MoveNext(); }
            catch (Exception e) { c.done = true; Debug.LogError(e); }
            if (c.done) return;
            c.wait = c.routine.Current;
            WaitForSeconds w = c.wait as WaitForSeconds;
            if (w != null) c.until = (float)clock + w.seconds;
        }

        static bool Ready(Coroutine c)
        {
            if (c.wait is WaitForSeconds) return clock >= c.until - 1e-4;
            if (c.wait is WWW) return ((WWW)c.wait).isDone;
            if (c.wait is Coroutine) return ((Coroutine)c.wait).done;
            return true;
        }

        internal static void Destroy(Object o, float t)
        {
            doomed.Add(new KeyValuePair<Object, float>(o, (float)clock + t));
        }

        static void Kill(Object o)
        {
            if (!o) return;
            GameObject g = o as GameObject;
            Component k = o as Component;
            if (g != null)
            {
                foreach (GameObject x in Tree(g).ToList())
                {
                    x.destroyed = true;
                    x.components.ForEach(c => c.destroyed = true);
                    objects.Remove(x);
                }
                if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
            }
            else if (k != null && !(k is Transform))
            {
                k.destroyed = true;
                k.gameObject.components.Remove(k);
            }
            else o.destroyed = true;
        }

        /// <summary>
        /// This checks only 3D colliders where one of the pair is marked isTrigger and their bounds
        /// overlap, and it sends only OnTriggerEnter. Unity also needs a Rigidbody on one of the
        /// pair and sends OnTriggerStay and OnTriggerExit.
        /// </summary>
        static void Triggers()
        {
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            List<Collider> all = Find<Collider>(false).Where(c => c.enabled).ToList();
            foreach (Collider a in all.Where(c => c.isTrigger))
                foreach (Collider b in all.Where(b => b.gameObject != a.gameObject && a.bounds.Intersects(b.bounds)))
                {
                    KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
                    now.Add(pair);
                    if (touching.Contains(pair)) continue;
                    Send(a.gameObject, "OnTriggerEnter", b);
                    Send(b.gameObject, "OnTriggerEnter", a);
                }
            touching = now;
        }

        /// <summary>
        /// This runs every frame with no network: a local view's written values go straight to each
        /// remote view with the same viewID. Unity sends at Network.sendRate and only over a
        /// connection.
        /// </summary>
        static void Serialize()
        {
            NetworkView[] views = Find<NetworkView>(false);
            foreach (NetworkView v in views.Where(v => v.isMine))
            {
                BitStream written = new BitStream { isWriting = true };
                Send(v.gameObject, "OnSerializeNetworkView", written, new NetworkMessageInfo());
                foreach (NetworkView o in views.Where(o => !o.isMine && o.viewID == v.viewID))
                {
                    BitStream read = new BitStream();
                    foreach (float f in written.values) read.values.Enqueue(f);
                    Send(o.gameObject, "OnSerializeNetworkView", read, new NetworkMessageInfo());
                }
            }
        }

        // Unity's serializer: public fields, below the engine's own base classes.
        static FieldInfo[] Serialized(Type type)
        {
            FieldInfo[] f;
            if (fields.TryGetValue(type, out f)) return f;
            List<FieldInfo> list = new List<FieldInfo>();
            // Only public fields are taken; Unity's serializer also takes private fields marked
            // SerializeField.
            for (Type t = type; t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Where(x => !x.IsInitOnly && !x.IsNotSerialized));
            return fields[type] = list.ToArray();
        }

        static bool Plain(Type t)
        {
            return t.IsClass && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && !t.IsArray
                && (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) || t.IsSerializable && t.Assembly != typeof(object).Assembly);
        }

        // What the serializer gives a new component's null fields: "", empty arrays and lists, new instances.
        internal static void Defaults(object o, int depth)
        {
            if (depth > 7) return;
            foreach (FieldInfo f in Serialized(o.GetType()))
            {
                object v = f.GetValue(o);
                Type t = f.FieldType;
                if (v == null)
                {
                    if (t == typeof(string)) v = "";
                    else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
                    else if (Plain(t) && t.GetConstructor(Type.EmptyTypes) != null) v = Activator.CreateInstance(t);
                    else continue;
                    f.SetValue(o, v);
                }
                if (Plain(t) && !(v is IList)) Defaults(v, depth + 1);
            }
        }

        // Instantiate: a GameObject is copied with its children and components, and references
        // inside the copy point at the copy.
        internal static Object Copy(Object original)
        {
            GameObject g = original as GameObject;
            if (g == null) return original.CloneAsset();
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject c = Shell(g, null, map);
            foreach (KeyValuePair<Object, Object> p in map.ToList())
            {
                if (p.Key is GameObject) ((GameObject)p.Value).active = ((GameObject)p.Key).active;
                else if (!(p.Key is Transform)) CopyFields(p.Key, p.Value, map);
                // AudioSource.clip is a property, which the serializer above passes over.
                if (p.Key is AudioSource) ((AudioSource)p.Value).clip = ((AudioSource)p.Key).clip;
                if (p.Key is Behaviour) ((Behaviour)p.Value).enabled = ((Behaviour)p.Key).enabled;
            }
            c.name = g.name + "(Clone)";
            c.transform.localPosition = g.transform.position;
            c.transform.localRotation = g.transform.rotation;
            Awaken(c);
            return c;
        }

        static GameObject Shell(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject c = new GameObject(g.name, g.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            c.active = false;
            map[g] = c;
            map[g.transform] = c.transform;
            c.transform.localPosition = g.transform.localPosition;
            c.transform.localRotation = g.transform.localRotation;
            c.transform.localScale = g.transform.localScale;
            if (parent != null) c.transform.SetParent(parent, false);
            foreach (Component k in g.components.Where(k => !(k is Transform)))
            {
                Component n = (Component)Activator.CreateInstance(k.GetType(), true);
                n.gameObject = c;
                c.components.Add(n);
                map[k] = n;
            }
            foreach (Transform child in g.transform.children) Shell(child.gameObject, c.transform, map);
            return c;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Serialized(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            Array a = v as Array;
            if (a != null)
            {
                Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
                return n;
            }
            if (v == null || !Plain(v.GetType())) return v;
            object copy = Activator.CreateInstance(v.GetType(), true);
            IList list = v as IList;
            if (list != null) foreach (object e in list) ((IList)copy).Add(CopyValue(e, map));
            else CopyFields(v, copy, map);
            return copy;
        }
    }
}
