// ==============================================================================
// Entity:      Cshdcf
// Type:        Entity
// Context:     exd
// Table:       PUB.cshdcf
// Description: Cashbook Batch Transactions. (Cashbook Transaction Capture File)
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
/// Cashbook Batch Transactions. (Cashbook Transaction Capture File)
/// </summary>
[TableMetadata("PUB.cshdcf", "exd",
    Description = "Cashbook Batch Transactions. (Cashbook Transaction Capture File)")]
internal partial class Cshdcf
{
    #region Properties

    /// <summary>
    /// Gets or sets the value for batch_no.
    /// </summary>
    public int batch_no { get; set; }

    /// <summary>
    /// Gets or sets the value for dcf_seq_no.
    /// </summary>
    public int dcf_seq_no { get; set; }

    /// <summary>
    /// Gets or sets the value for dcf_alloc.
    /// </summary>
    public int dcf_alloc { get; set; }

    /// <summary>
    /// Gets or sets the value for dcf_gl_acct.
    /// </summary>
    public string dcf_gl_acct { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for tran_type.
    /// </summary>
    public int tran_type { get; set; }

    /// <summary>
    /// Gets or sets the value for dcf_date.
    /// </summary>
    public DateTime dcf_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gets or sets the value for dcf_refer.
    /// </summary>
    public string dcf_refer { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for dcf_amount.
    /// </summary>
    public decimal dcf_amount { get; set; }

    /// <summary>
    /// Gets or sets the value for dcf_payee.
    /// </summary>
    public string dcf_payee { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for dcf_narrat.
    /// </summary>
    public string dcf_narrat { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for dw_no.
    /// </summary>
    public int dw_no { get; set; }

    /// <summary>
    /// Gets or sets the value for sanction_no.
    /// </summary>
    public int sanction_no { get; set; }

    /// <summary>
    /// Gets or sets the value for activity.
    /// </summary>
    public int activity { get; set; }

    /// <summary>
    /// Gets or sets the value for crd_acc.
    /// </summary>
    public int crd_acc { get; set; }

    /// <summary>
    /// Gets or sets the value for crd_brn.
    /// </summary>
    public int crd_brn { get; set; }

    /// <summary>
    /// Gets or sets the value for company.
    /// </summary>
    public int company { get; set; }

    /// <summary>
    /// Gets or sets the value for rec_status.
    /// </summary>
    public string rec_status { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for vat_amt.
    /// </summary>
    public decimal vat_amt { get; set; }

    /// <summary>
    /// Gets or sets the value for gl_acct.
    /// </summary>
    public decimal gl_acct { get; set; }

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
    /// Gets or sets the value for dcf_asset_code.
    /// </summary>
    public decimal dcf_asset_code { get; set; }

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
    /// Column name constants for PUB.cshdcf.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// The columns use hyphens, but the properties use underscores. For example, dcf_seq_no
        /// maps to "dcf-seq-no", so bind through these constants or alias the columns.
        /// </summary>
        public const string batch_no = "\"batch-no\"";
        public const string dcf_seq_no = "\"dcf-seq-no\"";
        public const string dcf_alloc = "\"dcf-alloc\"";
        /// <summary>
        /// dcf_gl_acct is a string, while gl_acct below is a decimal. They are separate columns
        /// with different types and must not be swapped.
        /// </summary>
        public const string dcf_gl_acct = "\"dcf-gl-acct\"";
        public const string tran_type = "\"tran-type\"";
        public const string dcf_date = "\"dcf-date\"";
        public const string dcf_refer = "\"dcf-refer\"";
        public const string dcf_amount = "\"dcf-amount\"";
        public const string dcf_payee = "\"dcf-payee\"";
        public const string dcf_narrat = "\"dcf-narrat\"";
        public const string dw_no = "\"dw-no\"";
        public const string sanction_no = "\"sanction-no\"";
        public const string activity = "\"activity\"";
        public const string crd_acc = "\"crd-acc\"";
        public const string crd_brn = "\"crd-brn\"";
        public const string company = "\"company\"";
        public const string rec_status = "\"rec-status\"";
        public const string vat_amt = "\"vat-amt\"";
        /// <summary>
        /// gl_acct is a decimal column, not the text dcf_gl_acct. Any leading zeros in it are lost.
        /// </summary>
        public const string gl_acct = "\"gl-acct\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
        public const string fund = "\"fund\"";
        /// <summary>
        /// The column is plainly named "function". It is quoted here, which also keeps SQL from
        /// reading it as a keyword.
        /// </summary>
        public const string function = "\"function\"";
        public const string nfunction = "\"nfunction\"";
        public const string nitem = "\"nitem\"";
        /// <summary>
        /// dcf_asset_code is stored as a decimal, not as text.
        /// </summary>
        public const string dcf_asset_code = "\"dcf-asset-code\"";
        /// <summary>
        /// The three currency columns use underscores in the database, such as "curr_code". This is
        /// unlike the hyphenated names around them, so do not change them to hyphens.
        /// </summary>
        public const string curr_code = "\"curr_code\"";
        /// <summary>
        /// xchg_rate defaults to 0. Any conversion from curr_amount using an unset rate would give
        /// zero or fail with a division by zero.
        /// </summary>
        public const string xchg_rate = "\"xchg_rate\"";
        public const string curr_amount = "\"curr_amount\"";
    }

    #endregion
}
