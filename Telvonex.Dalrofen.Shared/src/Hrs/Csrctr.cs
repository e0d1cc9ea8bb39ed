/*
 * Maps PUB.csrctr rows keyed by contract number. Each holds a name, email, cell and fax, plus two
 * integers, companyid and company.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Hrs;

[TableMetadata("PUB.csrctr", "hrs", Description = "Correspondence Control File")]
internal class Csrctr
{
    public int contract_no { get; set; }
    public string name { get; set; } = string.Empty;
    /// <summary>
    /// companyid and company are distinct columns. companyid is all lower case, unlike Csrcom's
    /// com_companyID, so its quoted name matches only in lower case.
    /// </summary>
    public int companyid { get; set; }
    public string email { get; set; } = string.Empty;
    public string cell { get; set; } = string.Empty;
    public int company { get; set; }
    public string fax { get; set; } = string.Empty;

    internal static class Columns
    {
        // Primary Keys
        public const string contract_no = "\"contract-no\"";
        // Non-Primary Key Columns
        public const string name = "\"name\"";
        public const string companyid = "\"companyid\"";
        public const string email = "\"email\"";
        public const string company = "\"company\"";
        public const string cell = "\"cell\"";
        public const string fax = "\"fax\"";
    }
}
