/*
 * Maps one row of the PUB.spool table, a queued report. The row holds a sequence number, pass
 * code, creation date and time, a status, the program to run with its parameters, a title, and PDF
 * settings. Columns gives the quoted SQL column names, so hyphenated names such as rep-date work
 * in queries.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Promun;

[TableMetadata("PUB.spool", "promun", Description = "Spool Table")]
internal class Spool
{
    public int seq { get; set; }               /*  Unique spool sequence number  */
    public string pass_code { get; set; } = string.Empty;    /*  User Pass Code  */
    public DateTime rep_date { get; set; } = DateTime.MinValue;       /*  Report create date  */
    /// <summary>
    /// The time is an integer, while rep_date is a DateTime. Code that orders reports needs both.
    /// </summary>
    public int rep_time { get; set; }          /*  Report time  */
    public string rep_status { get; set; } = string.Empty;  /*  Report status  */
    public string rep_prog { get; set; } = string.Empty;    /*  Program to run  */
    public string rep_param { get; set; } = string.Empty;   /*  Program params  */
    public string rep_title { get; set; } = string.Empty;   /*  Report title  */
    /// <summary>
    /// pdf_orient, pdf_width and pdf_font are held as text, so this class never checks their
    /// values.
    /// </summary>
    public string pdf_orient { get; set; } = string.Empty;  /*  Pdf orientation  */
    /// <summary>
    /// Marks whether to create a PDF, as the existing note says. The pdf fields around it are plain
    /// strings either way.
    /// </summary>
    public bool pdf_create { get; set; }       /*  Create a pdf  */
    public string pdf_width { get; set; } = string.Empty;   /*  Pdf row width  */
    public string pdf_font { get; set; } = string.Empty;    /*  Pdf font name  */


    internal static class Columns
    {
        public const string seq = "\"seq\"";
        public const string pass_code = "\"pass-code\"";
        public const string rep_date = "\"rep-date\"";
        public const string rep_time = "\"rep-time\"";
        public const string rep_status = "\"rep-status\"";
        public const string rep_prog = "\"rep-prog\"";
        public const string rep_param = "\"rep-param\"";
        public const string rep_title = "\"rep-title\"";
        public const string pdf_orient = "\"pdf-orient\"";
        public const string pdf_create = "\"pdf-create\"";
        public const string pdf_width = "\"pdf-width\"";
        public const string pdf_font = "\"pdf-font\"";
    }
}
