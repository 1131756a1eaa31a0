// Stand-in for the Unity engine: a sound player (silent here; it holds its settings).
namespace UnityEngine
{
    /// <summary>A sound player; silent, it holds its volume and mute settings.</summary>
    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;

        public bool mute { get; set; }
    }
}
