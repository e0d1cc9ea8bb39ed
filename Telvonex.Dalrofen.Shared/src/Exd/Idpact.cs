/*
 * Holds one row of the IDP activity table as plain settable properties, with the matching column
 * names kept in the nested Columns class.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.idpact", "exd", Description = "IDP Activity File")]
internal class Idpact
{
    /// <summary>
    /// Cost Centre Company
    /// </summary>
    public int company { get; set; }

    /// <summary>
    /// Activity Number
    /// </summary>
    public int idp_activity { get; set; }

    /// <summary>
    /// Description
    /// </summary>
    public string description { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string company = "\"company\"";
        /// <summary>
        /// The underscore in the property name becomes a hyphen here, and the double quotes are
        /// part of the constant.
        /// </summary>
        public const string idp_activity = "\"idp-activity\"";
        public const string description = "\"description\"";
    }
}
