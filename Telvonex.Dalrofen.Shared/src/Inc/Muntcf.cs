/*
 * Holds one PUB.muntcf batch header row, with Columns naming each quoted database column. Its
 * fields match Muntca's one for one, with pass_code added.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
///     Debtors Batch Header File — internal table.
/// </summary>
[TableMetadata("PUB.muntcf", "inc", Description = "Debtors Batch Header File. (Consumers - Batch Header File)")]
internal class Muntcf
{
    public int      batch_no      { get; set; }
    /// <summary>
    /// batch_date starts at DateTime.MinValue, so a header built in code but never dated still
    /// carries a non-null date.
    /// </summary>
    public DateTime batch_date    { get; set; } = DateTime.MinValue;
    public decimal  batch_tot     { get; set; }
    public int      acc_pd        { get; set; }
    public string   descrip       { get; set; } = string.Empty;
    public int      batch_type    { get; set; }
    public string   batch_status  { get; set; } = string.Empty;
    public decimal  comp_tot      { get; set; }
    public int      company       { get; set; }
    /// <summary>
    /// pass_code is the only field Muntca lacks; it defaults to string.Empty, so code shared with
    /// Muntca must set or ignore it explicitly.
    /// </summary>
    public string   pass_code     { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string batch_no      = "\"batch-no\"";
        public const string batch_tot     = "\"batch-tot\"";
        public const string batch_date    = "\"batch-date\"";
        public const string acc_pd        = "\"acc-pd\"";
        public const string descrip       = "\"descrip\"";
        public const string batch_type    = "\"batch-type\"";
        public const string batch_status  = "\"batch-status\"";
        public const string comp_tot      = "\"comp-tot\"";
        public const string company       = "\"company\"";
        public const string pass_code     = "\"pass-code\"";
    }
}
