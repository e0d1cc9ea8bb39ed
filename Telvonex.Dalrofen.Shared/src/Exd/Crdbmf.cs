/*
 * Maps a row of PUB.crdbmf: an int bank_code, a description, a decimal gl_acc and two int numbers,
 * acb_no and last_chq_no. A Columns class gives each property its quoted, hyphenated column name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

[TableMetadata("PUB.crdbmf", "exd", Description = "Creditors Branch File. (Creditors Bank Master File)")]
internal class Crdbmf
{
    public int bank_code { get; set; }

    public string descr { get; set; } = string.Empty;

    public decimal gl_acc { get; set; }

    public int acb_no { get; set; }

    public int last_chq_no { get; set; }

    #region Column name constants
    internal static class Columns
    {
        public const string bank_code = "\"bank-code\"";
        public const string descr = "\"descr\"";
        public const string gl_acc = "\"gl-acc\"";
        public const string acb_no = "\"acb-no\"";
        public const string last_chq_no = "\"last-chq-no\"";
    }
    #endregion
}
