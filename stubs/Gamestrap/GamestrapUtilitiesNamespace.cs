// Stand-in marker for Gamestrap UI's Gamestrap.Utilities namespace: src imports it but uses none of its types
// (src/Gamestrap declares only the Gamestrap namespace), and a namespace exists only if some type is declared in it.
namespace Gamestrap.Utilities {
    internal static class GamestrapUtilitiesNamespace {
    }
}
