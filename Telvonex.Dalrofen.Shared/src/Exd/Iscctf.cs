/*
 * Holds one PUB.iscctf stores creditors batch header, which has a batch number, two decimal
 * totals, a date, a status string, a transaction count, a period and a bank. Columns gives the
 * quoted column names.
 */
using Telvonex.Dalrofen.Shared.Metadata;


namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Stores Creditors Batch Header File
/// </summary>
[TableMetadata("PUB.iscctf", "exd", Description = "Stores Creditors Batch Header File")]
internal class Iscctf
{
    public int batch_no { get; set; }
    /// <summary>
    /// batch_total and comp_total are separate stored values; nothing here compares them or keeps
    /// them equal.
    /// </summary>
    public decimal batch_total { get; set; }
    public decimal comp_total { get; set; }
    public DateTime batch_date { get; set; } = DateTime.MinValue;
    public string batch_status { get; set; } = string.Empty;
    public int no_trans { get; set; }
    public int period { get; set; }
    public int bank { get; set; }

    internal static class Columns
    {
        public const string batch_no = "\"batch-no\"";
        public const string batch_total = "\"batch-total\"";
        public const string comp_total = "\"comp-total\"";
        public const string batch_date = "\"batch-date\"";
        public const string batch_status = "\"batch-status\"";
        public const string no_trans = "\"no-trans\"";
        public const string period = "\"period\"";
        public const string bank = "\"bank\"";
    }
}
