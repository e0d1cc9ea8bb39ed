/*
 * Maps one row of PUB.ctrcom, a company record with contact details, a street address and a postal
 * address, to an object whose string fields default to empty so none is null after construction.
 * Its nested Columns class gives the quoted column name for each property.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.ctrcom", "hrs", Description = "Helpdesk Company Masterfile")]
internal class Ctrcom
{
    public int company_id { get; set; }
    public string Description { get; set; } = string.Empty;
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

    internal static class Columns
    {
        /// <summary>
        /// Quoting keeps mixed-case names such as Description and Addr1 exact, since delimited
        /// identifiers are matched by case; renaming a property should leave its constant at the
        /// real column spelling, not the new property name.
        /// </summary>
        public const string company_id = "\"company-id\"";
        public const string Description = "\"Description\"";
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
