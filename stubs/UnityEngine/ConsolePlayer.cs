// Stand-in for the Unity player: the frame loop (scenes, life cycle, coroutines, Invoke, tweens) driven by typed commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class ConsolePlayer
    {
        public const float DeltaTime = 0.02f;

        class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal Coroutine handle = new Coroutine();
            internal object wait;
            internal double until;
            internal int frame;
        }

        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static string pendingScene, sceneName;
        internal static double time;
        internal static bool quit;
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly StringBuilder output = new StringBuilder();
        static IDictionary<string, Action> scenes = new Dictionary<string, Action>();
        static bool building;
        static int frame;

        public static bool HasQuit
        {
            get { return quit; }
        }

        // Resets the engine (objects, time, input, prefs file, loaded resources), loads the first scene from the table
        // and runs its first frame; returns what the screen shows.
        public static string Start(IDictionary<string, Action> sceneTable, string firstScene)
        {
            foreach (Transform t in roots.ToArray())
            {
                Remove(t.go);
            }
            roots.Clear();
            behaviours.Clear();
            routines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            keys.Clear();
            DG.Tweening.Tween.running.Clear();
            Resources.Reset();
            PlayerPrefs.Reset();
            GUIUtility.systemCopyBuffer = "";
            output.Clear();
            time = 0;
            frame = 0;
            quit = false;
            sceneName = null;
            scenes = sceneTable;
            SceneManagement.SceneManager.LoadScene(firstScene);
            Frames(1);
            return Flush();
        }

        // Reads commands, one a line, and prints the screen after each, until quit, end of input or Application.Quit().
        public static void Run(TextReader input, TextWriter writer)
        {
            string line;
            while (!quit && (line = input.ReadLine()) != null)
            {
                writer.WriteLine("> " + line);
                writer.Write(Command(line));
                writer.Flush();
            }
        }

        // One command: show, click PATH, type PATH TEXT, select PATH INDEX, toggle PATH on|off, key NAME, wait SECONDS, quit.
        // Runs at least one frame and returns what was printed and what the screen then shows.
        public static string Command(string line)
        {
            string[] words = line.Trim().Split(' ', 2);
            string verb = words[0], rest = words.Length > 1 ? words[1].Trim() : "";
            int last = rest.LastIndexOf(' ');
            string head = last < 0 ? rest : rest.Substring(0, last), tail = last < 0 ? "" : rest.Substring(last + 1);
            int frames = 1;
            switch (verb)
            {
                case "":
                case "show":
                    break;
                case "click":
                    Click(rest);
                    break;
                case "type":
                    Match typed = Regex.Match(rest, "^(\"([^\"]*)\"|(\\S+)) ?(.*)$");
                    string path = typed.Groups[2].Success ? typed.Groups[2].Value : typed.Groups[3].Value, text = typed.Groups[4].Value;
                    With<InputField>(path, f => { f.text = text; f.onEndEdit.Invoke(f.text); });
                    break;
                case "select":
                    With<Dropdown>(head, d =>
                    {
                        if (!int.TryParse(tail, out int i) || i < 0 || i >= d.options.Count)
                        {
                            Print("no option " + tail + " (0.." + (d.options.Count - 1) + ")");
                            return;
                        }
                        d.value = i;
                    });
                    break;
                case "toggle":
                    With<Toggle>(head, t => t.isOn = tail == "on");
                    break;
                case "key":
                    if (Enum.TryParse(rest, true, out KeyCode key))
                    {
                        keys.Add(key);
                    }
                    else
                    {
                        Print("no key " + rest);
                    }
                    break;
                case "wait":
                    double seconds = double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out double s) ? s : 0;
                    frames = Math.Max(1, (int)Math.Ceiling(seconds / 0.02 - 1e-6));
                    break;
                case "quit":
                    quit = true;
                    return Flush(false);
                default:
                    Print("commands: show, click PATH, type PATH TEXT, select PATH INDEX, toggle PATH on|off, key escape, wait SECONDS, quit");
                    break;
            }
            Frames(frames);
            return Flush();
        }

        internal static void Print(string line)
        {
            output.AppendLine(line);
        }

        static string Flush(bool screen = true)
        {
            if (screen)
            {
                Show(roots, "");
            }
            string s = output.ToString();
            output.Clear();
            return s;
        }

        // Every active object's Text, InputField, Dropdown, Toggle and clickable Button, with its path from the root
        // (a second object of the same name among its siblings is NAME[1], and so on).
        static void Show(List<Transform> list, string prefix)
        {
            Dictionary<string, int> seen = new Dictionary<string, int>();
            foreach (Transform t in list.ToArray())
            {
                GameObject go = t.go;
                seen.TryGetValue(go.name, out int n);
                seen[go.name] = n + 1;
                if (!go.active)
                {
                    continue;
                }
                string path = prefix + go.name + (n > 0 ? "[" + n + "]" : "");
                foreach (Component c in go.components.ToArray())
                {
                    string shown = c switch
                    {
                        Text x when !string.IsNullOrEmpty(x.text) => ": " + Regex.Replace(x.text, "</?(b|i|size|color)(=[^>]*)?>", "").Replace("\n", "\n    "),
                        InputField x => " [input]: " + x.text,
                        Dropdown x => " [dropdown " + x.value + "]: " + (x.value < x.options.Count ? x.options[x.value].text : ""),
                        Toggle x => " [toggle]: " + (x.isOn ? "on" : "off"),
                        Button x when x.onClick.listeners.Count > 0 && x.interactable => " [button]",
                        _ => null
                    };
                    if (shown != null)
                    {
                        Print(path + shown);
                    }
                }
                Show(t.children, path + "/");
            }
        }

        static GameObject Resolve(string path)
        {
            List<Transform> list = roots;
            Transform t = null;
            foreach (string part in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                Match m = Regex.Match(part, @"^(.*)\[(\d+)\]$");
                string name = m.Success ? m.Groups[1].Value : part;
                t = list.Where(c => c.go.name == name).ElementAtOrDefault(m.Success ? int.Parse(m.Groups[2].Value) : 0);
                if (t is null)
                {
                    return null;
                }
                list = t.children;
            }
            return t?.go;
        }

        static void With<T>(string path, Action<T> action) where T : Component
        {
            GameObject go = Resolve(path);
            if (go == null || !go.activeInHierarchy)
            {
                Print("nothing shown at " + path);
            }
            else if (go.Get(typeof(T)) is T c)
            {
                Safe(() => action(c));
            }
            else
            {
                Print("no " + typeof(T).Name + " at " + path);
            }
        }

        // A click goes to the first Button or Toggle on the object or above it.
        static void Click(string path)
        {
            GameObject go = Resolve(path);
            for (Transform t = go != null && go.activeInHierarchy ? go.transform : null; !(t is null); t = t.parent)
            {
                if (t.go.Get(typeof(Toggle)) is Toggle toggle)
                {
                    Safe(() => toggle.isOn = toggle.interactable ? !toggle.isOn : toggle.isOn);
                    return;
                }
                if (t.go.Get(typeof(Button)) is Button button)
                {
                    Safe(() =>
                    {
                        if (button.interactable)
                        {
                            button.onClick.Invoke();
                        }
                    });
                    return;
                }
            }
            Print("nothing to click at " + path);
        }

        internal static void Safe(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Print("exception: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e));
            }
        }

        static void Frames(int count)
        {
            for (int i = 0; i < count || pendingScene != null && i < count + 10; i++)
            {
                Frame();
            }
        }

        static bool Live(MonoBehaviour m)
        {
            return !m.destroyed && m.enabledNow && m.go.activeInHierarchy;
        }

        static void Frame()
        {
            if (pendingScene != null)
            {
                LoadScene();
            }
            foreach (MonoBehaviour m in behaviours.ToArray())
            {
                if (Live(m) && !m.started)
                {
                    m.started = true;
                    Send(m, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame, just before Update. Unity runs it zero or
            // more times per frame, depending on its fixed timestep.
            foreach (string message in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour m in behaviours.ToArray())
                {
                    if (Live(m) && m.started)
                    {
                        Send(m, message);
                    }
                }
            }
            foreach (var call in invokes.ToArray())
            {
                if (call.at <= time + 1e-5)
                {
                    invokes.Remove(call);
                    if (!call.owner.destroyed)
                    {
                        Send(call.owner, call.method);
                    }
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.go.activeInHierarchy)
                {
                    routines.Remove(r);
                }
                else if (r.frame != frame && Ready(r) && !Step(r))
                {
                    routines.Remove(r);
                }
            }
            DG.Tweening.Tween.UpdateAll(DeltaTime);
            keys.Clear();
            foreach (Object o in destroyQueue.ToArray())
            {
                Remove(o);
            }
            destroyQueue.Clear();
            behaviours.RemoveAll(m => m.destroyed);
            frame++;
            // Time moves forward by a fixed 0.02 s per frame. In Unity frame length varies, and
            // Time.time follows the actual elapsed time.
            time = frame * 0.02;
        }

        static void LoadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the scene table.");
                return;
            }
            foreach (Transform t in roots.ToArray())
            {
                Remove(t.go);
            }
            routines.Clear();
            invokes.Clear();
            sceneName = name;
            building = true;
            Safe(build);
            building = false;
            foreach (Transform t in roots.ToArray())
            {
                Activation(t.go, false);
            }
        }

        internal static void Remove(Object o)
        {
            if (o is GameObject go)
            {
                if (go.inScene && !go.destroyed)
                {
                    go.transform.Siblings.Remove(go.transform);
                    Mark(go);
                }
            }
            else if (o is Component c && !(c is Transform))
            {
                c.go.components.Remove(c);
                c.destroyed = true;
            }
        }

        static void Mark(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
            {
                Mark(child.go);
            }
        }

        internal static void Send(MonoBehaviour m, string name)
        {
            (Type, string) key = (m.GetType(), name);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = key.Item1; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[key] = method;
            }
            if (method != null)
            {
                Safe(() =>
                {
                    if (method.Invoke(m, null) is IEnumerator routine)
                    {
                        m.StartCoroutine(routine);
                    }
                });
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Step(r))
            {
                routines.Add(r);
            }
            return r.handle;
        }

        static bool Ready(Routine r)
        {
            switch (r.wait)
            {
                case WaitForSeconds _:
                    return time + 1e-5 >= r.until;
                case Coroutine c:
                    return c.done;
                case AsyncOperation op:
                    op.Wait();
                    return true;
                default:
                    return true;
            }
        }

        // Runs the routine to its next yield; false when it has ended.
        static bool Step(Routine r)
        {
            r.frame = frame;
            bool more = false;
            Safe(() => more = r.body.MoveNext());
            if (!more)
            {
                r.handle.done = true;
                return false;
            }
            r.wait = r.body.Current;
            if (r.wait is WaitForSeconds w)
            {
                r.until = time + w.seconds;
            }
            else if (r.wait is IEnumerator nested)
            {
                r.wait = StartCoroutine(r.owner, nested);
            }
            return true;
        }

        internal static GameObject Find(string path)
        {
            string[] parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return null;
            }
            // Unlike Unity's GameObject.Find, which skips inactive objects and returns null when
            // nothing matches, this also finds inactive objects. When no object is named like the
            // first part, it creates a new GameObject with that name.
            Transform t = roots.Find(r => r.go.name == parts[0]) ?? FindBelow(roots, parts[0]) ?? new GameObject(parts[0]).transform;
            return t.Find(string.Join("/", parts.Skip(1))).gameObject;
        }

        static Transform FindBelow(List<Transform> list, string name)
        {
            foreach (Transform t in list)
            {
                Transform found = t.children.Find(c => c.go.name == name) ?? FindBelow(t.children, name);
                if (!(found is null))
                {
                    return found;
                }
            }
            return null;
        }

        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> copies = new List<Component>();
            GameObject clone = CloneTree(original, null, map, copies);
            clone.name = original.name + "(Clone)";
            foreach (Component c in copies)
            {
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(c);
                        if (v is Object o && map.TryGetValue(o, out Object mapped))
                        {
                            f.SetValue(c, mapped);
                        }
                        else if (v is UnityEventBase)
                        {
                            // Every UnityEvent in the copy starts empty, whereas Unity's
                            // Instantiate keeps the listeners that were set on the original in the
                            // editor.
                            f.SetValue(c, Activator.CreateInstance(v.GetType(), true));
                        }
                        else if (v is Object[] array)
                        {
                            Array copy = (Array)array.Clone();
                            for (int i = 0; i < array.Length; i++)
                            {
                                copy.SetValue(array[i] is null ? null : map.GetValueOrDefault(array[i], array[i]), i);
                            }
                            f.SetValue(c, copy);
                        }
                        else if (v is IList list && v.GetType().IsGenericType)
                        {
                            f.SetValue(c, Activator.CreateInstance(v.GetType(), list));
                        }
                    }
                }
            }
            roots.Add(clone.transform);
            Adopt(clone);
            Activation(clone, false);
            return clone;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> copies)
        {
            GameObject go = new GameObject(source.name, false) { active = source.active, tag = source.tag };
            map[source] = go;
            map[source.transform] = go.transform;
            if (!(parent is null))
            {
                go.transform.parentT = parent;
                parent.children.Add(go.transform);
            }
            foreach (Component c in source.components)
            {
                if (!(c is Transform) && !c.destroyed)
                {
                    Component copy = c.Copy();
                    copy.go = go;
                    go.components.Add(copy);
                    map[c] = copy;
                    copies.Add(copy);
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.go, go.transform, map, copies);
            }
            return go;
        }

        // The object (with what is below it) enters the scene: its scripts join the frame loop.
        internal static void Adopt(GameObject go)
        {
            go.inScene = true;
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour m)
                {
                    behaviours.Add(m);
                }
            }
            foreach (Transform child in go.transform.children)
            {
                Adopt(child.go);
            }
        }

        internal static void Added(Component c)
        {
            if (c.go.inScene && c is MonoBehaviour m)
            {
                behaviours.Add(m);
                Activation(c.go, false);
            }
        }

        // After a change of activity: Awake (once) and OnEnable for the scripts that are now active, as Unity does.
        internal static void Activation(GameObject go, bool wasActive)
        {
            if (!go.inScene || building)
            {
                return;
            }
            bool now = go.activeInHierarchy;
            if (now || wasActive)
            {
                Enable(go, now);
            }
        }

        static void Enable(GameObject go, bool on)
        {
            if (go.destroyed || on && !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour m && !on)
                {
                    m.enabledNow = false;
                }
                else if (c is MonoBehaviour b)
                {
                    if (!b.awoken)
                    {
                        b.awoken = true;
                        Send(b, "Awake");
                    }
                    if (!b.enabledNow && !b.destroyed && go.activeInHierarchy)
                    {
                        b.enabledNow = true;
                        Send(b, "OnEnable");
                    }
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Enable(child.go, on);
            }
        }
    }
}
