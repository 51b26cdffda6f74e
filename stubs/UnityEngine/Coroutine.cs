// Stand-in for the Unity engine: what a coroutine yields. The player loop resumes it. Not Unity itself.
namespace UnityEngine
{
    /// <summary>Resumes the coroutine once this many seconds of scaled time have passed.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
        internal Coroutine() { }
    }
}
