/*
 * Holds one national KPA row for a company, with its description and the KPA code as a string;
 * Columns holds the quoted column names.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.idpnat", "exd", Description = "National KPA")]
internal class Idpnat
{
    /// <summary>
    /// Cost Centre Company
    /// </summary>
    public int company { get; set; }

    /// <summary>
    /// Description
    /// </summary>
    public string description { get; set; } = string.Empty;

    /// <summary>
    /// National KPA
    /// </summary>
    public string idp_nat { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string description = "\"description\"";
        /// <summary>
        /// This is the only column whose name changes form, since idp_nat becomes idp-nat.
        /// </summary>
        public const string idp_nat = "\"idp-nat\"";
    }
}
