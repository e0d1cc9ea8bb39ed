/*
 * Maps a row of PUB.fartrans to six properties and lists their quoted column names in Columns. The
 * properties pair a decimal code with location, dept, disp_reason, a bool Mark_for_disposal and
 * Grad_nr.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;


using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.fartrans", "exd", Description = "Code. Dec 0. ValExp code 0")]
internal class Fartrans
{
    public decimal code { get; set; }
    public string location { get; set; } = string.Empty;
    public int dept { get; set; }
    public string disp_reason { get; set; } = string.Empty;
    public bool Mark_for_disposal { get; set; }
    public string Grad_nr { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string location = "\"location\"";
        public const string dept = "\"dept\"";
        public const string disp_reason = "\"disp-reason\"";
        /// <summary>
        /// The bool maps to the column "Mark-for-disposal", and the quoted constant keeps its
        /// capital letters.
        /// </summary>
        public const string Mark_for_disposal = "\"Mark-for-disposal\"";
        public const string Grad_nr = "\"Grad-nr\"";
    }
}
