/*
 * Maps one row of PUB.sdk_configs, a key with a text value, a type label, a module name and a
 * modified date. Columns holds the quoted SQL column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.sdk_configs", "promun", Description = "Business Logic, Feature Flags and Configurations for SDK integration")]
internal class SdkConfigs
{
    public string config_key { get; set; } = string.Empty; // varchar(100)
    /// <summary>
    /// The value is always text here, so a caller that wants another type must parse it itself.
    /// </summary>
    public string config_value { get; set; } = string.Empty; // varchar(256)
    public string config_type { get; set; } = string.Empty; // varchar(50)
    public string module_name { get; set; } = string.Empty; // varchar(50)
    /// <summary>
    /// DateTime.MinValue until set.
    /// </summary>
    public DateTime modified_date { get; set; } = DateTime.MinValue; // date

    internal static class Columns
    {
        public const string config_key = "\"config_key\"";
        public const string config_value = "\"config_value\"";
        public const string config_type = "\"config_type\"";
        public const string module_name = "\"module_name\"";
        public const string modified_date = "\"modified_date\"";
    }
}
