// Stand-in for the Unity engine: a material asset holding a colour and named float values.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A material asset: a colour and named float properties, stored.</summary>
    public class Material : Object
    {
        private Dictionary<string, float> m_floats = new Dictionary<string, float>();

        public Color color { get; set; } = Color.white;

        public void SetFloat(string _name, float _value)
        {
            m_floats[_name] = _value;
        }

        public float GetFloat(string _name)
        {
            float l_value;
            return m_floats.TryGetValue(_name, out l_value) ? l_value : 0f;
        }
    }
}
