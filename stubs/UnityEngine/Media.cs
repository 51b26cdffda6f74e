// Stand-in for the Unity engine: sound, legacy animation, lights, cameras, renderers, materials, textures and
// particles. Nothing is rendered or heard: state is kept, and what a player would hear or see starts a log line.
// Constructors that take a name are host side, for building scenes in code. Not Unity itself.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>Plays when its object becomes active.</summary>
        public bool playOnAwake = true;
        public bool loop;
        public float pitch = 1;
        public float panLevel = 1;
        bool playing;
        double ends;

        /// <summary>From Play until the clip's length has passed; a looping source never ends.</summary>
        public bool isPlaying { get { return playing && (loop || PlayerLoop.realTime < ends); } }

        public void Play()
        {
            if (clip == null) return;
            playing = true;
            ends = PlayerLoop.realTime + clip.length;
            Debug.Log("[sound] " + name + ": " + clip.name);
        }

        public void Stop() { playing = false; }

        /// <summary>Plays over whatever the source is playing and leaves isPlaying as it is.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null) Debug.Log("[sound] " + name + ": " + clip.name);
        }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

    public class AnimationClip : Object
    {
        public float length { get; }
        public AnimationClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AnimationState
    {
        readonly AnimationClip clip;
        internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; }
        public string name { get; }
        public WrapMode wrapMode;
        public float speed = 1;
        public float length { get { return clip.length; } }
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        AnimationState current;
        float started;

        /// <summary>The clip Play() plays.</summary>
        public AnimationClip clip;

        /// <summary>Host side, as a scene's animation list would: clips are played by these names.</summary>
        public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState(clip, newName); }

        public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState state) ? state : null; } }

        public bool Play()
        {
            if (clip == null) return false;
            if (this[clip.name] == null) AddClip(clip, clip.name);
            return Play(clip.name);
        }

        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            current = state;
            started = Time.time;
            Debug.Log("[animation] " + name + ": " + animation);
            return true;
        }

        public void Stop() { current = null; }

        public bool isPlaying { get { return current != null && IsPlaying(current.name); } }

        /// <summary>A clip plays for its length over its speed, unless it loops.</summary>
        public bool IsPlaying(string name)
        {
            return current != null && current.name == name
                && (current.wrapMode == WrapMode.Loop || Time.time - started < current.length / current.speed);
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class Renderer : Component
    {
        Material own;
        public bool enabled { get; set; } = true;
        /// <summary>One material per renderer.</summary>
        public Material material { get { return own ?? (own = new Material(name)); } set { own = value; } }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        public static Shader Find(string name)
        {
            if (!shaders.TryGetValue(name, out Shader shader)) shaders[name] = shader = new Shader { name = name };
            return shader;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material(string name) { this.name = name; }

        public Shader shader;
        public Color color { get { return colors.TryGetValue("_Color", out Color c) ? c : Color.white; } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
        public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { return textures.TryGetValue(propertyName, out Texture texture) ? texture : null; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>Missing art is a blank placeholder: one blank material per path, the same one each time.</summary>
        public static Object Load(string path)
        {
            if (!loaded.TryGetValue(path, out Object asset)) loaded[path] = asset = new Material(path);
            return asset;
        }
    }

    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(string name) : base(name) { }
    }

    public class MovieTexture : Texture
    {
        public MovieTexture(string name) : base(name) { }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; Debug.Log("[movie] " + name + ": play"); }
        public void Pause() { isPlaying = false; Debug.Log("[movie] " + name + ": pause"); }
    }

    public class ParticleSystem : Component
    {
        /// <summary>Seconds one play lasts; 5, as a new system has.</summary>
        public float duration = 5;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
