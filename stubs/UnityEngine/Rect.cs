// Stand-in for the Unity engine: a screen rectangle.
namespace UnityEngine
{
    /// <summary>A screen rectangle (position and size).</summary>
    public struct Rect
    {
        public Rect(float _x, float _y, float _width, float _height)
        {
            x = _x;
            y = _y;
            width = _width;
            height = _height;
        }

        public float x { get; set; }

        public float y { get; set; }

        public float width { get; set; }

        public float height { get; set; }
    }
}
