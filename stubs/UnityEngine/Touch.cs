// Stand-in for the Unity engine: one finger on the screen.
namespace UnityEngine
{
    /// <summary>One finger on the screen; the host sets its values through Input.SimulateTouches.</summary>
    public struct Touch
    {
        public int fingerId { get; set; }

        public TouchPhase phase { get; set; }

        public float pressure { get; set; }

        public float maximumPossiblePressure { get; set; }

        public float deltaTime { get; set; }

        public Vector2 position { get; set; }
    }
}
