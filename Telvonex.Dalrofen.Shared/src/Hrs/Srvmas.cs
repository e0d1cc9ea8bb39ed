/*
 * Models the PUB.srvmas table with two string columns, service_code and description. Srvdtl has a
 * service_code column with the same name and string type.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs
{
    [TableMetadata("PUB.srvmas", "hrs",
     Description = "Service Masertfile. (Contains Service description)")]
    internal class Srvmas
    {
        internal static class Columns
        {
            public const string description = "\"description\"";
            public const string service_code = "\"service-code\"";
        }
        public string description { get; set; } = string.Empty;
        public string service_code { get; set; } = string.Empty;
    }
}
