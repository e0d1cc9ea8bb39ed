/*
 * Maps one row of PUB.farhist as a single wide record. Integer codes such as class, dept, fund,
 * cat and sub_cat sit beside text fields ending in _descrip, along with many decimal amounts, four
 * DateTime values and a block of old_ fields. Every member is a plain auto-property with a
 * default, so a new instance holds zeros, empty strings and DateTime.MinValue. Columns mirrors
 * every property with one quoted constant of the same name, in the same order.
 */
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// History of Master Changes
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.farhist", "exd", Description = @"History of Master Changes")]
internal class Farhist
{
    public int company { get; set; }

    public decimal code { get; set; }

    public string descrip { get; set; } = string.Empty;

    public int @class { get; set; }

    public int dept { get; set; }

    public string location { get; set; } = string.Empty;

    /// <summary>
    /// acq_date, disp_date, bal_year and depr_start_date all default to DateTime.MinValue, so each
    /// can be compared with that value to see whether it was ever set.
    /// </summary>
    public DateTime acq_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// orig_cost, prior_cost, current_cost, repl_cost, cur_orig_cost, finalised_cost and
    /// wip_cur_cost are independent decimals. Nothing in this class derives one from another, so
    /// each keeps only what was assigned to it.
    /// </summary>
    public decimal orig_cost { get; set; }

    public decimal prior_cost { get; set; }

    public decimal current_cost { get; set; }

    public decimal repl_cost { get; set; }

    public int qty { get; set; }

    public string src { get; set; } = string.Empty;

    public DateTime disp_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// amt_realised is spelled with an s here, while Fardcf uses amt_realized with a z. Each
    /// constant follows its own table, "amt-realised" here.
    /// </summary>
    public decimal amt_realised { get; set; }

    public string disp_reason { get; set; } = string.Empty;

    public string asset_flag { get; set; } = string.Empty;

    public decimal acc_deprec { get; set; }

    public decimal cur_deprec { get; set; }

    public string bk_deprec_tp { get; set; } = string.Empty;

    public string type { get; set; } = string.Empty;

    public string bar_code { get; set; } = string.Empty;

    public decimal residual_val { get; set; }

    public int rem_periods { get; set; }

    public decimal acc_reval { get; set; }

    public decimal acc_impair { get; set; }

    public decimal cur_reval { get; set; }

    public decimal cur_impair { get; set; }

    public int fund { get; set; }

    public string gis_id { get; set; } = string.Empty;

    public int useful_life { get; set; }

    public int period { get; set; }

    /// <summary>
    /// Grad_nr, Cur_fv_adj and Acc_fv_adj begin with capitals, and their constants keep that case
    /// ("Grad-nr", "Cur-fv-adj", "Acc-fv-adj"), which quoted identifiers match exactly.
    /// </summary>
    public string Grad_nr { get; set; } = string.Empty;

    public decimal cur_orig_cost { get; set; }

    public decimal Cur_fv_adj { get; set; }

    public decimal Acc_fv_adj { get; set; }

    /// <summary>
    /// bal_year is a full DateTime rather than an int year, so it also carries a month, day and
    /// time.
    /// </summary>
    public DateTime bal_year { get; set; } = DateTime.MinValue;

    /// <summary>
    /// These _descrip strings sit next to the integer codes class, dept, src, type, fund, cat and
    /// sub_cat. No code here fills them from those values, so each holds only what was assigned.
    /// </summary>
    public string class_descrip { get; set; } = string.Empty;

    public string dept_descrip { get; set; } = string.Empty;

    public string src_descrip { get; set; } = string.Empty;

    public string type_descrip { get; set; } = string.Empty;

    public string fund_descrip { get; set; } = string.Empty;

    public int cat { get; set; }

    public int sub_cat { get; set; }

    public string cat_descrip { get; set; } = string.Empty;

    public string sub_cat_descrip { get; set; } = string.Empty;

    public int condition { get; set; }

    public DateTime depr_start_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Among the old_ fields, old_asset_Type keeps a capital T while old_asset_type_descrip is all
    /// lower case. Both spellings are copied as they stand into the constants.
    /// </summary>
    public int old_group_code { get; set; }

