// Stand-in for the Unity engine: marks a non-public field as serialized (filled by AddComponent and CreateInstance).
namespace UnityEngine
{
    /// <summary>Marks a non-public field as serialized, so the serializer fills it.</summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }
}
