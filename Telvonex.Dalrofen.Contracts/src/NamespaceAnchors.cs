// Namespace that files import but take no type from; it only needs to exist.
namespace Telvonex.Dalrofen.Contracts.Data { internal static class NamespaceAnchor { } }
