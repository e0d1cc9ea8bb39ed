// ==============================================================================
// Entity:      Cshgltr
// Type:        Entity
// Context:     exd
// Table:       PUB.cshgltr
// Description: Cashbook General Ledger Transactions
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
/// Cashbook General Ledger Transactions.
/// </summary>
[TableMetadata("PUB.cshgltr", "exd",
    Description = "Cashbook General Ledger Transactions")]
internal partial class Cshgltr
{
    #region Properties

    /// <summary>
    /// Gets or sets the value for account.
    /// </summary>
    public string account { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for amount.
    /// </summary>
    public decimal amount { get; set; }

    /// <summary>
    /// Gets or sets the value for descrip.
    /// </summary>
    public string descrip { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for period.
    /// </summary>
    public int period { get; set; }

    /// <summary>
    /// Gets or sets the value for ref.
    /// </summary>
    public string @ref { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for tr_date.
    /// </summary>
    public DateTime tr_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gets or sets the value for narration.
    /// </summary>
    public string narration { get; set; } = string.Empty;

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
    /// Gets or sets the value for company.
    /// </summary>
    public int company { get; set; }

    /// <summary>
    /// Gets or sets the value for link_no.
    /// </summary>
    public decimal link_no { get; set; }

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
    /// Column name constants for PUB.cshgltr.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Most columns here match their property names directly. Only tr_date, dw_no, sanction_no
        /// and link_no change their underscores into hyphens in the database.
        /// </summary>
        public const string account = "\"account\"";
        public const string amount = "\"amount\"";
        public const string descrip = "\"descrip\"";
        public const string period = "\"period\"";
        /// <summary>
        /// The column is "ref", and the property needs @ because ref is a C# keyword. The @ must
        /// not appear in SQL.
        /// </summary>
        public const string @ref = "\"ref\"";
        public const string tr_date = "\"tr-date\"";
        public const string narration = "\"narration\"";
        public const string dw_no = "\"dw-no\"";
        public const string sanction_no = "\"sanction-no\"";
        public const string activity = "\"activity\"";
        public const string company = "\"company\"";
        /// <summary>
        /// link_no is a decimal here and in cshtdf, but an int in eftaud. Comparing link numbers
        /// across these tables crosses types.
        /// </summary>
        public const string link_no = "\"link-no\"";
        public const string nproject = "\"nproject\"";
        public const string region = "\"region\"";
        public const string ncosting = "\"ncosting\"";
        public const string fund = "\"fund\"";
        public const string function = "\"function\"";
        public const string nfunction = "\"nfunction\"";
        public const string nitem = "\"nitem\"";
        /// <summary>
        /// The currency columns keep underscores in their database names, such as "curr_code",
        /// unlike tr_date, which becomes "tr-date".
        /// </summary>
        public const string curr_code = "\"curr_code\"";
        public const string xchg_rate = "\"xchg_rate\"";
        public const string curr_amount = "\"curr_amount\"";
    }

    #endregion
}
