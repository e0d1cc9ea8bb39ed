/*
 * Maps a row of PUB.fartdf to settable properties and keeps the quoted column names in Columns,
 * with one constant per property under the same C# name.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;


using System;
using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.fartdf", "exd", Description = "Toolbox Details. (Toolbox Details File)")]
internal class Fartdf
{
    public decimal code { get; set; }
    public string descrip { get; set; } = string.Empty;
    public int @class { get; set; }
    public int dept { get; set; }
    public string location { get; set; } = string.Empty;
    public string supplier { get; set; } = string.Empty;
    /// <summary>
    /// Dates start at DateTime.MinValue rather than being nullable. An unset acq_date or
    /// eff_datetime therefore reads as that minimum value and cannot be told apart from a stored
    /// value that happens to be the same.
    /// </summary>
    public DateTime acq_date { get; set; } = DateTime.MinValue;
    public decimal orig_cost { get; set; }
    public int qty { get; set; }
    public string order_no { get; set; } = string.Empty;
    public string invoice { get; set; } = string.Empty;
    public string comments { get; set; } = string.Empty;
    public string bar_code { get; set; } = string.Empty;
    public int line_no { get; set; }
    public int company { get; set; }
    public string type { get; set; } = string.Empty;
    public DateTime eff_datetime { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Column names are quoted so that their hyphens, as in "acq-date" and "bar-code", are valid
    /// inside an identifier.
    /// </summary>
    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string descrip = "\"descrip\"";
        public const string @class = "\"class\"";
        public const string dept = "\"dept\"";
        public const string location = "\"location\"";
        public const string supplier = "\"supplier\"";
        public const string acq_date = "\"acq-date\"";
        public const string orig_cost = "\"orig-cost\"";
        public const string qty = "\"qty\"";
        public const string order_no = "\"order-no\"";
        public const string invoice = "\"invoice\"";
        public const string comments = "\"comments\"";
        public const string bar_code = "\"bar-code\"";
        public const string line_no = "\"line-no\"";
        public const string company = "\"company\"";
        public const string type = "\"type\"";
        public const string eff_datetime = "\"eff-datetime\"";
    }
}
