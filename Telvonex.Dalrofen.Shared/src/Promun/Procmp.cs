/*
 * Maps a PUB.procmp row for one company number. It holds a name and abbreviation, three address
 * lines and a postal code, telephone, fax and email, a VAT string, and four VAT-related string
 * fields split by db and crd prefixes. The nested Columns class gives quoted names, with
 * underscores replaced by hyphens.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun
{
    /// <summary>
    /// Promun Company Masterfile. (Muliple Company File)
    /// </summary>
    [TableMetadata("PUB.procmp", "promun", Description = "Promun Company Masterfile. (Muliple Company File)")]
    internal class Procmp
    {
        /// <summary>
        /// The int company also appears in Csrcof, Probcf, Proclf, Procof and Progui in this
        /// namespace.
        /// </summary>
        public int company { get; set; }
        public string addr1 { get; set; } = string.Empty;
        public string addr2 { get; set; } = string.Empty;
        public string addr3 { get; set; } = string.Empty;
        public string pcode { get; set; } = string.Empty;
        public string name { get; set; } = string.Empty;
        public string name_abr { get; set; } = string.Empty;
        public string tel { get; set; } = string.Empty;
        /// <summary>
        /// Upper-case VAT stays "VAT" inside the quotes, so the column name keeps its case.
        /// </summary>
        public string VAT { get; set; } = string.Empty;
        public string fax { get; set; } = string.Empty;
        /// <summary>
        /// All four prov/cred values are strings, not decimals.
        /// </summary>
        public string db_vat_prov { get; set; } = string.Empty;
        public string db_vat_cred { get; set; } = string.Empty;
        public string crd_vat_prov { get; set; } = string.Empty;
        public string crd_vat_cred { get; set; } = string.Empty;
        public string email { get; set; } = string.Empty;

		internal static class Columns
	    {
			public const string company = "\"company\"";
		    public const string addr1 = "\"addr1\"";
		    public const string addr2 = "\"addr2\"";
		    public const string addr3 = "\"addr3\"";
		    public const string pcode = "\"pcode\"";
		    public const string name = "\"name\"";
		    public const string name_abr = "\"name-abr\"";
		    public const string tel = "\"tel\"";
		    public const string VAT = "\"VAT\"";
		    public const string fax = "\"fax\"";
		    public const string db_vat_prov = "\"db-vat-prov\"";
		    public const string db_vat_cred = "\"db-vat-cred\"";
		    public const string crd_vat_prov = "\"crd-vat-prov\"";
		    public const string crd_vat_cred = "\"crd-vat-cred\"";
		    public const string email = "\"email\"";
	    }
	}
}