    public int old_sub_group { get; set; }

    public int old_asset_class { get; set; }

    public int old_asset_group { get; set; }

    public int old_asset_Type { get; set; }

    public string old_group_descrip { get; set; } = string.Empty;

    public string old_sub_group_descrip { get; set; } = string.Empty;

    public string old_asset_class_descrip { get; set; } = string.Empty;

    public string old_asset_group_descrip { get; set; } = string.Empty;

    public string old_asset_type_descrip { get; set; } = string.Empty;

    public decimal finalised_cost { get; set; }

    public decimal wip_cur_cost { get; set; }

    /// <summary>
    /// For example, old_sub_group_descrip holds "old-sub-group-descrip" with its quotes: 21
    /// characters of name plus 2 quotes, 23 in all.
    /// </summary>
    internal static class Columns
    {
        public const string company = @"""company""";

        public const string code = @"""code""";

        public const string descrip = @"""descrip""";

        public const string @class = @"""class""";

        public const string dept = @"""dept""";

        public const string location = @"""location""";

        public const string acq_date = @"""acq-date""";

        public const string orig_cost = @"""orig-cost""";

        public const string prior_cost = @"""prior-cost""";

        public const string current_cost = @"""current-cost""";

        public const string repl_cost = @"""repl-cost""";

        public const string qty = @"""qty""";

        public const string src = @"""src""";

        public const string disp_date = @"""disp-date""";

        public const string amt_realised = @"""amt-realised""";

        public const string disp_reason = @"""disp-reason""";

        public const string asset_flag = @"""asset-flag""";

        public const string acc_deprec = @"""acc-deprec""";

        public const string cur_deprec = @"""cur-deprec""";

        public const string bk_deprec_tp = @"""bk-deprec-tp""";

        public const string type = @"""type""";

        public const string bar_code = @"""bar-code""";

        public const string residual_val = @"""residual-val""";

        public const string rem_periods = @"""rem-periods""";

        public const string acc_reval = @"""acc-reval""";

        public const string acc_impair = @"""acc-impair""";

        public const string cur_reval = @"""cur-reval""";

        public const string cur_impair = @"""cur-impair""";

        public const string fund = @"""fund""";

        public const string gis_id = @"""gis-id""";

        public const string useful_life = @"""useful-life""";

        public const string period = @"""period""";

        public const string Grad_nr = @"""Grad-nr""";

        public const string cur_orig_cost = @"""cur-orig-cost""";

        public const string Cur_fv_adj = @"""Cur-fv-adj""";

        public const string Acc_fv_adj = @"""Acc-fv-adj""";

        public const string bal_year = @"""bal-year""";

        public const string class_descrip = @"""class-descrip""";

        public const string dept_descrip = @"""dept-descrip""";

        public const string src_descrip = @"""src-descrip""";

        public const string type_descrip = @"""type-descrip""";

        public const string fund_descrip = @"""fund-descrip""";

        public const string cat = @"""cat""";

        public const string sub_cat = @"""sub-cat""";

        public const string cat_descrip = @"""cat-descrip""";

        public const string sub_cat_descrip = @"""sub-cat-descrip""";

        public const string condition = @"""condition""";

        public const string depr_start_date = @"""depr-start-date""";

        public const string old_group_code = @"""old-group-code""";

        public const string old_sub_group = @"""old-sub-group""";

        public const string old_asset_class = @"""old-asset-class""";

        public const string old_asset_group = @"""old-asset-group""";

        public const string old_asset_Type = @"""old-asset-Type""";

        public const string old_group_descrip = @"""old-group-descrip""";

        public const string old_sub_group_descrip = @"""old-sub-group-descrip""";

        public const string old_asset_class_descrip = @"""old-asset-class-descrip""";

        public const string old_asset_group_descrip = @"""old-asset-group-descrip""";

        public const string old_asset_type_descrip = @"""old-asset-type-descrip""";

        public const string finalised_cost = @"""finalised-cost""";

        public const string wip_cur_cost = @"""wip-cur-cost""";

    }
}
