/*
 * Holds one row of the PUB.mhdcf table as plain properties, with the nested Columns class giving
 * the quoted SQL column name for each property.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>Loan Batch Line. (Data Capture File)</summary>
[TableMetadata("PUB.mhdcf", "inc", Description = "Loan Batch Line. (Data Capture File)")]
internal class Mhdcf
{
    public int batch_no { get; set; }
    public int seq { get; set; }
    public decimal acc { get; set; }
    public DateTime tr_date { get; set; } = DateTime.MinValue;
    public string @ref { get; set; } = string.Empty;
    public decimal amt { get; set; }
    public string gl_acc { get; set; } = string.Empty;
    public int scheme { get; set; }
    public int pay_no { get; set; }
    public int company { get; set; }
    /// <summary>
    /// String properties default to string.Empty, so a newly built row has no null text even in
    /// fields that are never set.
    /// </summary>
    public string rec_status { get; set; } = string.Empty;
    public int dt { get; set; }
    public string tran_desc { get; set; } = string.Empty;
    public string region { get; set; } = string.Empty;
    public string nproject { get; set; } = string.Empty;
    public string ncosting { get; set; } = string.Empty;
    public string fund { get; set; } = string.Empty;

    /// <summary>
    /// Each constant is a quoted identifier, which hyphenated names like "batch-no" need, so it can
    /// go straight into SQL text.
    /// </summary>
    internal static class Columns
    {
        public const string batch_no = "\"batch-no\"";
        public const string seq = "\"seq\"";
        public const string acc = "\"acc\"";
        public const string tr_date = "\"tr-date\"";
        public const string @ref = "\"ref\"";
        public const string amt = "\"amt\"";
        public const string gl_acc = "\"gl-acc\"";
        public const string scheme = "\"scheme\"";
        public const string pay_no = "\"pay-no\"";
        public const string company = "\"company\"";
        public const string rec_status = "\"rec-status\"";
        public const string dt = "\"dt\"";
        public const string tran_desc = "\"tran-desc\"";
        public const string region = "\"region\"";
        public const string nproject = "\"nproject\"";
        public const string ncosting = "\"ncosting\"";
        public const string fund = "\"fund\"";
    }
}
