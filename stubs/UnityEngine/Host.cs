// Stand-in for the Unity engine's player loop and the editor's part in it: the host side that loads a scene built
// in code, keeps prefabs out of it, steps frames of 0.02 s, delivers presses, drags, releases and keys, and clears
// everything between tests. Scripts' messages are found by name through reflection, private ones too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

namespace UnityEngine
{
    public static class Host
    {
        public const int Seed = 26;
        internal const float FrameTime = 0.02f;
        const int DragFrames = 10;

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<GameObject, double>> destroys = new List<KeyValuePair<GameObject, double>>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
        static bool loaded;
        static int frame;

        internal static double Now { get { return frame * (double)FrameTime; } }

        /// <summary>The scene's root objects, for a program that shows what is in it.</summary>
        public static IReadOnlyList<GameObject> Scene { get { return roots; } }

        /// <summary>What PlayerPrefs holds, saved or not.</summary>
        public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.Values; } }

        public static void Clear()
        {
            roots.Clear();
            coroutines.Clear();
            destroys.Clear();
            touching.Clear();
            loaded = false;
            frame = 0;
            Input.down.Clear();
            Input.mousePosition = new Vector3(Camera.pixelWidth / 2, Camera.pixelHeight / 2);
            PlayerPrefs.Forget();
            Random.generator = new System.Random(Seed);
            Social.Active = null;
            Advertisement.resultForTests = ShowResult.Finished;
            StandInStore.pays = false;
        }

        /// <summary>Keeps an object built with new GameObject out of the scene, to be instantiated later.</summary>
        public static void Prefab(GameObject go)
        {
            RemoveRoot(go);
            go.rootInScene = false;
            Refresh(go);
        }

        /// <summary>Calls Awake and OnEnable on every active object of the scene built so far.</summary>
        public static void Load()
        {
            loaded = true;
            foreach (GameObject go in roots.ToArray()) Refresh(go);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Step();
        }

        public static void Step()
        {
            frame++;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in roots.ToArray()) CollectLive(go, scripts);
            foreach (MonoBehaviour b in scripts)
                if (b.live && !b.started) { b.started = true; Send(b, "Start"); }
            // FixedUpdate runs exactly once a frame, with frames fixed at 0.02 s, where Unity runs
            // it zero or more times a frame to keep pace with real time.
            foreach (MonoBehaviour b in scripts)
                if (b.live && b.started) Send(b, "FixedUpdate");
            Triggers();
            foreach (MonoBehaviour b in scripts)
                if (b.live && b.started) Send(b, "Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.stopped && c.frame < frame && Now + 1e-6 >= c.resumeAt) Advance(c);
            coroutines.RemoveAll(c => c.stopped);
            foreach (KeyValuePair<GameObject, double> d in destroys.ToArray())
                if (d.Value <= Now + 1e-6) { destroys.Remove(d); Kill(d.Key); }
            Input.down.Clear();
        }

        public static void Press(GameObject go)
        {
            // Sends OnMouseDown to go's live scripts with no hit test, so go needs no collider,
            // unlike Unity, which sends it only when a click hits the object's collider.
            SendAll(go, "OnMouseDown");
        }

        /// <summary>Moves the pointer dx pixels sideways over some frames, sending OnMouseDrag to go each frame.</summary>
        public static void Drag(GameObject go, float dx)
        {
            for (int i = 0; i < DragFrames; i++)
            {
                Input.mousePosition += new Vector3(dx / DragFrames, 0);
                // OnMouseDrag goes out only on these ten frames; Unity sends it on every frame the
                // button stays held after a press on the object.
                SendAll(go, "OnMouseDrag");
                Step();
            }
        }

        public static void Release(GameObject go)
        {
            SendAll(go, "OnMouseUp");
        }

        /// <summary>The key is down for the next frame.</summary>
        public static void Key(KeyCode key)
        {
            Input.down.Add(key);
        }

        internal static void AddRoot(GameObject go)
        {
            roots.Add(go);
            go.rootInScene = true;
        }

        internal static void RemoveRoot(GameObject go)
        {
            roots.Remove(go);
        }

        internal static GameObject Find(Predicate<GameObject> match)
        {
            foreach (GameObject go in roots.ToArray())
            {
                GameObject found = Find(go, match);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject Find(GameObject go, Predicate<GameObject> match)
        {
            if (!go.active || go.destroyed) return null;
            if (match(go)) return go;
            foreach (Transform child in go.transform.children)
            {
                GameObject found = Find(child.gameObject, match);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Brings every script under go up to date with its object's state: Awake, OnEnable, OnDisable.</summary>
        internal static void Refresh(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b) Life(b);
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static void Life(MonoBehaviour b)
        {
            GameObject go = b.gameObject;
            bool active = loaded && go.inScene && go.activeInHierarchy;
            if (!active)
                foreach (Coroutine c in coroutines)
                    if (c.owner == b) c.stopped = true;
            if (active && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            bool live = active && b.enabled && go.activeInHierarchy;
            if (live && !b.live)
            {
                b.live = true;
                Send(b, "OnEnable");
            }
            else if (!live && b.live)
            {
                b.live = false;
                Send(b, "OnDisable");
            }
        }

        static void CollectLive(GameObject go, List<MonoBehaviour> scripts)
        {
            foreach (Component c in go.components)
                if (c is MonoBehaviour b && b.live) scripts.Add(b);
            foreach (Transform child in go.transform.children) CollectLive(child.gameObject, scripts);
        }

        static void Send(Component target, string message, params object[] args)
        {
            Type type = target.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A message is always sent with the same arguments, so a method that cannot take them is never called.
                if (method != null && method.GetParameters().Length != args.Length) method = null;
                messages[(type, message)] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log("Exception in " + type.Name + "." + message + ": " + e.InnerException);
            }
        }

        static void SendAll(GameObject go, string message, params object[] args)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && b.live) Send(b, message, args);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // The routine starts even when its object is inactive, where Unity refuses to start a
            // coroutine.
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log("Exception in coroutine of " + c.owner.GetType().Name + ": " + e);
                more = false;
            }
            if (!more)
            {
                c.stopped = true;
                return;
            }
            c.frame = frame;
            // Any yielded value but WaitForSeconds resumes on the next frame, a yielded Coroutine
            // included, which Unity would wait on until it ends.
            c.resumeAt = Now + (c.routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
        }

        internal static void DestroyLater(GameObject go, float seconds)
        {
            destroys.Add(new KeyValuePair<GameObject, double>(go, Now + seconds));
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            else RemoveRoot(go);
            MarkDestroyed(go);
            Refresh(go);
            SendDestroy(go);
        }

        static void SendDestroy(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy");
            foreach (Transform child in go.transform.children.ToArray()) SendDestroy(child.gameObject);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        /// <summary>Instantiate: copies the object with its children and components; references into the original
        /// point into the copy. Scripts get their public fields copied, engine components all but records.</summary>
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.rotation = rotation;
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            AddRoot(copy);
            Refresh(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(original.name, false) { tag = original.tag, active = original.active };
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localScale = original.transform.localScale;
            go.transform.rotation = original.transform.rotation;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, map).transform.Attach(go.transform);
            }
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).CopyEnabled(b);
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                bool script = typeof(MonoBehaviour).IsAssignableFrom(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private script fields are skipped even when marked SerializeField, which
                    // Unity's Instantiate copies.
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || (script && !f.IsPublic)) continue;
                    object value = f.GetValue(from);
                    if (value != null && map.TryGetValue(value, out object inCopy)) value = inCopy;
                    // Lists and arrays are shared with the original, not copied element by element
                    // as Unity's serialization does.
                    f.SetValue(to, value);
                }
            }
        }

        /// <summary>Each physics step: trigger enter and exit messages for boxes of the same kind that begin or end
        /// to overlap.</summary>
        static void Triggers()
        {
            List<Component> colliders = new List<Component>();
            foreach (GameObject go in roots) CollectColliders(go, colliders);
            HashSet<(Component, Component)> now = new HashSet<(Component, Component)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Component a = colliders[i], b = colliders[j];
                    // Any two enabled colliders of the same kind count, with no isTrigger or
                    // rigidbody check; Unity sends trigger messages only when one of the pair is a
                    // trigger and one has a rigidbody.
                    if ((a is Collider) == (b is Collider) && Overlap(a, b))
                        now.Add(a.id < b.id ? (a, b) : (b, a));
                }
            HashSet<(Component, Component)> before = touching;
            touching = now;
            foreach ((Component a, Component b) in now)
                if (!before.Contains((a, b))) Touch(a, b, "Enter");
            foreach ((Component a, Component b) in before)
                if (!now.Contains((a, b)) && colliders.Contains(a) && colliders.Contains(b)) Touch(a, b, "Exit");
        }

        static void Touch(Component a, Component b, string phase)
        {
            string message = "OnTrigger" + phase + (a is Collider ? "" : "2D");
            // Disabled scripts get no trigger messages here, while Unity sends them to disabled
            // MonoBehaviours as well.
            SendAll(a.gameObject, message, b);
            SendAll(b.gameObject, message, a);
        }

        static void CollectColliders(GameObject go, List<Component> colliders)
        {
            if (!go.active) return;
            foreach (Component c in go.components)
                if ((c is Collider c3 && c3.enabled) || (c is Collider2D c2 && c2.enabled)) colliders.Add(c);
            foreach (Transform child in go.transform.children) CollectColliders(child.gameObject, colliders);
        }

        static bool Overlap(Component a, Component b)
        {
            Vector3 sa = Vector3.Scale(Size(a), a.transform.lossyScale), sb = Vector3.Scale(Size(b), b.transform.lossyScale);
            Vector3 d = a.transform.position - b.transform.position;
            // Boxes are compared in x and y only and axis-aligned, so depth and rotation never
            // matter, even for 3D colliders.
            return Math.Abs(d.x) < (Math.Abs(sa.x) + Math.Abs(sb.x)) / 2 && Math.Abs(d.y) < (Math.Abs(sa.y) + Math.Abs(sb.y)) / 2;
        }

        static Vector3 Size(Component c)
        {
            return c is Collider c3 ? c3.size : ((Collider2D)c).size;
        }
    }
}
