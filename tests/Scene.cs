// Builds scenes in code the way a scene load would, for the tests: objects with names, tags, colliders and their
// inspector fields filled. The engine stand-in is global state, so tests run one at a time.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Scene()
    {
        PlayerLoop.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Console.SetOut(log);
    }

    public void Dispose() { Console.SetOut(console); }

    /// <summary>What the stand-in logged: sounds, animations, levels.</summary>
    protected string Log { get { return log.ToString(); } }

    protected static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }

    protected static GameObject Make(string name, string tag = "Untagged", bool active = true)
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.SetActive(active);
        return made;
    }

    /// <summary>Adds the script and wires each empty GameObject, clip, texture and material field to an object of its own, inactive.</summary>
    protected static T Add<T>(GameObject owner) where T : Component, new()
    {
        T script = owner.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(script) != null) continue;
            Type type = field.FieldType;
            if (type == typeof(GameObject)) field.SetValue(script, Make(field.Name, active: false));
            else if (type == typeof(AudioClip)) field.SetValue(script, new AudioClip(field.Name, 1));
            else if (type == typeof(AudioClip[])) field.SetValue(script, new[] { new AudioClip(field.Name, 1) });
            else if (type == typeof(Material) || typeof(Texture).IsAssignableFrom(type)) field.SetValue(script, Activator.CreateInstance(type, field.Name));
        }
        return script;
    }

    /// <summary>A box collider placed at (x, y, z).</summary>
    protected static BoxCollider Box(GameObject owner, float x, float y, float z, bool trigger = false, float size = 1)
    {
        owner.transform.position = V(x, y, z);
        BoxCollider box = owner.AddComponent<BoxCollider>();
        box.size = V(size, size, size);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>A trigger around the player's start, at (0, 1, 0), carrying the script.</summary>
    protected static T Zone<T>(string name) where T : Component, new()
    {
        GameObject zone = Make(name);
        Box(zone, 0, 1, 0, trigger: true);
        return Add<T>(zone);
    }

    /// <summary>An AudioSource that does not play on its own, with a clip named after its object.</summary>
    protected static AudioSource Speaker(GameObject owner)
    {
        AudioSource source = owner.AddComponent<AudioSource>();
        source.playOnAwake = false;
        source.clip = new AudioClip(owner.name, 5);
        return source;
    }

    protected static CharacterController Player(float x = 0, float y = 1, float z = 0)
    {
        GameObject player = Make("First Person Controller", "Player");
        player.transform.position = V(x, y, z);
        return player.AddComponent<CharacterController>();
    }

    /// <summary>The "Main Camera" at (x, y, z), looking along +z.</summary>
    protected static GameObject Eye(float x = 0, float y = 1.6f, float z = 0)
    {
        GameObject eye = Make("Main Camera", "MainCamera");
        eye.transform.position = V(x, y, z);
        eye.AddComponent<Camera>();
        return eye;
    }

    /// <summary>A thing tagged tag, two units in front of the eye.</summary>
    protected static GameObject Ahead(string tag, string name = "Target")
    {
        GameObject target = Make(name, tag);
        Box(target, 0, 1.6f, 2);
        return target;
    }

    protected static SoundController Sounds()
    {
        GameObject owner = Make("Sound Controller");
        owner.AddComponent<AudioSource>().playOnAwake = false;
        return Add<SoundController>(owner);
    }

    protected static DoorOpen Door(string name = "Door", string tag = "Door")
    {
        GameObject door = Make(name, tag);
        door.transform.eulerAngles = V(0, 180, 0);
        return door.AddComponent<DoorOpen>();
    }

    /// <summary>An Animation with these one-second clips; Play() plays the first.</summary>
    protected static Animation Animated(GameObject owner, params string[] clips)
    {
        Animation animation = owner.AddComponent<Animation>();
        foreach (string clip in clips) animation.AddClip(animation.clip ??= new AnimationClip(clip, 1), clip);
        return animation;
    }

    /// <summary>A key pressed for the next frame, then frames for that many seconds.</summary>
    protected static void Press(KeyCode key, float seconds = 0.02f)
    {
        Input.PressKey(key);
        PlayerLoop.Run(seconds);
    }

    protected static void Walk(CharacterController body, Vector3 step, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            body.Move(step);
            PlayerLoop.Step();
        }
    }

    /// <summary>Starts a coroutine on the script, as another script or a scene event would.</summary>
    protected static void Start(MonoBehaviour owner, IEnumerator routine) { owner.StartCoroutine(routine); }
}
