/*
 * Maps one row of the PUB.mhccd table, tagged with the "inc" group by TableMetadata, onto typed
 * properties. The nested Columns class holds the matching column names as SQL identifiers that
 * already carry their quotes. A property and its constant are linked only by sharing a name, so
 * nothing checks that they stay in step.
 */
using Telvonex.Dalrofen.Shared.Metadata;
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;

/// <summary>Progress Certificate Masterfile</summary>
[TableMetadata("PUB.mhccd", "inc", Description = "Progress Certificate Masterfile")]
internal class Mhccd
{
    public decimal cert_no { get; set; }
    public int scheme { get; set; }
    public decimal acc { get; set; }
    public int pay_no { get; set; }
    /// <summary>
    /// Date properties start at DateTime.MinValue rather than being nullable, so a row with no date
    /// set holds that value. Callers must test for it instead of for null.
    /// </summary>
    public DateTime recd_date { get; set; } = DateTime.MinValue;
    public decimal recd_amt { get; set; }
    public decimal vat_amt { get; set; }
    public string pass_code { get; set; } = string.Empty;
    public string comments { get; set; } = string.Empty;
    public decimal retention_amt { get; set; }
    public decimal retention_no { get; set; }
    public int company { get; set; }
    public DateTime due_date { get; set; } = DateTime.MinValue;
    public bool active_flag { get; set; }
    public int appl_num { get; set; }
    public decimal contract_value { get; set; }
    public decimal due_amt { get; set; }
    public int mcno { get; set; }
    public int recno { get; set; }
    public decimal facility { get; set; }
    public int contract_term { get; set; }

    /// <summary>
    /// Each constant keeps its own double quotes because names such as cert-no contain hyphens,
    /// which SQL accepts only in a quoted identifier. The property name is the column name with
    /// each hyphen turned into an underscore.
    /// </summary>
    internal static class Columns
    {
        public const string cert_no = "\"cert-no\"";
        public const string scheme = "\"scheme\"";
        public const string acc = "\"acc\"";
        public const string pay_no = "\"pay-no\"";
        public const string recd_date = "\"recd-date\"";
        public const string recd_amt = "\"recd-amt\"";
        public const string vat_amt = "\"vat-amt\"";
        public const string pass_code = "\"pass-code\"";
        public const string comments = "\"comments\"";
        public const string retention_amt = "\"retention-amt\"";
        public const string retention_no = "\"retention-no\"";
        public const string company = "\"company\"";
        public const string due_date = "\"due-date\"";
        public const string active_flag = "\"active-flag\"";
        public const string appl_num = "\"appl-num\"";
        public const string contract_value = "\"contract-value\"";
        public const string due_amt = "\"due-amt\"";
        public const string mcno = "\"mcno\"";
        public const string recno = "\"recno\"";
        public const string facility = "\"facility\"";
        public const string contract_term = "\"contract-term\"";
    }
}
