/*
 * Holds one company row of PUB.comcom with contact details, a street address in Addr1 to Addr3 and
 * pcode, and a postal address in post_addr to post_addr3 and post_pcode. company_id and company
 * are both ints, and the class keeps them as separate columns without relating them.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.comcom", "hrs", Description = "comcom. (Complainants Company file)")]
internal class Comcom
{
    public int company_id { get; set; }
    public string description { get; set; } = string.Empty;
    /// <summary>
    /// Telephone, Fax and Addr1 to Addr3 keep their capitals in both the property and the quoted
    /// column name, and quoting keeps that case in SQL text.
    /// </summary>
    public string Telephone { get; set; } = string.Empty;
    public string Fax { get; set; } = string.Empty;
    public string Addr1 { get; set; } = string.Empty;
    public string Addr2 { get; set; } = string.Empty;
    public string Addr3 { get; set; } = string.Empty;
    public string pcode { get; set; } = string.Empty;
    public string email { get; set; } = string.Empty;
    public int company { get; set; }
    public string post_addr { get; set; } = string.Empty;
    public string post_addr2 { get; set; } = string.Empty;
    public string post_addr3 { get; set; } = string.Empty;
    public string post_pcode { get; set; } = string.Empty;

    /// <summary>
    /// Each constant names its property's column with hyphens in place of underscores; for example,
    /// post_addr2 maps to the quoted "post-addr2".
    /// </summary>
    internal static class Columns
    {
        public const string company_id = "\"company-id\"";
        public const string description = "\"description\"";
        public const string Telephone = "\"Telephone\"";
        public const string Fax = "\"Fax\"";
        public const string Addr1 = "\"Addr1\"";
        public const string Addr2 = "\"Addr2\"";
        public const string Addr3 = "\"Addr3\"";
        public const string pcode = "\"pcode\"";
        public const string email = "\"email\"";
        public const string company = "\"company\"";
        public const string post_addr = "\"post-addr\"";
        public const string post_addr2 = "\"post-addr2\"";
        public const string post_addr3 = "\"post-addr3\"";
        public const string post_pcode = "\"post-pcode\"";
    }
}
