/*
 * Create returns null for every T, since default of a reference type is null, and IsBuildingPlayer
 * always reports false.
 */
namespace PrefabEvolution {
    public static class Utils {
        public static T Create<T>() where T: class, new() {
            return default(T);
        }
        public static bool IsBuildingPlayer {
            get {
                return false;
            }
        }
    }
}
