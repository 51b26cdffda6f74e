// Stand-in for the Unity engine, host side (not Unity API): the player loop. It calls the scripts' messages by name,
// whatever their access, in Unity's order, runs their coroutines, and reports a script's exception as Unity does:
// a logged error, and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object target, double time)> destroyQueue = new List<(Object, double)>();
        internal static double realTime;
        internal static bool inStep;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static Collider underMouse;

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double time;
            public bool done;
        }

        /// <summary>No objects, time 0, time scale 1, input and GUI cleared.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroyQueue.Clear();
            routines.Clear();
            touching.Clear();
            underMouse = null;
            Time.now = realTime = 0;
            Time.frameCount = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
            Application.levelToLoad = null;
            Application.loadedLevelName = "";
            Input.Clear();
            GUI.Clear();
        }

        /// <summary>Frames until that much scaled time has passed (none while the time scale is 0).</summary>
        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            double end = Time.now + seconds - 1e-6;
            while (Time.now < end && Time.timeScale > 0) Step(deltaTime);
        }

        /// <summary>
        /// One frame: Awake, Start, rigidbodies, triggers, mouse messages, Update, coroutines, OnGUI, then what was
        /// given to Destroy goes and a level given to LoadLevel is loaded.
        /// </summary>
        public static void Step(float deltaTime = 0.02f)
        {
            inStep = true;
            Time.frameCount++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.now += Time.deltaTime;
            realTime += deltaTime;
            Input.NextFrame();
            GUI.NextFrame();

            foreach (GameObject owner in objects.ToArray())
                foreach (Component component in owner.components.ToArray())
                    if (owner.activeSelf && !component.awoken) Activate(component);
            foreach (MonoBehaviour behaviour in Behaviours())
                if (!behaviour.started && Running(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            // Bodies move only by their velocity, once per frame, with no gravity or drag and no
            // fixed step, unlike Unity.
            foreach (GameObject owner in objects)
                if (owner.activeSelf && owner.GetComponent<Rigidbody>() is Rigidbody body && !body.isKinematic)
                    owner.transform.position += body.velocity * Time.deltaTime;
            Triggers();
            Mouse();
            // No FixedUpdate or LateUpdate is ever sent, unlike Unity.
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.started && Running(behaviour)) Send(behaviour, "Update");
            Resume();
            GUI.Drawn = new List<string>();
            // Unity may call OnGUI several times a frame, once per GUI event; here it runs once.
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.started && Running(behaviour)) Send(behaviour, "OnGUI");

            foreach ((Object target, double time) in destroyQueue.ToArray())
                if (Time.now + 1e-5 >= time && destroyQueue.Remove((target, time))) Remove(target);
            if (Application.levelToLoad != null)
            {
                Application.loadedLevelName = Application.levelToLoad;
                Application.levelToLoad = null;
                foreach (GameObject owner in objects.ToArray())
                    if (!owner.keepOnLoad) Remove(owner);
            }
            inStep = false;
        }

        /// <summary>A component whose object becomes active: Awake the first time, and a playOnAwake source plays.</summary>
        internal static void Activate(Component component)
        {
            if (!component.awoken)
            {
                component.awoken = true;
                if (component is MonoBehaviour behaviour) Send(behaviour, "Awake");
            }
            if (component is AudioSource source && source.playOnAwake) source.Play();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
            return new Coroutine();
        }

        internal static void StopCoroutines(GameObject owner)
        {
            foreach (Routine routine in routines)
                if (ReferenceEquals(routine.owner.gameObject, owner)) routine.done = true;
        }

        /// <summary>Sends the message to every script on an active object; false when none has it.</summary>
        internal static bool SendToAll(GameObject owner, string message, params object[] args)
        {
            bool received = false;
            if (owner.activeSelf)
                foreach (Component component in owner.components.ToArray())
                    if (component is MonoBehaviour behaviour && behaviour) received |= Send(behaviour, message, args);
            return received;
        }

        /// <summary>Calls the script's method of that name, whatever its access; one that returns IEnumerator runs as a coroutine.</summary>
        static bool Send(MonoBehaviour target, string message, params object[] args)
        {
            MethodInfo method = Message(target.GetType(), message, args.Length);
            if (method == null) return false;
            try
            {
                if (method.Invoke(target, args) is IEnumerator body) StartCoroutine(target, body);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, target, message);
            }
            return true;
        }

        static MethodInfo Message(Type type, string name, int parameters)
        {
            if (messages.TryGetValue((type, name, parameters), out MethodInfo method)) return method;
            const BindingFlags declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type owner = type; method == null && owner != typeof(MonoBehaviour); owner = owner.BaseType)
                method = Array.Find(owner.GetMethods(declared), m => m.Name == name && m.GetParameters().Length == parameters);
            return messages[(type, name, parameters)] = method;
        }

        static void Report(Exception error, MonoBehaviour target, string message)
        {
            Debug.LogError(error.GetType().Name + ": " + error.Message + " (" + target.GetType().Name + "." + message + ")");
        }

        static void Advance(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext()) routine.done = true;
            }
            catch (Exception e)
            {
                routine.done = true;
                Report(e, routine.owner, "coroutine");
            }
            if (routine.done) return;
            routine.frame = Time.frameCount + 1;
            // Only WaitForSeconds waits longer than one frame. Yielding a Coroutine or
            // WaitForEndOfFrame resumes on the next frame, where Unity would wait for that
            // coroutine to finish or for the frame's end.
            routine.time = routine.body.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
        }

        static void Resume()
        {
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.done) continue;
                if (!routine.owner || !routine.owner.gameObject.activeSelf) routine.done = true;
                else if (Time.frameCount >= routine.frame && Time.now + 1e-5 >= routine.time) Advance(routine);
            }
            routines.RemoveAll(routine => routine.done);
        }

        static bool Running(MonoBehaviour behaviour)
        {
            return behaviour && behaviour.enabled && behaviour.gameObject.activeSelf;
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject owner in objects)
                if (owner.activeSelf)
                    foreach (Component component in owner.components)
                        if (component is MonoBehaviour behaviour) behaviours.Add(behaviour);
            return behaviours;
        }

        /// <summary>
        /// A trigger box that starts or stops overlapping a solid collider whose object has a Rigidbody or a
        /// CharacterController: OnTriggerEnter / OnTriggerExit to the scripts on both objects, each given the other's collider.
        /// </summary>
        static void Triggers()
        {
            // Unity also raises these when only the trigger's object has the Rigidbody, and
            // between two triggers. Here the solid side must carry the Rigidbody or
            // CharacterController, and OnTriggerStay is never sent.
            List<Collider> live = Collider.Live();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            foreach (Collider trigger in live)
                foreach (Collider other in live)
                    if (trigger.isTrigger && !other.isTrigger && other.gameObject != trigger.gameObject && trigger.Overlaps(other)
                        && (other.attachedRigidbody || other.GetComponent<CharacterController>()))
                        now.Add((trigger, other));
            foreach ((Collider trigger, Collider other) in now)
                if (!touching.Contains((trigger, other))) Meet(trigger, other, "OnTriggerEnter");
            foreach ((Collider trigger, Collider other) in touching)
                if (!now.Contains((trigger, other)) && live.Contains(trigger) && live.Contains(other)) Meet(trigger, other, "OnTriggerExit");
            touching = now;
        }

        static void Meet(Collider trigger, Collider other, string message)
        {
            SendToAll(trigger.gameObject, message, other);
            SendToAll(other.gameObject, message, trigger);
        }

        /// <summary>The crosshair: a ray from the enabled main camera along its forward picks the collider under the mouse.</summary>
        static void Mouse()
        {
            // The ray follows the camera's forward, where Unity casts through the mouse position.
            // OnMouseEnter, OnMouseUp and OnMouseDrag are never sent.
            Camera eye = null;
            foreach (GameObject owner in objects)
                if (!eye && owner.activeSelf && owner.CompareTag("MainCamera") && owner.camera is Camera camera && camera.enabled) eye = camera;
            Collider pointed = null;
            if (eye && Physics.Raycast(eye.transform.position, eye.transform.forward, out RaycastHit hit)) pointed = hit.collider;
            if (underMouse && underMouse != pointed) SendToAll(underMouse.gameObject, "OnMouseExit");
            underMouse = pointed;
            if (!pointed) return;
            SendToAll(pointed.gameObject, "OnMouseOver");
            if (Input.GetMouseButtonDown(0)) SendToAll(pointed.gameObject, "OnMouseDown");
        }

        static void Remove(Object target)
        {
            if (target is GameObject owner)
            {
                StopCoroutines(owner);
                foreach (Component component in owner.components) component.destroyed = true;
                objects.Remove(owner);
            }
            else if (target is Component component)
            {
                component.gameObject.components.Remove(component);
                foreach (Routine routine in routines)
                    if (ReferenceEquals(routine.owner, component)) routine.done = true;
            }
            target.destroyed = true;
        }
    }
}
