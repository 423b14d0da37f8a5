// Stand-in marker for Dreamteck Splines' Dreamteck.Splines namespace: src imports it but uses none of its types,
// and a namespace exists only if some type is declared in it.
namespace Dreamteck.Splines {
    internal static class DreamteckSplinesNamespace {
    }
}
