/*
 * Maps a row of PUB.fartfr and keeps the quoted column names in Columns. The row pairs old and new
 * values for dept, Resp_name and location, and holds old values beside current ones for class and
 * type, next to code, orig_cost and acc_deprec.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;


using System;
using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.fartfr", "exd", Description = "Tranfers")]
internal class Fartfr
{
    public decimal code { get; set; }
    /// <summary>
    /// class and old_class are both ints, while type and old_type are strings. Each old_ field here
    /// sits beside a single current field with no New_ counterpart, unlike dept, Resp_name and
    /// location.
    /// </summary>
    public int @class { get; set; }
    public decimal orig_cost { get; set; }
    public decimal acc_deprec { get; set; }
    public int period { get; set; }
    public string type { get; set; } = string.Empty;
    public string old_type { get; set; } = string.Empty;
    public int old_class { get; set; }
    public DateTime tr_date { get; set; } = DateTime.MinValue;
    public int company { get; set; }
    public string pass_code { get; set; } = string.Empty;
    /// <summary>
    /// Casing differs from field to field, as in Old_dept, New_dept and old_Resp_name. That casing
    /// is copied as it stands into the quoted column names, which must keep it.
    /// </summary>
    public int Old_dept { get; set; }
    public int New_dept { get; set; }
    public string old_Resp_name { get; set; } = string.Empty;
    public string New_Resp_name { get; set; } = string.Empty;
    public string Old_location { get; set; } = string.Empty;
    public string New_location { get; set; } = string.Empty;
    public int seq_no { get; set; }

    internal static class Columns
    {
        public const string code = "\"code\"";
        public const string @class = "\"class\"";
        public const string orig_cost = "\"orig-cost\"";
        public const string acc_deprec = "\"acc-deprec\"";
        public const string type = "\"type\"";
        public const string period = "\"period\"";
        public const string old_class = "\"old-class\"";
        public const string old_type = "\"old-type\"";
        public const string tr_date = "\"tr-date\"";
        public const string company = "\"company\"";
        public const string pass_code = "\"pass-code\"";
        public const string old_Resp_name = "\"old-Resp-name\"";
        public const string New_Resp_name = "\"New-Resp-name\"";
        public const string Old_location = "\"Old-location\"";
        public const string New_location = "\"New-location\"";
        public const string Old_dept = "\"Old-dept\"";
        public const string New_dept = "\"New-dept\"";
        public const string seq_no = "\"seq-no\"";
    }
}
