/*
 * Holds one provincial KPA row for a company, with a description, the provincial KPA code and a
 * national KPA code, both codes as strings; Columns holds the quoted column names.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;

using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.idpprovin", "exd", Description = "Provincial KPA")]
internal class Idpprovin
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
    /// Provincial KPA
    /// </summary>
    public string idp_provin { get; set; } = string.Empty;

    /// <summary>
    /// National KPA
    /// </summary>
    public string idp_nat { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string description = "\"description\"";
        public const string idp_provin = "\"idp-provin\"";
        /// <summary>
        /// idp_nat uses the same idp-nat column name as the national KPA row type.
        /// </summary>
        public const string idp_nat = "\"idp-nat\"";
    }
}
