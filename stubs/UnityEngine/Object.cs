// Stand-in for the Unity engine: Object and GameObject, kept as plain state. Not Unity itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Two different destroyed objects compare equal here, unlike Unity, where they stay unequal.
    /// </summary>
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>Queued: the object goes at the end of the frame, or of the first frame t seconds on.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (obj) PlayerLoop.destroyQueue.Add((obj, Time.now + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject owner = target as GameObject ?? (target as Component)?.gameObject;
            if (owner) owner.keepOnLoad = true;
        }

        /// <summary>False when null or destroyed, as in Unity.</summary>
        public static implicit operator bool(Object exists)
        {
            return !ReferenceEquals(exists, null) && !exists.destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xAlive = x, yAlive = y;
            return xAlive && yAlive ? ReferenceEquals(x, y) : xAlive == yAlive;
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Gives the bare name, unlike Unity, which adds the type in parentheses.
        /// </summary>
        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        /// <summary>
        /// Sends no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value)
            {
                foreach (Component component in components.ToArray()) PlayerLoop.Activate(component);
                return;
            }
            PlayerLoop.StopCoroutines(this);
            foreach (AudioSource source in components.FindAll(c => c is AudioSource)) source.Stop();
        }

        /// <summary>Does not call Awake: the next frame does, so the inspector fields can be filled first.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            // Unity would already call Awake here when the object is active.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SendMessage(string methodName)
        {
            if (!PlayerLoop.SendToAll(this, methodName))
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
        }

        public static GameObject Find(string name)
        {
            return PlayerLoop.objects.Find(o => o.active && o.name == name);
        }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Light light { get { return GetComponent<Light>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
    }
}
