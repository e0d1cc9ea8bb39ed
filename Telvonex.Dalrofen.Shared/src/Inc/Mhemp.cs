/*
 * Carries one row of the PUB.mhemp table as eight properties, one int and seven strings that start
 * empty, plus a Columns class with the matching quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>Employer Masterfile</summary>
[TableMetadata("PUB.mhemp", "inc", Description = "Employer Masterfile")]
internal class Mhemp
{
    public int emp_code { get; set; }
    public string name { get; set; } = string.Empty;
    public string addr1 { get; set; } = string.Empty;
    public string addr2 { get; set; } = string.Empty;
    public string addr3 { get; set; } = string.Empty;
    public string pcode { get; set; } = string.Empty;
    public string ph_tel { get; set; } = string.Empty;
    public string ph_fax { get; set; } = string.Empty;

    /// <summary>
    /// Names such as ph-tel contain hyphens, so each constant keeps its double quotes for use as an
    /// SQL identifier.
    /// </summary>
    internal static class Columns
    {
        public const string emp_code = "\"emp-code\"";
        public const string name = "\"name\"";
        public const string addr1 = "\"addr1\"";
        public const string addr2 = "\"addr2\"";
        public const string addr3 = "\"addr3\"";
        public const string pcode = "\"pcode\"";
        public const string ph_tel = "\"ph-tel\"";
        public const string ph_fax = "\"ph-fax\"";
    }
}
