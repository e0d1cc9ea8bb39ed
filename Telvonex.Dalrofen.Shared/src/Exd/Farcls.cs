/*
 * Maps one row of table PUB.farcls to a mutable object made of integer codes, text fields, two
 * decimal values and two flags. Property names use underscores. The nested Columns class holds a
 * constant of the same name for each property, with the hyphenated database spelling wrapped in
 * double quotes. A property added or renamed here has no column name until a matching constant is
 * added or renamed below. No logic runs in the class, and values stay exactly as assigned.
 */
using System;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Fixed Asset Class File
/// </summary>
[global::Telvonex.Dalrofen.Shared.Metadata.TableMetadata("PUB.farcls", "exd", Description = @"Fixed Asset Class File")]
internal class Farcls
{
    public int code { get; set; }

    public string descrip { get; set; } = string.Empty;

    /// <summary>
    /// bk_deprec_pc and tx_deprec_pc are decimal, so a fractional value such as 12.5 is stored
    /// exactly rather than as a binary floating-point approximation.
    /// </summary>
    public decimal bk_deprec_pc { get; set; }

    /// <summary>
    /// Every string property here starts as string.Empty, so a freshly created instance never reads
    /// back null before assignment.
    /// </summary>
    public string bk_deprec_tp { get; set; } = string.Empty;

    public decimal tx_deprec_pc { get; set; }

    public string tx_deprec_tp { get; set; } = string.Empty;

    public string depr_bs_glacc { get; set; } = string.Empty;

    public string depr_is_glacc { get; set; } = string.Empty;

    public string disp_bs_glacc1 { get; set; } = string.Empty;

    public string disp_bs_glacc2 { get; set; } = string.Empty;

    public string disp_is_glacc1 { get; set; } = string.Empty;

    public string disp_is_glacc2 { get; set; } = string.Empty;

    public int company { get; set; }

    public int cat { get; set; }

    public int sub_cat { get; set; }

    public int useful_life { get; set; }

    public string deprec_hcost { get; set; } = string.Empty;

    public string deprec_rvcost { get; set; } = string.Empty;

    public int vc_type { get; set; }

    /// <summary>
    /// Leased and Work_in_progress default to false until set. Their column names keep the
    /// capitals, "Leased" and "Work-in-progress", and quoted identifiers in SQL are matched with
    /// their exact case.
    /// </summary>
    public bool Leased { get; set; }

    public bool Work_in_progress { get; set; }

    public string nt_function { get; set; } = string.Empty;

    public int nt_item { get; set; }

    public int group_code { get; set; }

    public int sub_group { get; set; }

    public int asset_class { get; set; }

    public int asset_group { get; set; }

    public int asset_Type { get; set; }

    public int old_sub_category { get; set; }

    public string old_sub_cat_desc { get; set; } = string.Empty;

    public int old_category { get; set; }

    public string old_cat_desc { get; set; } = string.Empty;

    public string ward { get; set; } = string.Empty;

    /// <summary>
    /// Each constant embeds its quotes. For example, sub_cat holds "sub-cat" with the quotes, nine
    /// characters, so it can be placed into SQL text as one identifier despite the hyphen.
    /// </summary>
    internal static class Columns
    {
        public const string code = @"""code""";

        public const string descrip = @"""descrip""";

        public const string bk_deprec_pc = @"""bk-deprec-pc""";

        public const string bk_deprec_tp = @"""bk-deprec-tp""";

        public const string tx_deprec_pc = @"""tx-deprec-pc""";

        public const string tx_deprec_tp = @"""tx-deprec-tp""";

        public const string depr_bs_glacc = @"""depr-bs-glacc""";

        public const string depr_is_glacc = @"""depr-is-glacc""";

        public const string disp_bs_glacc1 = @"""disp-bs-glacc1""";

        public const string disp_bs_glacc2 = @"""disp-bs-glacc2""";

        public const string disp_is_glacc1 = @"""disp-is-glacc1""";

        public const string disp_is_glacc2 = @"""disp-is-glacc2""";

        public const string company = @"""company""";

        public const string cat = @"""cat""";

        public const string sub_cat = @"""sub-cat""";

        public const string useful_life = @"""useful-life""";

        public const string deprec_hcost = @"""deprec-hcost""";

        public const string deprec_rvcost = @"""deprec-rvcost""";

        public const string vc_type = @"""vc-type""";

        public const string Leased = @"""Leased""";

        public const string Work_in_progress = @"""Work-in-progress""";

        public const string nt_function = @"""nt-function""";

        public const string nt_item = @"""nt-item""";

        public const string group_code = @"""group-code""";

        public const string sub_group = @"""sub-group""";

        public const string asset_class = @"""asset-class""";

        public const string asset_group = @"""asset-group""";

        /// <summary>
        /// The capital T in "asset-Type" is part of the quoted name. Lower-casing the constant
        /// could make it refer to a different column under case-sensitive matching.
        /// </summary>
        public const string asset_Type = @"""asset-Type""";

        public const string old_sub_category = @"""old-sub-category""";

        public const string old_sub_cat_desc = @"""old-sub-cat-desc""";

        public const string old_category = @"""old-category""";

        public const string old_cat_desc = @"""old-cat-desc""";

        public const string ward = @"""ward""";

    }
}
