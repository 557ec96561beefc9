// Stand-in for Unity's player loop: not Unity. The host (the example, the tests) registers the build
// list with AddScene, drives time with Step(dt) and starts afresh with Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public Action action;
            public double due;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<MonoBehaviour> toAwaken = new List<MonoBehaviour>();
        static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
        static readonly Dictionary<int, Action> sceneBuilders = new Dictionary<int, Action>();
        static readonly Dictionary<Tuple<Type, string, bool>, MethodInfo> methods = new Dictionary<Tuple<Type, string, bool>, MethodInfo>();
        static readonly object missing = new object();
        const double Epsilon = 1e-4;

        internal static int frame;
        internal static double now;
        internal static int sceneIndex = -1;
        internal static string sceneName = "";
        static bool inFrame, building;
        static int? pendingScene;
        static GameObject mouseTarget;

        // One entry of the build list: the scene's name and the code that builds its objects.
        public static void AddScene(int index, string name, Action build)
        {
            sceneNames[index] = name;
            sceneBuilders[index] = build;
        }

        internal static void LoadScene(int index)
        {
            if (sceneNames.ContainsKey(index))
                pendingScene = index;
            else
                Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings");
        }

        internal static void LoadScene(string name)
        {
            foreach (KeyValuePair<int, string> scene in sceneNames)
            {
                if (scene.Value == name)
                {
                    pendingScene = scene.Key;
                    return;
                }
            }
            Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }

        // One frame of dt seconds.
        public static void Step(float dt)
        {
            frame++;
            now += dt;
            Time.deltaTime = dt;
            Input.BeginFrame();
            inFrame = true;
            try
            {
                AwakenPending();
                foreach (MonoBehaviour script in Scripts())
                {
                    if (!script.started && Runs(script))
                    {
                        script.started = true;
                        Run(script, "Start");
                    }
                }
                MouseEvents();
                foreach (MonoBehaviour script in Scripts())
                {
                    if (script.started && Runs(script))
                        Run(script, "Update");
                }
                foreach (Invocation invocation in invokes.ToArray())
                {
                    if (invocation.frame >= frame || now + Epsilon < invocation.due || !invokes.Remove(invocation))
                        continue;
                    try
                    {
                        if (invocation.action != null)
                            invocation.action();
                        else if (Call(invocation.target, invocation.method, null) == missing)
                            Debug.LogError("Trying to Invoke method: " + invocation.target.GetType().Name + "." + invocation.method + " couldn't be called.");
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e.ToString());
                    }
                }
                foreach (Coroutine coroutine in coroutines.ToArray())
                {
                    if (coroutine.frame < frame && Ready(coroutine.wait) && coroutines.Remove(coroutine))
                        Resume(coroutine);
                }
                EndOfFrame();
            }
            finally
            {
                inFrame = false;
                Input.EndFrame();
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                    Remove(go);
            }
            objects.Clear();
            toDestroy.Clear();
            invokes.Clear();
            coroutines.Clear();
            toAwaken.Clear();
            sceneNames.Clear();
            sceneBuilders.Clear();
            frame = 0;
            now = 0;
            sceneIndex = -1;
            sceneName = "";
            pendingScene = null;
            mouseTarget = null;
            Time.deltaTime = 0;
            Input.Reset();
            Application.Reset();
            Debug.messages.Clear();
        }

        // Runs an action in a later frame, with the invokes (stand-ins use it for what ends later).
        internal static void Later(Action action)
        {
            invokes.Add(new Invocation { action = action, due = now, frame = frame });
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            return objects.ToArray().SelectMany(go => go.components.ToArray()).OfType<MonoBehaviour>();
        }

        static bool Runs(MonoBehaviour script)
        {
            return !script.destroyed && script.awoken && script.enabled && script.gameObject.activeInHierarchy;
        }

        static bool Ready(object wait)
        {
            if (wait is double)
                return now + Epsilon >= (double)wait;
            // Any yielded value other than WaitForSeconds or WWW, including a started Coroutine,
            // resumes one frame later. Unity holds a routine that yields a Coroutine until that
            // coroutine has finished.
            WWW www = wait as WWW;
            return www == null || www.isDone;
        }

        // Awake runs at once inside a frame; what the host adds between frames, or a scene's builder
        // adds, wakes when the frame starts or the builder is done.
        internal static void Awaken(MonoBehaviour script)
        {
            if (inFrame && !building)
                Awake(script);
            else
                toAwaken.Add(script);
        }

        static void Awake(MonoBehaviour script)
        {
            script.awoken = true;
            Run(script, "Awake");
            if (!script.destroyed && script.enabled && script.gameObject.activeInHierarchy)
                Run(script, "OnEnable");
        }

        static void AwakenPending()
        {
            while (toAwaken.Count > 0)
            {
                MonoBehaviour[] waiting = toAwaken.ToArray();
                toAwaken.Clear();
                foreach (MonoBehaviour script in waiting)
                {
                    if (!script.awoken && !script.destroyed && script.gameObject.activeInHierarchy)
                        Awake(script);
                }
            }
        }

        // The object and its active children went on or off in the hierarchy.
        internal static void Activated(GameObject go, bool on)
        {
            foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (on && !script.awoken)
                    Awaken(script);
                else if (script.awoken && script.enabled)
                    Run(script, on ? "OnEnable" : "OnDisable");
            }
            if (!on)
                coroutines.RemoveAll(c => ReferenceEquals(c.owner.gameObject, go));
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                    Activated(child.gameObject, on);
            }
        }

        // Calls a script's method by name, whatever its access; one that returns IEnumerator is started
        // as a coroutine. Gives back the missing marker when the script has no such method.
        internal static object Call(MonoBehaviour script, string name, object[] args, bool start = true)
        {
            MethodInfo method = Method(script.GetType(), name, args != null);
            if (method == null)
                return missing;
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = null;
            if (parameters.Length == 1)
            {
                Type type = parameters[0].ParameterType;
                values = args ?? new[] { type.IsValueType ? Activator.CreateInstance(type) : null };
            }
            object result;
            try
            {
                result = method.Invoke(script, values);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            IEnumerator routine = result as IEnumerator;
            if (start && routine != null)
                return script.StartCoroutine(routine);
            return result;
        }

        static MethodInfo Method(Type type, string name, bool withValue)
        {
            Tuple<Type, string, bool> key = Tuple.Create(type, name, withValue);
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
                return found;
            List<MethodInfo> candidates = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                candidates.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1));
            }
            found = candidates.OrderBy(m => m.GetParameters().Length == (withValue ? 1 : 0) ? 0 : 1).FirstOrDefault();
            methods[key] = found;
            return found;
        }

        // A call of the frame's own: an exception is logged as an error and the frame goes on.
        internal static void Run(MonoBehaviour script, string name)
        {
            try
            {
                Call(script, name, null);
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
            }
        }

        internal static void SendMessage(GameObject go, string name, object[] args)
        {
            if (!go.activeInHierarchy)
                return;
            bool received = false;
            foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (Call(script, name, args) != missing)
                    received = true;
            }
            if (!received)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            Resume(coroutine);
            return coroutine;
        }

        static void Resume(Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                more = false;
            }
            if (!more || coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy)
                return;
            object current = coroutine.routine.Current;
            WaitForSeconds seconds = current as WaitForSeconds;
            coroutine.wait = seconds != null ? now + seconds.seconds : current;
            coroutine.frame = frame;
            coroutines.Add(coroutine);
        }

        static void MouseEvents()
        {
            if (Input.GetMouseButtonDown(0))
            {
                // The mouse position is tested directly as a world point against collider bounds.
                // Unity gives it in screen pixels and casts a ray from the camera through it.
                Component hit = ColliderAt(Input.mousePosition, false);
                mouseTarget = hit == null ? null : hit.gameObject;
                if (mouseTarget != null)
                    Broadcast(mouseTarget, "OnMouseDown");
            }
            else if (Input.GetMouseButton(0) && mouseTarget != null)
            {
                Broadcast(mouseTarget, "OnMouseDrag");
            }
            if (Input.GetMouseButtonUp(0) && mouseTarget != null)
            {
                Broadcast(mouseTarget, "OnMouseUp");
                mouseTarget = null;
            }
        }

        static void Broadcast(GameObject go, string name)
        {
            foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
                Run(script, name);
        }

        // The enabled collider of an active object whose bounds hold the point; of several, the one
        // with the lowest z, as Unity's 2D queries pick.
        internal static Collider ColliderAt(Vector2 point, bool only2D)
        {
            Collider best = null;
            foreach (GameObject go in objects)
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (Collider collider in go.components.OfType<Collider>())
                {
                    if (!collider.enabled || only2D && !(collider is Collider2D))
                        continue;
                    Bounds bounds = collider.bounds;
                    if (bounds.Contains(new Vector3(point.x, point.y, bounds.center.z))
                        && (best == null || go.transform.position.z < best.transform.position.z))
                        best = collider;
                }
            }
            return best;
        }

        static void EndOfFrame()
        {
            while (toDestroy.Count > 0)
            {
                Object[] dying = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (Object obj in dying)
                    Remove(obj);
            }
            if (pendingScene == null)
                return;
            int index = pendingScene.Value;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.keptOnLoad)
                    Remove(go);
            }
            sceneIndex = index;
            sceneName = sceneNames[index];
            building = true;
            try
            {
                sceneBuilders[index]();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
            }
            finally
            {
                building = false;
            }
            AwakenPending();
        }

        static void Remove(Object obj)
        {
            if (obj.destroyed)
                return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                // No OnDestroy is sent here to a destroyed object's scripts or to a destroyed
                // script, though Unity sends it to scripts whose object had been active.
                if (go.activeInHierarchy)
                    Activated(go, false);
                if (go.transform.parent != null)
                    go.transform.parent.children.Remove(go.transform);
                MarkDestroyed(go);
                return;
            }
            Component component = (Component)obj;
            MonoBehaviour script = component as MonoBehaviour;
            if (script != null && script.awoken && script.enabled && component.gameObject.activeInHierarchy)
                Run(script, "OnDisable");
            component.gameObject.components.Remove(component);
            component.destroyed = true;
            coroutines.RemoveAll(c => ReferenceEquals(c.owner, component));
            invokes.RemoveAll(i => ReferenceEquals(i.target, component));
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component component in go.components)
                component.destroyed = true;
            coroutines.RemoveAll(c => ReferenceEquals(c.owner.gameObject, go));
            invokes.RemoveAll(i => !ReferenceEquals(i.target, null) && ReferenceEquals(i.target.gameObject, go));
            foreach (Transform child in go.transform.children)
                MarkDestroyed(child.gameObject);
        }

        // The copy Instantiate makes: the object, its components' fields and its children.
        internal static GameObject Copy(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
            if (!source.activeSelf)
                copy.SetActive(false);
            copy.transform.SetParent(parent);
            copy.transform.position = source.transform.position;
            // The Transform, component 0, is skipped, so only position carries over. Copied
            // children keep default rotation and scale, where Unity copies those too.
            foreach (Component component in source.components.Skip(1))
            {
                // Field values are copied as they are, private ones included, so a reference to
                // the source object or its children still points at the source. Unity's
                // Instantiate copies serialized fields only and points such references at the
                // matching parts of the copy.
                Component clone = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
                for (Type t = component.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    if (t == typeof(MonoBehaviour))
                        continue;
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(clone, field.GetValue(component));
                }
            }
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, copy.transform);
            return copy;
        }
    }
}
