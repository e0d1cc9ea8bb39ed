/*
 * Maps a row of PUB.fartmf to settable properties and lists the quoted column names in Columns.
 * Unlike its siblings, the table attribute carries no Description. Each property shares its C#
 * name with one constant; hyphens in the column names become underscores, and @class stands for
 * the column "class". Strings start as string.Empty and DateTime fields start as
 * DateTime.MinValue, so a fresh instance holds no nulls.
 */
namespace Telvonex.Dalrofen.Shared.Entities.Exd;


using System;
using Telvonex.Dalrofen.Shared.Metadata;

[TableMetadata("PUB.fartmf", "exd")]
internal class Fartmf
{
    public string order_no { get; set; } = string.Empty;
    public string invoice { get; set; } = string.Empty;
    public decimal code { get; set; }
    public string descrip { get; set; } = string.Empty;
    public string supplier { get; set; } = string.Empty;
    public DateTime acq_date { get; set; } = DateTime.MinValue;
    public decimal orig_cost { get; set; }
    public int qty { get; set; }
    public int company { get; set; }
    public int line_no { get; set; }
    public string type { get; set; } = string.Empty;
    /// <summary>
    /// acc is a decimal while gl_acc is a string, so the two are not interchangeable despite their
    /// similar names.
    /// </summary>
    public decimal acc { get; set; }
    public string gl_acc { get; set; } = string.Empty;
    public int @class { get; set; }
    public int dept { get; set; }
    public string location { get; set; } = string.Empty;
    /// <summary>
    /// src and source are separate properties with separate columns, "src" and "source". Filling
    /// one leaves the other at string.Empty.
    /// </summary>
    public string src { get; set; } = string.Empty;
    public decimal bk_deprec_pc { get; set; }
    public string bk_deprec_tp { get; set; } = string.Empty;
    public string comments { get; set; } = string.Empty;
    public string asset_flag { get; set; } = string.Empty;
    public int orig_line { get; set; }
    public int rem_periods { get; set; }
    public string tran_type { get; set; } = string.Empty;
    /// <summary>
    /// link_no is a decimal here, as it is in Faruhf and Farwhf.
    /// </summary>
    public decimal link_no { get; set; }
    /// <summary>
    /// Four dates sit side by side: acq_date, eff_date, eff_datetime and bal_year. bal_year is a
    /// full DateTime rather than an int year, and like the others it defaults to DateTime.MinValue.
    /// </summary>
    public DateTime eff_date { get; set; } = DateTime.MinValue;
    public decimal acc_depr { get; set; }
    public decimal cur_depr { get; set; }
    public string measure_id { get; set; } = string.Empty;
    public int period { get; set; }
    public DateTime eff_datetime { get; set; } = DateTime.MinValue;
    public DateTime bal_year { get; set; } = DateTime.MinValue;
    public string source { get; set; } = string.Empty;
    public int batch_no { get; set; }

    /// <summary>
    /// The constants follow a different order from the properties, so pair them by name, not by
    /// position.
    /// </summary>
    internal static class Columns
    {
        public const string order_no = "\"order-no\"";
        public const string invoice = "\"invoice\"";
        public const string code = "\"code\"";
        public const string orig_cost = "\"orig-cost\"";
        public const string descrip = "\"descrip\"";
        public const string supplier = "\"supplier\"";
        public const string acq_date = "\"acq-date\"";
        public const string qty = "\"qty\"";
        public const string company = "\"company\"";
        public const string line_no = "\"line-no\"";
        public const string type = "\"type\"";
        public const string acc = "\"acc\"";
        public const string gl_acc = "\"gl-acc\"";
        public const string @class = "\"class\"";
        public const string dept = "\"dept\"";
        public const string location = "\"location\"";
        public const string src = "\"src\"";
        public const string bk_deprec_pc = "\"bk-deprec-pc\"";
        public const string bk_deprec_tp = "\"bk-deprec-tp\"";
        public const string comments = "\"comments\"";
        public const string asset_flag = "\"asset-flag\"";
        public const string orig_line = "\"orig-line\"";
        public const string rem_periods = "\"rem-periods\"";
        public const string tran_type = "\"tran-type\"";
        public const string link_no = "\"link-no\"";
        public const string eff_date = "\"eff-date\"";
        public const string acc_depr = "\"acc-depr\"";
        public const string cur_depr = "\"cur-depr\"";
        public const string measure_id = "\"measure-id\"";
        public const string period = "\"period\"";
        public const string eff_datetime = "\"eff-datetime\"";
        public const string bal_year = "\"bal-year\"";
        public const string source = "\"source\"";
        public const string batch_no = "\"batch-no\"";
    }
}
