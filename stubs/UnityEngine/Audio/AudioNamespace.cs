// Stand-in for Unity's UnityEngine.Audio namespace (audio mixers), which src only imports.
namespace UnityEngine.Audio
{
    internal static class AudioNamespace { }
}
