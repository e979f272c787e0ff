// Stand-in for the Unity engine: the frame loop, Instantiate and Destroy, messages by name, and the
// engine's static services (Time, Input, Screen, PlayerPrefs, Application, Debug). The host calls Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>While true, new objects are prefabs: kept out of the running scene.</summary>
        public static bool prefabMode;
        /// <summary>The scene's components in creation order.</summary>
        internal static List<Component> all = new List<Component>();
        static List<Object> doomed = new List<Object>();
        /// <summary>The sounds played since the host last cleared the list.</summary>
        public static readonly List<string> sounds = new List<string>();
        static GameObject pressed;

        /// <summary>One frame: Start, FixedUpdate and physics, input, Update, Invoke, animation, destroys.</summary>
        public static void Frame(float dt, Action input = null)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            for (bool again = true; again;)
            {
                again = false;
                foreach (var m in Live(false))
                {
                    m.started = again = true;
                    Call(m, "Start", null, false);
                }
            }
            // FixedUpdate and the physics step run once per frame with the whole frame's time,
            // where Unity runs them zero or more times per frame at a fixed timestep.
            if (Time.deltaTime > 0)
            {
                foreach (var m in Live(true)) Call(m, "FixedUpdate", null, false);
                Physics.Step(Time.deltaTime);
            }
            MouseEvents();
            if (input != null) Catch(input);
            foreach (var m in Live(true)) Call(m, "Update", null, false);
            foreach (var m in all.OfType<MonoBehaviour>().ToArray()) m.RunInvokes();
            foreach (var a in all.OfType<Animator>().Where(a => a.enabled && a.gameObject.activeInHierarchy).ToArray()) a.Advance(Time.deltaTime);
            Input.wasHeld = Input.held;
            while (doomed.Count > 0)
            {
                var o = doomed[0];
                doomed.RemoveAt(0);
                Kill(o);
            }
        }

        /// <summary>The behaviours as they stand at the start of the phase, each checked again when its turn comes.</summary>
        static IEnumerable<MonoBehaviour> Live(bool started)
        {
            return all.OfType<MonoBehaviour>().ToArray().Where(m => m.awoken && !m.destroyed && m.started == started && m.enabled && m.gameObject.activeInHierarchy);
        }

        static void MouseEvents()
        {
            if (Input.GetMouseButtonDown(0))
            {
                pressed = UnderPointer();
                if (pressed != null) pressed.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
            }
            else if (!Input.held && Input.wasHeld)
            {
                // Only OnMouseUpAsButton is sent on release, while Unity also sends OnMouseUp to
                // the pressed object wherever the pointer is.
                if (pressed != null && UnderPointer() == pressed) pressed.SendMessage("OnMouseUpAsButton", null, SendMessageOptions.DontRequireReceiver);
                pressed = null;
            }
        }

        static GameObject UnderPointer()
        {
            foreach (Camera cam in Object.FindObjectsOfType(typeof(Camera)))
            {
                RaycastHit hit;
                if (cam.enabled && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit)) return hit.collider.gameObject;
            }
            return null;
        }

        /// <summary>The events the engine sends for a press on that object.</summary>
        public static void Click(GameObject target)
        {
            target.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
            foreach (var h in target.GetComponents<EventSystems.IPointerDownHandler>()) h.OnPointerDown(new EventSystems.PointerEventData());
            target.SendMessage("OnMouseUpAsButton", null, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>The objects at the top of the running scene.</summary>
        public static GameObject[] Roots()
        {
            return all.OfType<Transform>().Where(t => t.parent == null).Select(t => t.gameObject).ToArray();
        }

        /// <summary>Destroys the whole running scene at once, as a scene change does.</summary>
        public static void Clear()
        {
            foreach (var root in Roots()) Kill(root);
            doomed.Clear();
            // Unity keeps Time.timeScale across a scene load, but this stub sets it back to 1.
            Time.timeScale = 1;
        }

        static void Catch(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e is TargetInvocationException ? e.InnerException : e); }
        }

        /// <summary>Calls a script's method by name at any access level; false when it has none.</summary>
        internal static bool Call(MonoBehaviour target, string name, object value, bool hasValue)
        {
            var method = FindMethod(target.GetType(), name, hasValue);
            if (method == null) return false;
            var args = method.GetParameters().Length == 0 ? null : new[] { value };
            Catch(() => method.Invoke(target, args));
            return true;
        }

        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        static MethodInfo FindMethod(Type type, string name, bool hasValue)
        {
            var key = type.FullName + "." + name + hasValue;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            var candidates = new List<MethodInfo>();
            for (var t = type; t != typeof(MonoBehaviour); t = t.BaseType)
            {
                candidates.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
            }
            found = candidates.FirstOrDefault(m => m.GetParameters().Length == (hasValue ? 1 : 0))
                ?? candidates.FirstOrDefault(m => m.GetParameters().Length == 0);
            return methods[key] = found;
        }

        internal static void Awake(Component c)
        {
            c.awoken = true;
            // Only Awake is sent here. Unity follows it with OnEnable and sends OnDisable before
            // OnDestroy, and this stub calls neither.
            if (c is MonoBehaviour) Call((MonoBehaviour)c, "Awake", null, false);
            else c.Wake();
        }

        /// <summary>Awakes what is newly active in the scene under this object.</summary>
        internal static void Wake(GameObject go)
        {
            if (!go.inScene || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray()) if (!c.awoken && !c.destroyed) Awake(c);
            foreach (var child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        internal static Object Copy(Object original, Vector3? position = null, Quaternion? rotation = null)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var before = prefabMode;
            prefabMode = true;
            var copy = CopyTree(source, map);
            prefabMode = before;
            copy.name = source.name + "(Clone)";
            if (position.HasValue)
            {
                copy.transform.localPosition = position.Value;
                copy.transform.localRotation = rotation.Value;
            }
            foreach (var pair in map.ToArray())
            {
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
            }
            foreach (var c in map.Values.OfType<Component>())
            {
                c.gameObject.inScene = true;
                all.Add(c);
            }
            Wake(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components)
            {
                if (c is Transform) continue;
                var made = (Component)System.Activator.CreateInstance(c.GetType(), true);
                copy.Attach(made);
                map[c] = made;
            }
            foreach (var child in source.transform.children)
            {
                var childCopy = CopyTree(child.gameObject, map).transform;
                childCopy.parent_ = copy.transform;
                copy.transform.children.Add(childCopy);
            }
            return copy;
        }

        /// <summary>
        /// Copies what the engine serialises: every field of its own types, the public and
        /// [SerializeField] fields of scripts. References inside the copied tree point to the copies.
        /// </summary>
        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (var t = type; t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized) continue;
                    if (from is Component && t.Assembly != typeof(Object).Assembly && !f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                    f.SetValue(to, Clone(f.GetValue(from), map));
                }
            }
        }

        static object Clone(object value, Dictionary<Object, Object> map)
        {
            Object mapped;
            if (value == null) return null;
            if (value is Object) return map.TryGetValue((Object)value, out mapped) ? mapped : value;
            var d = value as Delegate;
            // Delegates are copied and retargeted to the clone here, while Unity does not
            // serialize plain delegate fields, so its clones keep the values their initialisers
            // give.
            if (d != null) return d.Target is Object && map.TryGetValue((Object)d.Target, out mapped) ? Delegate.CreateDelegate(d.GetType(), mapped, d.Method) : d;
            var array = value as Array;
            if (array != null)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Clone(array.GetValue(i), map), i);
                return copy;
            }
            var type = value.GetType();
            if (value is IList && type.IsGenericType)
            {
                var copy = (IList)System.Activator.CreateInstance(type);
                foreach (var item in (IList)value) copy.Add(Clone(item, map));
                return copy;
            }
            if (type.IsClass && type.IsSerializable && type.Assembly != typeof(object).Assembly)
            {
                var copy = RuntimeHelpers.GetUninitializedObject(type);
                CopyFields(value, copy, type, map);
                return copy;
            }
            return value;
        }

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !obj.destroyed && !doomed.Contains(obj)) doomed.Add(obj);
        }

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            var go = o as GameObject;
            var c = o as Component;
            if (go != null)
            {
                foreach (var each in go.components.ToArray()) Kill(each);
                foreach (var child in go.transform.children.ToArray()) Kill(child.gameObject);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (c != null)
            {
                if (c is MonoBehaviour && c.awoken) Call((MonoBehaviour)c, "OnDestroy", null, false);
                c.gameObject.components.Remove(c);
                all.Remove(c);
            }
            o.destroyed = true;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    /// <summary>Set by the host each frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static Vector3 acceleration;
        /// <summary>Whether the pointer is pressed this frame, and whether it was the frame before.</summary>
        public static bool held;
        internal static bool wasHeld;

        /// <summary>
        /// The button number is ignored and every button reads the one pressed state, where Unity
        /// tells buttons apart.
        /// </summary>
        public static bool GetMouseButton(int button) { return held; }
        public static bool GetMouseButtonDown(int button) { return held && !wasHeld; }
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
        public static float dpi = 320;
    }

    /// <summary>Kept in memory; Save() and quitting write them to the file the host names.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();
        static string path;

        /// <summary>Names the file and reads what it holds, as a start does.</summary>
        public static void Load(string file)
        {
            path = file;
            values.Clear();
            if (File.Exists(file))
            {
                foreach (var line in File.ReadAllLines(file))
                {
                    var parts = line.Split('\t');
                    values[parts[0]] = int.Parse(parts[1]);
                }
            }
        }

        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { int v; return values.TryGetValue(key, out v) ? v : defaultValue; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static void Save()
        {
            if (path != null) File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public static class Application
    {
        /// <summary>Set by Quit; the host's loop ends on it.</summary>
        public static bool quitting;

        public static void Quit()
        {
            PlayerPrefs.Save();
            quitting = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception e)
        {
            var trace = (e.StackTrace ?? "").Split('\n')[0].Trim();
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + trace);
        }
    }
}
