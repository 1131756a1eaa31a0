// Stand-in for the Unity engine: float maths helpers.
using System;

namespace UnityEngine
{
    /// <summary>Float maths helpers.</summary>
    public static class Mathf
    {
        public static float Clamp(float _value, float _min, float _max)
        {
            return _value < _min ? _min : _value > _max ? _max : _value;
        }

        public static int Clamp(int _value, int _min, int _max)
        {
            return _value < _min ? _min : _value > _max ? _max : _value;
        }

        public static float Clamp01(float _value)
        {
            return Clamp(_value, 0f, 1f);
        }

        public static float Max(float _a, float _b)
        {
            return _a > _b ? _a : _b;
        }

        public static int Max(int _a, int _b)
        {
            return _a > _b ? _a : _b;
        }

        public static float Min(float _a, float _b)
        {
            return _a < _b ? _a : _b;
        }

        public static int Min(int _a, int _b)
        {
            return _a < _b ? _a : _b;
        }

        public static int FloorToInt(float _value)
        {
            return (int)Math.Floor(_value);
        }

        public static int CeilToInt(float _value)
        {
            return (int)Math.Ceiling(_value);
        }

        public static int RoundToInt(float _value)
        {
            return (int)Math.Round(_value);
        }

        public static float Lerp(float _a, float _b, float _t)
        {
            return _a + (_b - _a) * Clamp01(_t);
        }
    }
}
