/*
 * Maps a row of PUB.crdbrf: an int br_code, a company name and address block, an int no_banks and
 * three decimal ledger account values. The nested Columns class supplies the quoted, hyphenated
 * column name for each property.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.crdbrf", "exd", Description = "Creditors Bank File. (Creditors Branch File)")]
internal class Crdbrf
{
    public int br_code { get; set; }

    public string co_name { get; set; } = string.Empty;

    public string addr1 { get; set; } = string.Empty;

    public string addr2 { get; set; } = string.Empty;

    public string addr3 { get; set; } = string.Empty;

    public string postcode { get; set; } = string.Empty;

    public int no_banks { get; set; }

    /// <summary>
    /// ctr_gl_acc, disc_gl_acc and lost_exp_acc are decimals, like gl_acc in Crdbmf, whereas
    /// Crdgacf and Crdgltr hold their ledger accounts as strings.
    /// </summary>
    public decimal ctr_gl_acc { get; set; }

    public decimal disc_gl_acc { get; set; }

    public decimal lost_exp_acc { get; set; }

    #region Column name constants
    internal static class Columns
    {
        public const string br_code = "\"br-code\"";
        public const string co_name = "\"co-name\"";
        public const string addr1 = "\"addr1\"";
        public const string addr2 = "\"addr2\"";
        public const string addr3 = "\"addr3\"";
        public const string postcode = "\"postcode\"";
        public const string no_banks = "\"no-banks\"";
        public const string ctr_gl_acc = "\"ctr-gl-acc\"";
        public const string disc_gl_acc = "\"disc-gl-acc\"";
        public const string lost_exp_acc = "\"lost-exp-acc\"";
    }
    #endregion
}
