// Stand-in for the Unity engine's audio as plain data: AudioClip (a length only), AudioSource (plays for the clip's length of scaled time), AudioListener.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }
        // stub-only: a silent clip of the given length
        public static AudioClip Create(string name, float lengthSeconds) { return new AudioClip { name = name, length = lengthSeconds }; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        [System.NonSerialized] double endTime = -1;

        public bool isPlaying { get { return endTime >= 0 && Time.timeD < endTime; } }
        public void Play() { endTime = clip == null ? -1 : Time.timeD + clip.length; }
        public void Stop() { endTime = -1; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }
}
