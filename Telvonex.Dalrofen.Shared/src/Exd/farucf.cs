/*
 * Maps a row of PUB.farucf and lists the quoted column names in Columns. The row pairs old and new
 * class and cat values with tr_date, eff_date, period, seq_no, code and new_days.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;


using System;
using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.farucf", "exd", Description = "Farucf. (useful life changes)")]
internal class Farucf
{
    public DateTime tr_date { get; set; } = DateTime.MinValue;
    public int seq_no { get; set; }
    public int period { get; set; }
    /// <summary>
    /// The properties are declared in the order old_cat, old_class, new_class, new_cat. Pair each
    /// old value with its new one by name, not by position.
    /// </summary>
    public int old_cat { get; set; }
    public int old_class { get; set; }
    public int new_class { get; set; }
    public int new_cat { get; set; }
    public DateTime eff_date { get; set; } = DateTime.MinValue;
    public decimal code { get; set; }
    public int new_days { get; set; }

    internal static class Columns
    {
        public const string tr_date = "\"tr-date\"";
        public const string seq_no = "\"seq-no\"";
        public const string period = "\"period\"";
        public const string old_cat = "\"old-cat\"";
        public const string old_class = "\"old-class\"";
        public const string new_class = "\"new-class\"";
        public const string new_cat = "\"new-cat\"";
        public const string eff_date = "\"eff-date\"";
        public const string code = "\"code\"";
        public const string new_days = "\"new-days\"";
    }
}
