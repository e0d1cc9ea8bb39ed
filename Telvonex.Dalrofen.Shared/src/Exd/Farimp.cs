/*
 * Holds one row of the PUB.farimp table as plain settable properties. The nested Columns class
 * gives each property's column name in double quotes, so query text can refer to the hyphenated
 * database names.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.farimp", "exd", Description = "Impairment Hstory f")]
internal class Farimp
{
    public int company { get; set; }
    public decimal code { get; set; }
    public DateTime tr_date { get; set; }
    public string descrip { get; set; } = string.Empty;
    /// <summary>
    /// The @ prefix lets the C# keyword ref serve as a property name; the column itself is plain
    /// ref.
    /// </summary>
    public string @ref { get; set; } = string.Empty;
    public int period { get; set; }
    public int seq_no { get; set; }
    public decimal amt { get; set; }
    public decimal acct_no { get; set; }
    public decimal link_no { get; set; }
    public bool reversal { get; set; }

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string code = "\"code\"";
        public const string period = "\"period\"";
        public const string seq_no = "\"seq-no\"";
        public const string tr_date = "\"tr-date\"";
        public const string descrip = "\"descrip\"";
        public const string @ref = "\"ref\"";
        public const string amt = "\"amt\"";
        public const string acct_no = "\"acct-no\"";
        public const string link_no = "\"link-no\"";
        public const string reversal = "\"reversal\"";
    }
}
