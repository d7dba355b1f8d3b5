// Stand-in for the Unity 4 player: it keeps the running scene, sends the script messages by name (reflection),
// runs the frame loop (timers, Update, coroutines, triggers, LateUpdate, OnGUI), loads levels through the builders
// the host registers, and takes the host's input. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal sealed class Timer
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float next;
            internal float rate;
        }

        sealed class Delayed
        {
            internal Object target;
            internal float time;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> awakeQueue = new List<Component>();
        internal static List<Timer> timers = new List<Timer>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<Delayed> destroyQueue = new List<Delayed>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Dictionary<Coroutine, int> steppedAt = new Dictionary<Coroutine, int>();
        static bool focusSent;
        internal static string pendingLevel;

        public static string sceneName;
        public static int frame;
        public static int errors;
        public static List<AudioClip> oneShots = new List<AudioClip>();

        public static List<GUIControl> controls { get { return GUI.drawn; } }

        public static List<GUIText> texts
        {
            get
            {
                List<GUIText> found = new List<GUIText>();
                foreach (GameObject gameObject in objects)
                    if (gameObject.activeInHierarchy && gameObject.guiText != null && gameObject.guiText.enabled)
                        found.Add(gameObject.guiText);
                return found;
            }
        }

        public static void Register(string name, Action build)
        {
            builders[name] = build;
        }

        public static void Log(string line)
        {
            Console.WriteLine("log: " + line);
        }

        public static bool Load(string name)
        {
            Action build;
            if (!builders.TryGetValue(name, out build))
            {
                Log("level '" + name + "' couldn't be loaded");
                return false;
            }
            // Unloading sends only OnDisable and then marks the old objects destroyed, with no
            // OnDestroy message, unlike Unity, which sends OnDestroy to the scripts of a scene it
            // unloads.
            foreach (Behaviour behaviour in Behaviours(true))
                Send(behaviour, "OnDisable");
            foreach (GameObject gameObject in objects)
                gameObject.destroyed = true;
            objects = new List<GameObject>();
            awakeQueue.Clear();
            timers.Clear();
            coroutines.Clear();
            steppedAt.Clear();
            destroyQueue.Clear();
            touching.Clear();
            oneShots.Clear();
            sceneName = name;
            build();
            WakeUp();
            return true;
        }

        public static Transform Prefab(GameObject prefab)
        {
            foreach (Component component in prefab.AllComponents())
            {
                objects.Remove(component.gameObject);
                awakeQueue.Remove(component);
            }
            return prefab.transform;
        }

        public static void Click(int control)
        {
            GUI.pendingClick = control;
        }

        public static void Type(int control, string text)
        {
            GUI.pendingTextControl = control;
            GUI.pendingText = text;
        }

        public static void Key(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        public static void Touch(float x, float y)
        {
            Input.touches.Add(new Touch { touchPosition = new Vector2(x, y), touchPhase = TouchPhase.Began });
        }

        public static void Mouse(int button, float x, float y)
        {
            Input.mouseButton = button;
            Input.mouse = new Vector3(x, y, 0);
        }

        public static void Tilt(float x, float y)
        {
            Input.tilt = new Vector3(x, y, 0);
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Frame();
        }

        public static void Frame()
        {
            frame++;
            // Each frame advances time by a fixed timeScale/30, so at timeScale 1 a call to Frame
            // moves Time.time by 1/30 s whatever the wall-clock time, unlike Unity, where
            // deltaTime is the measured frame time.
            Time.deltaTime = Time.timeScale / 30f;
            Time.time += Time.deltaTime;
            WakeUp();
            foreach (Behaviour behaviour in Behaviours(true))
                StartOnce(behaviour);
            if (!focusSent)
            {
                focusSent = true;
                foreach (Behaviour behaviour in Behaviours(true))
                    Send(behaviour, "OnApplicationFocus", true);
            }
            foreach (Timer timer in timers.ToArray())
                if (timer.owner && Time.time >= timer.next)
                {
                    timer.next += timer.rate;
                    Send(timer.owner, timer.method);
                }
            Broadcast("Update");
            StepCoroutines();
            Triggers();
            Broadcast("LateUpdate");
            GUI.BeginFrame();
            Broadcast("OnGUI");
            GUI.EndFrame();
            foreach (GameObject gameObject in objects.ToArray())
                if (gameObject.activeInHierarchy)
                    foreach (Component component in gameObject.components.ToArray())
                    {
                        if (component is Animation)
                            ((Animation)component).Advance(Time.deltaTime);
                        else if (component is AudioSource)
                            ((AudioSource)component).Advance(Time.deltaTime);
                    }
            foreach (Delayed delayed in destroyQueue.ToArray())
                if (Time.time >= delayed.time)
                {
                    destroyQueue.Remove(delayed);
                    DestroyNow(delayed.target);
                }
            Input.EndFrame();
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                Load(level);
            }
        }

        static void Broadcast(string message)
        {
            foreach (Behaviour behaviour in Behaviours(false))
                if (behaviour.enabled && behaviour.owner.activeInHierarchy && !behaviour.destroyed)
                {
                    StartOnce(behaviour);
                    Send(behaviour, message);
                }
        }

        static void StartOnce(Behaviour behaviour)
        {
            if (behaviour.started)
                return;
            behaviour.started = true;
            Send(behaviour, "Start");
        }

        static List<Behaviour> Behaviours(bool enabledOnly)
        {
            List<Behaviour> found = new List<Behaviour>();
            foreach (GameObject gameObject in objects)
                if (gameObject.activeInHierarchy)
                    foreach (Component component in gameObject.components)
                    {
                        Behaviour behaviour = component as Behaviour;
                        if (behaviour is MonoBehaviour && behaviour.awake && (behaviour.enabled || !enabledOnly))
                            found.Add(behaviour);
                    }
            return found;
        }

        internal static void WakeUp()
        {
            for (int i = 0; i < awakeQueue.Count; i++)
            {
                Component component = awakeQueue[i];
                if (!component.gameObject.activeInHierarchy)
                    continue;
                awakeQueue.RemoveAt(i--);
                component.awake = true;
                if (component is MonoBehaviour)
                {
                    Send(component, "Awake");
                    Send(component, "Main");
                    if (((Behaviour)component).enabled)
                        Send(component, "OnEnable");
                }
            }
        }

        internal static void AddToScene(GameObject gameObject)
        {
            objects.Add(gameObject);
            foreach (Component component in gameObject.components)
                if (!(component is Transform))
                    awakeQueue.Add(component);
            foreach (Transform child in gameObject.transform.children)
                AddToScene(child.gameObject);
        }

        static MethodInfo FindMethod(Type type, string name, int arguments)
        {
            MethodInfo found;
            if (methods.TryGetValue((type, name, arguments), out found))
                return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (method.Name == name && method.GetParameters().Length == arguments)
                    {
                        found = method;
                        break;
                    }
            methods[(type, name, arguments)] = found;
            return found;
        }

        internal static void Send(Component target, string message, params object[] arguments)
        {
            MethodInfo method = FindMethod(target.GetType(), message, arguments.Length);
            if (method == null)
                return;
            try
            {
                IEnumerator routine = method.Invoke(target, arguments) as IEnumerator;
                if (routine != null)
                    StartCoroutine((MonoBehaviour)target, routine);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, target.GetType().Name + "." + message);
            }
        }

        static void Report(Exception e, string where)
        {
            errors++;
            string line = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message + " in " + where + " " + line);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        static void Step(Coroutine coroutine)
        {
            steppedAt[coroutine] = frame;
            try
            {
                if (!coroutine.routine.MoveNext())
                    coroutine.done = true;
            }
            catch (Exception e)
            {
                coroutine.done = true;
                Report(e, coroutine.owner.GetType().Name + " coroutine");
            }
            if (coroutine.done)
            {
                coroutines.Remove(coroutine);
                steppedAt.Remove(coroutine);
            }
        }

        static void StepCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.done || steppedAt[coroutine] == frame)
                    continue;
                if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(coroutine);
                    steppedAt.Remove(coroutine);
                    continue;
                }
                object waitingFor = coroutine.routine.Current;
                // A yielded WWW blocks the whole frame until its request finishes, and any yielded
                // value other than a WWW or an unfinished Coroutine resumes on the next frame,
                // unlike Unity, which keeps running frames during a download and holds a
                // WaitForSeconds until its time has passed.
                if (waitingFor is WWW)
                    ((WWW)waitingFor).Wait();
                else if (waitingFor is Coroutine && !((Coroutine)waitingFor).done)
                    continue;
                Step(coroutine);
            }
        }

        /// <summary>
        /// Any two active colliders whose boxes overlap each get OnTriggerEnter once per new
        /// contact, with no check of isTrigger or a Rigidbody and no OnTriggerStay or
        /// OnTriggerExit, unlike Unity, which needs a trigger collider and a Rigidbody and sends
        /// all three messages.
        /// </summary>
        static void Triggers()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject gameObject in objects)
                if (gameObject.activeInHierarchy)
                    foreach (Component component in gameObject.components)
                        if (component is Collider)
                            colliders.Add((Collider)component);
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!Overlap(a, b))
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    foreach (Component component in a.gameObject.components.ToArray())
                        if (component is MonoBehaviour)
                            Send(component, "OnTriggerEnter", b);
                    foreach (Component component in b.gameObject.components.ToArray())
                        if (component is MonoBehaviour)
                            Send(component, "OnTriggerEnter", a);
                }
            touching = now;
        }

        /// <summary>
        /// Boxes are axis-aligned, built from position plus center and size with rotation and scale
        /// ignored, unlike Unity's BoxCollider; with centers 1 apart on x and both sizes 1, the
        /// test is 2 &lt; 2, so boxes that only touch faces don't overlap.
        /// </summary>
        static bool Overlap(Collider a, Collider b)
        {
            Vector3 pa = a.transform.position + a.center, pb = b.transform.position + b.center;
            return Math.Abs(pa.x - pb.x) * 2 < a.size.x + b.size.x
                && Math.Abs(pa.y - pb.y) * 2 < a.size.y + b.size.y
                && Math.Abs(pa.z - pb.z) * 2 < a.size.z + b.size.z;
        }

        internal static void DestroyLater(Object target, float delay)
        {
            destroyQueue.Add(new Delayed { target = target, time = Time.time + delay });
        }

        /// <summary>
        /// Destroying here sends neither OnDisable nor OnDestroy, unlike Unity, which sends both to
        /// the scripts of a destroyed object or component.
        /// </summary>
        static void DestroyNow(Object target)
        {
            GameObject gameObject = target as GameObject;
            if (gameObject == null)
            {
                Component component = (Component)target;
                component.gameObject.components.Remove(component);
                component.destroyed = true;
                return;
            }
            if (gameObject.transform.parent != null)
                gameObject.transform.parent.children.Remove(gameObject.transform);
            foreach (Component component in gameObject.AllComponents())
            {
                component.destroyed = true;
                component.gameObject.destroyed = true;
                objects.Remove(component.gameObject);
            }
        }

        internal static void SetSerializedDefaults(object target)
        {
            foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.IsNotSerialized || field.IsInitOnly || field.DeclaringType.Assembly == typeof(PlayerLoop).Assembly || field.GetValue(target) != null)
                    continue;
                Type type = field.FieldType;
                if (type == typeof(GUIStyle))
                    field.SetValue(target, new GUIStyle { name = field.Name });
                else if (type.IsArray)
                    field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
            }
        }

        internal static void RemapFields(object target, Dictionary<object, object> map)
        {
            if (target is Animation)
                ((Animation)target).CopyState();
            if (target is Renderer)
                ((Renderer)target).material = (Material)((Renderer)target).material.CopyFields();
            for (Type type = target.GetType(); type != null && type.Assembly != typeof(PlayerLoop).Assembly; type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(target);
                    if (value == null || field.IsInitOnly)
                        continue;
                    object copy;
                    if (map.TryGetValue(value, out copy))
                        field.SetValue(target, copy);
                    else if (value is Array && !field.FieldType.GetElementType().IsValueType)
                    {
                        Array array = (Array)((Array)value).Clone();
                        for (int i = 0; i < array.Length; i++)
                            if (array.GetValue(i) != null && map.TryGetValue(array.GetValue(i), out copy))
                                array.SetValue(copy, i);
                        field.SetValue(target, array);
                    }
                    else if (!(value is Object) && value.GetType().IsClass && value.GetType().IsSerializable && !(value is string) && !(value is Array) && value.GetType().Namespace == null)
                    {
                        copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
                        map[value] = copy;
                        RemapFields(copy, map);
                        field.SetValue(target, copy);
                    }
                }
        }
    }
}
