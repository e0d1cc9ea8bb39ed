// ==============================================================================
// Entity:      Cshbnk
// Type:        Entity
// Context:     exd
// Table:       PUB.cshbnk
// Description: Cashbook Bank File. (Cashbook Bank Master File)
// Generated:   2026-08-10
// 
// WARNING: This file is auto-generated. Customizations will be lost on regeneration.
// Extend via PARTIAL CLASS only.
// ==============================================================================
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using Telvonex.Dalrofen.Contracts.Data;
using Telvonex.Dalrofen.Shared.Metadata;
using Telvonex.Dalrofen.Shared.Interfaces.Dba.Exd;

namespace Telvonex.Dalrofen.Shared.Entities.Exd;

/// <summary>
/// Cashbook Bank File. (Cashbook Bank Master File)
/// </summary>
[TableMetadata("PUB.cshbnk", "exd",
    Description = "Cashbook Bank File. (Cashbook Bank Master File)")]
internal partial class Cshbnk
{
    #region Properties

    /// <summary>
    /// Gets or sets the value for bank.
    /// </summary>
    public int bank { get; set; }

    /// <summary>
    /// Gets or sets the value for bnk_name.
    /// </summary>
    public string bnk_name { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for bnk_gl_acct.
    /// </summary>
    public string bnk_gl_acct { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for bnk_balance.
    /// </summary>
    public decimal bnk_balance { get; set; }

    /// <summary>
    /// Gets or sets the value for bnk_date_chg.
    /// </summary>
    public DateTime bnk_date_chg { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gets or sets the value for bnk_stat_bal.
    /// </summary>
    public decimal bnk_stat_bal { get; set; }

    /// <summary>
    /// Gets or sets the value for bnk_stat_num.
    /// </summary>
    public int bnk_stat_num { get; set; }

    /// <summary>
    /// Gets or sets the value for bnk_bf_bal.
    /// </summary>
    public decimal bnk_bf_bal { get; set; }

    /// <summary>
    /// Gets or sets the value for last_tdf.
    /// </summary>
    public int last_tdf { get; set; }

    /// <summary>
    /// Gets or sets the value for bnk_chq_dt.
    /// </summary>
    public int bnk_chq_dt { get; set; }

    /// <summary>
    /// Gets or sets the value for bnk_dep_dt.
    /// </summary>
    public int bnk_dep_dt { get; set; }

    /// <summary>
    /// Gets or sets the value for company.
    /// </summary>
    public int company { get; set; }

    /// <summary>
    /// Gets or sets the value for bnk_branch.
    /// </summary>
    public int bnk_branch { get; set; }

    /// <summary>
    /// Gets or sets the value for bnk_acc.
    /// </summary>
    public decimal bnk_acc { get; set; }

    #endregion
    #region Column Constants

    /// <summary>
    /// Column name constants for PUB.cshbnk.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Property names use underscores where the columns use hyphens. For example, bnk_gl_acct
        /// maps to "bnk-gl-acct", so queries must alias or quote through these constants.
        /// </summary>
        public const string bank = "\"bank\"";
        public const string bnk_name = "\"bnk-name\"";
        public const string bnk_gl_acct = "\"bnk-gl-acct\"";
        public const string bnk_balance = "\"bnk-balance\"";
        public const string bnk_stat_bal = "\"bnk-stat-bal\"";
        public const string bnk_stat_num = "\"bnk-stat-num\"";
        public const string bnk_bf_bal = "\"bnk-bf-bal\"";
        public const string last_tdf = "\"last-tdf\"";
        /// <summary>
        /// bnk_date_chg is listed here out of property order. Nothing depends on the order of these
        /// constants.
        /// </summary>
        public const string bnk_date_chg = "\"bnk-date-chg\"";
        /// <summary>
        /// bnk_chq_dt and bnk_dep_dt are int columns, not DateTime, despite the "dt" in their
        /// names.
        /// </summary>
        public const string bnk_chq_dt = "\"bnk-chq-dt\"";
        public const string bnk_dep_dt = "\"bnk-dep-dt\"";
        public const string company = "\"company\"";
        public const string bnk_branch = "\"bnk-branch\"";
        /// <summary>
        /// bnk_acc is a decimal, so any leading zeros in the account value are not kept.
        /// </summary>
        public const string bnk_acc = "\"bnk-acc\"";
    }

    #endregion
}
