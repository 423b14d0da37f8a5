// Stand-in for Unity's UnityEngine.Events.UnityAction (core module), plain: a parameterless callback delegate.
namespace UnityEngine.Events {
    public delegate void UnityAction();
}
