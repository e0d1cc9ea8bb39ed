// ==============================================================================
// Entity:      Eftaud
// Type:        Entity
// Context:     exd
// Table:       PUB.eftaud
// Description: Audit file for igleft. (Audit file for igleft (Bank EFT))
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
/// Audit file for igleft. (Audit file for igleft (Bank EFT))
/// </summary>
[TableMetadata("PUB.eftaud", "exd",
    Description = "Audit file for igleft. (Audit file for igleft (Bank EFT))")]
internal partial class Eftaud
{
    #region Properties

    /// <summary>
    /// Gets or sets the value for eft_no.
    /// </summary>
    public int eft_no { get; set; }

    /// <summary>
    /// Gets or sets the value for type.
    /// </summary>
    public string type { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for bank_acc.
    /// </summary>
    public decimal bank_acc { get; set; }

    /// <summary>
    /// Gets or sets the value for bank_branch.
    /// </summary>
    public string bank_branch { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for eft_status.
    /// </summary>
    public string eft_status { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for snapshot_flag.
    /// </summary>
    public string snapshot_flag { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for date_changed.
    /// </summary>
    public DateTime date_changed { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gets or sets the value for pass_code.
    /// </summary>
    public string pass_code { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for network_name.
    /// </summary>
    public string network_name { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for time_changed.
    /// </summary>
    public string time_changed { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for link_no.
    /// </summary>
    public int link_no { get; set; }

    /// <summary>
    /// Gets or sets the value for reference.
    /// </summary>
    public string reference { get; set; } = string.Empty;

    #endregion
    #region Column Constants

    /// <summary>
    /// Column name constants for PUB.eftaud.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Hyphenated columns map to underscored properties. For example, eft_no maps to "eft-no"
        /// and bank_acc maps to "bank-acc".
        /// </summary>
        public const string eft_no = "\"eft-no\"";
        /// <summary>
        /// bank_acc is a decimal, while bank_branch is a string. Any leading zeros are kept only in
        /// the branch value.
        /// </summary>
        public const string bank_acc = "\"bank-acc\"";
        public const string bank_branch = "\"bank-branch\"";
        /// <summary>
        /// The column is simply named "type". It is listed here out of property order, which has no
        /// effect on lookups by name.
        /// </summary>
        public const string type = "\"type\"";
        public const string eft_status = "\"eft-status\"";
        public const string snapshot_flag = "\"snapshot-flag\"";
        /// <summary>
        /// date_changed is a DateTime, while time_changed is a separate string. Sorting by time of
        /// day follows string order.
        /// </summary>
        public const string date_changed = "\"date-changed\"";
        public const string pass_code = "\"pass-code\"";
        public const string network_name = "\"network-name\"";
        public const string time_changed = "\"time-changed\"";
        /// <summary>
        /// link_no is an int here, but a decimal in cshtdf and cshgltr. Matching rows across these
        /// tables needs a conversion.
        /// </summary>
        public const string link_no = "\"link-no\"";
        public const string reference = "\"reference\"";
    }

    #endregion
}
