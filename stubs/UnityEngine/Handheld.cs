// Stand-in for the Unity engine: the handheld device's features.
namespace UnityEngine
{
    /// <summary>The handheld device: Vibrate prints "[device] vibrate".</summary>
    public static class Handheld
    {
        public static void Vibrate()
        {
            Player.Out.WriteLine("[device] vibrate");
        }
    }
}
