// Stand-in for the Unity engine: run-time assertions.
namespace UnityEngine.Assertions
{
    /// <summary>Run-time assertions; a failed one throws.</summary>
    public static class Assert
    {
        public static void IsTrue(bool _condition)
        {
            if (!_condition)
            {
                throw new System.InvalidOperationException("Assertion failed. Value was False");
            }
        }

        /// <summary>Fails for null and for a destroyed engine object.</summary>
        public static void IsNotNull(object _value)
        {
            if (_value == null || (_value is Object && (Object)_value == null))
            {
                throw new System.InvalidOperationException("Assertion failed. Value was Null");
            }
        }
    }
}
