/*
 * Maps a row of PUB.muncut onto a class. Several of its columns share names and types with Muncmf:
 * acc, cons_code, suburb, st_name, st_no, route and company. bmf_type is stored as
 * semicolon-separated text, with a list of ints parsed from it on each read. Columns gives each
 * column its quoted, hyphenated name.
 */
using Telvonex.Dalrofen.Shared.Metadata;

namespace Telvonex.Dalrofen.Shared.Entities.Inc;
[TableMetadata("PUB.muncut", "inc", Description = "Debtors Cut-off file. (Cutoff and Attorney Handoever)")]
internal class Muncut
{
    public string cutatt { get; set; } = string.Empty;
    /// <summary>
    /// acc is a decimal, matching Muncmf.acc and Muncmfaud.acc.
    /// </summary>
    public decimal acc { get; set; }
    public int cons_code { get; set; }
    public int suburb { get; set; }
    public string st_name { get; set; } = string.Empty;
    public string st_no { get; set; } = string.Empty;
    public decimal amount { get; set; }
    public int route { get; set; }
    /// <summary>
    /// slip_date starts at DateTime.MinValue, the same as default(DateTime).
    /// </summary>
    public DateTime slip_date { get; set; } = DateTime.MinValue;
    public int company { get; set; }
    public string bmf_type { get; set; } = string.Empty;
    /// <summary>
    /// Parsing follows the Muncmf int lists: empty parts are dropped, while "?", blank and
    /// unparsable parts become 0. int.TryParse uses the current culture and NumberStyles.Integer,
    /// so "3;?;1,000" gives [3, 0, 0]. Changes to the returned list do not affect bmf_type.
    /// </summary>
    public List<int> bmf_typeValues => string.IsNullOrEmpty(bmf_type) ? [] : bmf_type.Split(';', StringSplitOptions.RemoveEmptyEntries)
                                                .Select(s => string.IsNullOrWhiteSpace(s) || s == "?" ? 0 : int.TryParse(s, out var result) ? result : 0)
                                                .ToList();
    public string ew { get; set; } = string.Empty;
    public string cut_status { get; set; } = string.Empty;

    internal static class Columns
    {
        public const string cutatt = "\"cutatt\"";
        public const string acc = "\"acc\"";
        public const string cons_code = "\"cons-code\"";
        public const string suburb = "\"suburb\"";
        public const string st_name = "\"st-name\"";
        public const string st_no = "\"st-no\"";
        public const string amount = "\"amount\"";
        public const string route = "\"route\"";
        public const string slip_date = "\"slip-date\"";
        public const string company = "\"company\"";
        public const string bmf_type = "\"bmf-type\"";
        public const string ew = "\"ew\"";
        public const string cut_status = "\"cut-status\"";
    }
}
