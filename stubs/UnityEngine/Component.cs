// Stand-in for the Unity engine: components, behaviours and the transform. Not Unity itself.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }

        public AudioSource audio { get { return gameObject.audio; } }
        public Animation animation { get { return gameObject.animation; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Light light { get { return gameObject.light; } }
        public Camera camera { get { return gameObject.camera; } }
        public Collider collider { get { return gameObject.collider; } }
        public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the body at once up to its first yield; the player loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine); }

        public static void print(object message) { Debug.Log(message); }
    }

    public enum Space { World, Self }

    /// <summary>No hierarchy: local and world position are the same. Rotation is kept as Euler angles in degrees.</summary>
    public class Transform : Component
    {
        Vector3 euler;

        public Vector3 position { get; set; }
        public Vector3 localPosition { get { return position; } set { position = value; } }
        public Vector3 eulerAngles { get { return euler; } set { euler = Quaternion.Wrap(value); } }
        public Vector3 forward { get { return TransformDirection(Vector3.forward); } }
        public Vector3 up { get { return TransformDirection(Vector3.up); } }

        public Quaternion rotation { get { return Quaternion.Euler(euler); } set { euler = value.eulerAngles; } }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        /// <summary>Moves in the transform's own space.</summary>
        public void Translate(Vector3 translation) { position += TransformDirection(translation); }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            euler = (rotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle))).eulerAngles;
        }

        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            euler = (relativeTo == Space.Self ? rotation * turn : turn * rotation).eulerAngles;
        }
    }
}
