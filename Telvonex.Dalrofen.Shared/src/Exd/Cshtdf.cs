// ==============================================================================
// Entity:      Cshtdf
// Type:        Entity
// Context:     exd
// Table:       PUB.cshtdf
// Description: Cashbook Transactions. (Cashbook Transaction File)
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
/// Cashbook Transactions. (Cashbook Transaction File)
/// </summary>
[TableMetadata("PUB.cshtdf", "exd",
    Description = "Cashbook Transactions. (Cashbook Transaction File)")]
internal partial class Cshtdf
{
    #region Properties

    /// <summary>
    /// Gets or sets the value for bank.
    /// </summary>
    public int bank { get; set; }

    /// <summary>
    /// Gets or sets the value for tdf_period.
    /// </summary>
    public int tdf_period { get; set; }

    /// <summary>
    /// Gets or sets the value for tran_type.
    /// </summary>
    public int tran_type { get; set; }

    /// <summary>
    /// Gets or sets the value for tdf_gl_acct.
    /// </summary>
    public string tdf_gl_acct { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for tdf_refer.
    /// </summary>
    public string tdf_refer { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for tdf_date.
    /// </summary>
    public DateTime tdf_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gets or sets the value for tdf_payee.
    /// </summary>
    public string tdf_payee { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for tdf_narrat.
    /// </summary>
    public string tdf_narrat { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for tdf_amount.
    /// </summary>
    public decimal tdf_amount { get; set; }

    /// <summary>
    /// Gets or sets the value for tdf_recon.
    /// </summary>
    public string tdf_recon { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for tdf_seq_no.
    /// </summary>
    public int tdf_seq_no { get; set; }

    /// <summary>
    /// Gets or sets the value for tdf_alloc.
    /// </summary>
    public int tdf_alloc { get; set; }

    /// <summary>
    /// Gets or sets the value for tdf_stat_num.
    /// </summary>
    public int tdf_stat_num { get; set; }

    /// <summary>
    /// Gets or sets the value for tdf_cheq_prt.
    /// </summary>
    public bool tdf_cheq_prt { get; set; }

    /// <summary>
    /// Gets or sets the value for company.
    /// </summary>
    public int company { get; set; }

    /// <summary>
    /// Gets or sets the value for signon.
    /// </summary>
    public string signon { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for batch_no.
    /// </summary>
    public int batch_no { get; set; }

    /// <summary>
    /// Gets or sets the value for eff_date.
    /// </summary>
    public DateTime eff_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gets or sets the value for link_no.
    /// </summary>
    public decimal link_no { get; set; }

    /// <summary>
    /// Gets or sets the value for capt_code.
    /// </summary>
    public string capt_code { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for nproject.
    /// </summary>
    public string nproject { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for region.
    /// </summary>
    public string region { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for ncosting.
    /// </summary>
    public string ncosting { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for fund.
    /// </summary>
    public string fund { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for function.
    /// </summary>
    public string function { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for nfunction.
    /// </summary>
    public string nfunction { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for nitem.
    /// </summary>
    public string nitem { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for eff_datetime.
    /// </summary>
    public DateTime eff_datetime { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gets or sets the value for curr_code.
    /// </summary>
    public string curr_code { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for xchg_rate.
    /// </summary>
    public decimal xchg_rate { get; set; }

    /// <summary>
    /// Gets or sets the value for curr_amount.
    /// </summary>
    public decimal curr_amount { get; set; }

    #endregion
    #region Column Constants

    /// <summary>
    /// Column name constants for PUB.cshtdf.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Hyphenated columns map to underscored properties. For example, tdf_seq_no maps to
        /// "tdf-seq-no", so use these constants or alias the columns in SELECT.
        /// </summary>
        public const string bank = "\"bank\"";
        public const string tdf_period = "\"tdf-period\"";
        public const string tran_type = "\"tran-type\"";
        public const string tdf_gl_acct = "\"tdf-gl-acct\"";
        public const string tdf_refer = "\"tdf-refer\"";
        public const string tdf_date = "\"tdf-date\"";
        public const string tdf_payee = "\"tdf-payee\"";
        public const string tdf_narrat = "\"tdf-narrat\"";
        public const string tdf_amount = "\"tdf-amount\"";
        /// <summary>
        /// tdf_recon is free text. Nothing here limits the values it may take.
        /// </summary>
        public const string tdf_recon = "\"tdf-recon\"";
        public const string tdf_seq_no = "\"tdf-seq-no\"";
        public const string tdf_alloc = "\"tdf-alloc\"";
        public const string tdf_stat_num = "\"tdf-stat-num\"";
        /// <summary>
        /// tdf_cheq_prt maps to a bool property. The database column has to hold values that the
        /// data reader can convert to bool.
        /// </summary>
        public const string tdf_cheq_prt = "\"tdf-cheq-prt\"";
        public const string company = "\"company\"";
        public const string signon = "\"signon\"";
        public const string batch_no = "\"batch-no\"";
        /// <summary>
        /// eff_date and eff_datetime are separate columns. Nothing here keeps the date part of one
        /// in step with the other.
        /// </summary>
        public const string eff_date = "\"eff-date\"";
        /// <summary>
        /// link_no is a decimal, which matches cshgltr but not eftaud, where it is an int.
        /// </summary>
        public const string link_no = "\"link-no\"";
        public const string capt_code = "\"capt-code\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
        public const string fund = "\"fund\"";
        public const string function = "\"function\"";
        public const string nfunction = "\"nfunction\"";
        public const string nitem = "\"nitem\"";
        /// <summary>
        /// eff_datetime appears in both this table and cshbst, with the same hyphenated name.
        /// </summary>
        public const string eff_datetime = "\"eff-datetime\"";
        /// <summary>
        /// The currency columns keep underscores in their database names, such as "curr_code", so
        /// do not hyphenate them like the columns around them.
        /// </summary>
        public const string curr_code = "\"curr_code\"";
        public const string xchg_rate = "\"xchg_rate\"";
        public const string curr_amount = "\"curr_amount\"";
    }

    #endregion
}
