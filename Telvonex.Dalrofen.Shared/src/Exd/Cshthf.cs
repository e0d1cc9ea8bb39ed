// ==============================================================================
// Entity:      Cshthf
// Type:        Entity
// Context:     exd
// Table:       PUB.cshthf
// Description: Cashbook Transaction History File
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
/// Cashbook Transaction History File.
/// </summary>
[TableMetadata("PUB.cshthf", "exd",
    Description = "Cashbook Transaction History File")]
internal partial class Cshthf
{
    #region Properties

    /// <summary>
    /// Gets or sets the value for bank.
    /// </summary>
    public int bank { get; set; }

    /// <summary>
    /// Gets or sets the value for thf_period.
    /// </summary>
    public int thf_period { get; set; }

    /// <summary>
    /// Gets or sets the value for tran_type.
    /// </summary>
    public int tran_type { get; set; }

    /// <summary>
    /// Gets or sets the value for thf_gl_acct.
    /// </summary>
    public string thf_gl_acct { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for thf_refer.
    /// </summary>
    public string thf_refer { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for thf_date.
    /// </summary>
    public DateTime thf_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gets or sets the value for thf_payee.
    /// </summary>
    public string thf_payee { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for thf_narrat.
    /// </summary>
    public string thf_narrat { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for thf_amount.
    /// </summary>
    public decimal thf_amount { get; set; }

    /// <summary>
    /// Gets or sets the value for thf_recon.
    /// </summary>
    public string thf_recon { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for thf_seq_no.
    /// </summary>
    public int thf_seq_no { get; set; }

    /// <summary>
    /// Gets or sets the value for thf_alloc.
    /// </summary>
    public int thf_alloc { get; set; }

    /// <summary>
    /// Gets or sets the value for thf_stat_num.
    /// </summary>
    public int thf_stat_num { get; set; }

    /// <summary>
    /// Gets or sets the value for thf_cheq_prt.
    /// </summary>
    public bool thf_cheq_prt { get; set; }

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
    /// Column name constants for PUB.cshthf.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// These columns follow the cshtdf layout with the "thf" prefix in place of "tdf". For
        /// example, thf_seq_no maps to "thf-seq-no".
        /// </summary>
        public const string bank = "\"bank\"";
        public const string thf_period = "\"thf-period\"";
        public const string tran_type = "\"tran-type\"";
        public const string thf_gl_acct = "\"thf-gl-acct\"";
        public const string thf_refer = "\"thf-refer\"";
        public const string thf_date = "\"thf-date\"";
        public const string thf_payee = "\"thf-payee\"";
        public const string thf_narrat = "\"thf-narrat\"";
        public const string thf_amount = "\"thf-amount\"";
        public const string thf_recon = "\"thf-recon\"";
        public const string thf_seq_no = "\"thf-seq-no\"";
        public const string thf_alloc = "\"thf-alloc\"";
        public const string thf_stat_num = "\"thf-stat-num\"";
        /// <summary>
        /// thf_cheq_prt maps to a bool, the same as tdf_cheq_prt.
        /// </summary>
        public const string thf_cheq_prt = "\"thf-cheq-prt\"";
        public const string company = "\"company\"";
        public const string signon = "\"signon\"";
        /// <summary>
        /// This history table has no eff_date, link_no, capt_code, fund, function, nfunction, nitem
        /// or eff_datetime columns. Code that copies a cshtdf row here cannot carry those values
        /// over.
        /// </summary>
        public const string batch_no = "\"batch-no\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
        /// <summary>
        /// The currency columns keep underscores, such as "curr_code", like the other tables.
        /// </summary>
        public const string curr_code = "\"curr_code\"";
        public const string xchg_rate = "\"xchg_rate\"";
        public const string curr_amount = "\"curr_amount\"";
    }

    #endregion
}
