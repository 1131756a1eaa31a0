// Stand-in for the Unity engine: the languages a device can report.
namespace UnityEngine
{
    /// <summary>A device language (the values are this stand-in's own, stable ones).</summary>
    public enum SystemLanguage
    {
        English = 0,
        Spanish = 1,
        French = 2,
        German = 3,
        Italian = 4,
        Portuguese = 5,
        Unknown = 6
    }
}
