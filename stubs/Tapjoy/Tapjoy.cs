// Stand-in for the Tapjoy SDK: the game only imports its namespace, which needs a type to exist in another assembly.
namespace Tapjoy { internal static class NamespaceMarker {} }
