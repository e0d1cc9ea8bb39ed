// Namespaces that files import but take no type from; each only needs to exist.
namespace Telvonex.Dalrofen.Shared.Entities.Abas { internal static class NamespaceAnchor { } }
namespace Telvonex.Dalrofen.Shared.Entities.Crm { internal static class NamespaceAnchor { } }
namespace Telvonex.Dalrofen.Shared.Exceptions { internal static class NamespaceAnchor { } }
namespace Telvonex.Dalrofen.Shared.Helpers { internal static class NamespaceAnchor { } }
namespace Telvonex.Dalrofen.Shared.IntegrationEvents.Public { internal static class NamespaceAnchor { } }
namespace Telvonex.Dalrofen.Shared.Interfaces.Dba.Exd { internal static class NamespaceAnchor { } }
namespace Telvonex.Dalrofen.Shared.Models.Finance { internal static class NamespaceAnchor { } }
namespace Telvonex.Dalrofen.Shared.Repository { internal static class NamespaceAnchor { } }
namespace Telvonex.Dalrofen.Shared.Telemetry { internal static class NamespaceAnchor { } }
