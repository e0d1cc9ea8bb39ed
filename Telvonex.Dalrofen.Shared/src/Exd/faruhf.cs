/*
 * Maps a row of PUB.faruhf and lists the quoted column names in Columns. The row records old and
 * new u_life and rem_periods values next to code, period, seq_no, tr_date, link_no and acc_deprec.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;


using System;
using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.faruhf", "exd", Description = "Useful life Adjustment History")]
internal class Faruhf
{
    public int company { get; set; }
    public decimal code { get; set; }
    public int period { get; set; }
    public int seq_no { get; set; }
    public DateTime tr_date { get; set; } = DateTime.MinValue;
    public string descrip { get; set; } = string.Empty;
    /// <summary>
    /// old_u_life and new_u_life are ints and hold whole numbers only. Farsdf.adj_useful_life is a
    /// decimal, so copying between them needs an explicit conversion.
    /// </summary>
    public int old_u_life { get; set; }
    public int new_u_life { get; set; }
    public decimal link_no { get; set; }
    public decimal acc_deprec { get; set; }
    /// <summary>
    /// Old_rem_periods and New_rem_periods start with capitals while most fields here do not, and
    /// the quoted column constants keep that case.
    /// </summary>
    public int Old_rem_periods { get; set; }
    public int New_rem_periods { get; set; }
    public int rem_yr_end { get; set; }
    public int depr_mth { get; set; }

    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string code = "\"code\"";
        public const string period = "\"period\"";
        public const string seq_no = "\"seq-no\"";
        public const string tr_date = "\"tr-date\"";
        public const string descrip = "\"descrip\"";
        public const string old_u_life = "\"old-u-life\"";
        public const string new_u_life = "\"new-u-life\"";
        public const string link_no = "\"link-no\"";
        public const string acc_deprec = "\"acc-deprec\"";
        public const string Old_rem_periods = "\"Old-rem-periods\"";
        public const string New_rem_periods = "\"New-rem-periods\"";
        public const string rem_yr_end = "\"rem-yr-end\"";
        public const string depr_mth = "\"depr-mth\"";
    }
}
