// A stand-in for the Unity engine, written from what src/ calls: the host's side, kept in one
// place. It holds the scene's live objects, runs the engine's frame loop, the coroutines, the
// end-of-frame destroys and Application.LoadLevel, and takes the clicks of the start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
        }

        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly StringBuilder drawn = new StringBuilder();
        static Action builder;
        static bool levelPending;
        static int frames;

        /// <summary>What OnGUI drew in the last frame, one text a line.</summary>
        public static string GuiText { get; private set; } = string.Empty;

        /// <summary>Ends the scene there is and builds one with the given builder, which
        /// Application.LoadLevel uses again.</summary>
        public static void Load(Action build)
        {
            builder = build;
            Clear();
            build();
        }

        /// <summary>Takes an object and its children out of the scene: a template to clone, never
        /// called by the frame loop.</summary>
        public static void Prefab(GameObject template)
        {
            scene.Remove(template);
            foreach (Transform child in template.transform.children)
                Prefab(child.gameObject);
        }

        /// <summary>Components of type T on active objects of the scene.</summary>
        public static List<T> Active<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in scene)
            {
                if (!gameObject.active)
                    continue;
                foreach (Component component in gameObject.components)
                {
                    if (component is T)
                        found.Add((T)component);
                }
            }
            return found;
        }

        /// <summary>Presses Fire1 at a screen pixel and runs one frame.</summary>
        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.clicked = true;
            Frame();
            Input.clicked = false;
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)MathF.Round(seconds / Time.deltaTime); i > 0; i--)
                Frame();
        }

        public static void Frame()
        {
            List<MonoBehaviour> waiting;
            while ((waiting = Active<MonoBehaviour>().FindAll(b => !started.Contains(b))).Count > 0)
            {
                foreach (MonoBehaviour behaviour in waiting)
                {
                    started.Add(behaviour);
                    Call(behaviour, "Start");
                }
            }
            Each("FixedUpdate");
            Triggers();
            Each("Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner.destroyed || Time.time >= routine.resumeAt && !Step(routine))
                    routines.Remove(routine);
            }
            drawn.Clear();
            Each("OnGUI");
            GuiText = drawn.ToString();
            foreach (Object obj in toDestroy.ToArray())
                Kill(obj);
            toDestroy.Clear();
            if (levelPending)
            {
                levelPending = false;
                Clear();
                builder();
            }
            frames++;
            Time.time = frames * Time.deltaTime;
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
            {
                if (started.Contains(behaviour) && behaviour.gameObject.active)
                    Call(behaviour, method);
            }
        }

        /// <summary>Each active trigger against the other active colliders. Two triggers don't meet,
        /// as in the engine, where they need a rigidbody that no object here has.</summary>
        static void Triggers()
        {
            List<Collider> colliders = Active<Collider>();
            touching.RemoveWhere(pair => pair.Item1.destroyed || pair.Item2.destroyed);
            foreach (Collider trigger in colliders)
            {
                if (!trigger.isTrigger)
                    continue;
                foreach (Collider other in colliders)
                {
                    if (other.isTrigger)
                        continue;
                    if (!Collider.Touch(trigger, other))
                        touching.Remove((trigger, other));
                    else if (touching.Add((trigger, other)))
                    {
                        foreach (MonoBehaviour behaviour in trigger.gameObject.components.FindAll(c => c is MonoBehaviour))
                            Call(behaviour, "OnTriggerEnter", other);
                    }
                }
            }
        }

        internal static void Call(Component behaviour, string method, params object[] arguments)
        {
            MethodInfo found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found != null)
                found.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        internal static void Add(GameObject gameObject)
        {
            scene.Add(gameObject);
        }

        internal static void Destroy(Object obj)
        {
            toDestroy.Add(obj);
        }

        internal static void LoadLevel()
        {
            levelPending = true;
        }

        internal static void Draw(string text)
        {
            drawn.AppendLine(text);
        }

        /// <summary>Runs the routine up to its first yield; WaitForSeconds resumes it that much game
        /// time later, anything else the next frame.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (Step(routine))
                routines.Add(routine);
        }

        static bool Step(Routine routine)
        {
            if (!routine.body.MoveNext())
                return false;
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = Time.time + (wait == null ? Time.deltaTime : wait.seconds);
            return true;
        }

        /// <summary>The object, its children and components go; OnDestroy is called on behaviours.</summary>
        static void Kill(Object obj)
        {
            if (obj.destroyed)
                return;
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                foreach (Transform child in gameObject.transform.children.ToArray())
                    Kill(child.gameObject);
                foreach (Component component in gameObject.components.ToArray())
                    Kill(component);
                gameObject.transform.parent = null;
                scene.Remove(gameObject);
            }
            else
            {
                Component component = (Component)obj;
                if (component is MonoBehaviour)
                    Call(component, "OnDestroy");
                component.gameObject.components.Remove(component);
            }
            obj.destroyed = true;
        }

        static void Clear()
        {
            foreach (GameObject gameObject in scene.ToArray())
                Kill(gameObject);
            toDestroy.Clear();
            started.Clear();
            routines.Clear();
            touching.Clear();
        }
    }

    public static class Application
    {
        /// <summary>The stand-in has one level, the scene that the start builds.</summary>
        public static int loadedLevel
        {
            get { return 0; }
        }

        /// <summary>At the end of the frame the scene ends (OnDestroy on every object; statics stay)
        /// and is built again.</summary>
        public static void LoadLevel(int index)
        {
            Host.LoadLevel();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
