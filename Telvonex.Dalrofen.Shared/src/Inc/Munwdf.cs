/*
 * Holds one row of the PUB.munwdf table. The string properties default to string.Empty and
 * fa_vc_code defaults to 0. Columns maps each property to its quoted, hyphenated column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
/// Ward file
/// </summary>
[TableMetadata("PUB.munwdf", "inc", Description = @"Ward file")]
internal class Munwdf
{

    public string ward { get; set; } = string.Empty;

    public string descr { get; set; } = string.Empty;

    public string desc_afr { get; set; } = string.Empty;

    /// <summary>
    /// region_guid is held as a string, not a Guid, so no format check happens when it is set.
    /// </summary>
    public string region_guid { get; set; } = string.Empty;

    public string region_id { get; set; } = string.Empty;

    public int fa_vc_code { get; set; } = 0;

    internal static class Columns
    {
        public const string ward = "\"ward\"";

        public const string descr = "\"descr\"";

        public const string desc_afr = "\"desc-afr\"";

        public const string region_guid = "\"region-guid\"";

        public const string region_id = "\"region-id\"";

        public const string fa_vc_code = "\"fa-vc-code\"";
    }
}
