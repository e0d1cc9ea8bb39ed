/*
 * Maps a row of PUB.farwhf to settable properties and keeps the quoted column names in Columns.
 * Each row holds one decimal amt alongside its code, dates, account and allocation fields. Each
 * property matches one constant by C# name, with underscores standing for the hyphens in the
 * column names.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;


using System;
using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.farwhf", "exd", Description = "WIP History")]
internal class Farwhf
{
    public int company { get; set; }
    public decimal code { get; set; }
    public DateTime tr_date { get; set; } = DateTime.MinValue;
    public string descrip { get; set; } = string.Empty;
    public string @ref { get; set; } = string.Empty;
    public decimal amt { get; set; }
    /// <summary>
    /// acct_no and link_no are decimals, while the allocation fields from function down to gl_alloc
    /// are all strings.
    /// </summary>
    public decimal acct_no { get; set; }
    public decimal link_no { get; set; }
    /// <summary>
    /// tr_date and eff_datetime both default to DateTime.MinValue, so an instance whose dates were
    /// never set holds that value in both.
    /// </summary>
    public DateTime eff_datetime { get; set; } = DateTime.MinValue;
    public string function { get; set; } = string.Empty;
    public string fund { get; set; } = string.Empty;
    public string nfunction { get; set; } = string.Empty;
    public string nitem { get; set; } = string.Empty;
    public string nproject { get; set; } = string.Empty;
    public string region { get; set; } = string.Empty;
    public string ncosting { get; set; } = string.Empty;
    public string gl_alloc { get; set; } = string.Empty;
    public int period { get; set; }
    public int seq_no { get; set; }
    public int batch_no { get; set; }
    public string source { get; set; } = string.Empty;
    public int activity { get; set; }
    public string capt_code { get; set; } = string.Empty;

    /// <summary>
    /// The constants list period and seq_no before tr_date, an order unlike that of the properties,
    /// so match them by name.
    /// </summary>
    internal static class Columns
    {
        public const string company = "\"company\"";
        public const string code = "\"code\"";
        public const string period = "\"period\"";
        public const string seq_no = "\"seq-no\"";
        public const string tr_date = "\"tr-date\"";
        public const string descrip = "\"descrip\"";
        public const string @ref = "\"ref\"";
        public const string amt = "\"amt\"";
        public const string acct_no = "\"acct-no\"";
        public const string link_no = "\"link-no\"";
        public const string eff_datetime = "\"eff-datetime\"";
        public const string function = "\"function\"";
        public const string fund = "\"fund\"";
        public const string nfunction = "\"nfunction\"";
        public const string nitem = "\"nitem\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
        public const string gl_alloc = "\"gl-alloc\"";
        public const string source = "\"source\"";
        public const string batch_no = "\"batch-no\"";
        public const string activity = "\"activity\"";
        public const string capt_code = "\"capt-code\"";
    }
}
