/*
 * Holds one PUB.muntca batch header row. Muntcf has the same fields plus pass_code, so a
 * field-by-field copy between the two leaves pass_code at its empty default on the Muntcf side.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>
///     Attorney Batch Header — internal table.
/// </summary>
[TableMetadata("PUB.muntca", "inc", Description = "Attorney Batch Header")]
internal class Muntca
{
    public int      batch_no      { get; set; }
    public DateTime batch_date    { get; set; } = DateTime.MinValue;
    public decimal  batch_tot     { get; set; }
    public int      acc_pd        { get; set; }
    public string   descrip       { get; set; } = string.Empty;
    public int      batch_type    { get; set; }
    /// <summary>
    /// batch_status is free text rather than an enum, so any status read from the table is kept
    /// exactly as stored.
    /// </summary>
    public string   batch_status  { get; set; } = string.Empty;
    public decimal  comp_tot      { get; set; }
    public int      company       { get; set; }

    internal static class Columns
    {
        /// <summary>
        /// batch_tot is listed before batch_date here, the reverse of the property order, so match
        /// constants to properties by name.
        /// </summary>
        public const string batch_no      = "\"batch-no\"";
        public const string batch_tot     = "\"batch-tot\"";
        public const string batch_date    = "\"batch-date\"";
        public const string acc_pd        = "\"acc-pd\"";
        public const string descrip       = "\"descrip\"";
        public const string batch_type    = "\"batch-type\"";
        public const string batch_status  = "\"batch-status\"";
        public const string comp_tot      = "\"comp-tot\"";
        public const string company       = "\"company\"";
    }
}
