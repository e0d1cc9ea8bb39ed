// TelvonexAspNetCoreObservabilityExtensions names this namespace; nothing in it survived, so it only anchors the using.
namespace Telvonex.Observability.Hosting { internal static class NamespaceAnchor { } }
