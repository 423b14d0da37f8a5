// Stand-in for Unity's UnityEngine.SystemLanguage, plain: only the languages the game checks, with Unity's values.
namespace UnityEngine {
    public enum SystemLanguage {
        English = 10,
        Russian = 30
    }
}
