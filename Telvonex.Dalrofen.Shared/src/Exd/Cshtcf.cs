// ==============================================================================
// Entity:      Cshtcf
// Type:        Entity
// Context:     exd
// Table:       PUB.cshtcf
// Description: Cashbook Batch Header. (Cashbook Batch Header File)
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
/// Cashbook Batch Header. (Cashbook Batch Header File)
/// </summary>
[TableMetadata("PUB.cshtcf", "exd",
    Description = "Cashbook Batch Header. (Cashbook Batch Header File)")]
internal partial class Cshtcf
{
    #region Properties

    /// <summary>
    /// Gets or sets the value for acc_pd.
    /// </summary>
    public int acc_pd { get; set; }

    /// <summary>
    /// Gets or sets the value for batch_date.
    /// </summary>
    public DateTime batch_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gets or sets the value for batch_no.
    /// </summary>
    public int batch_no { get; set; }

    /// <summary>
    /// Gets or sets the value for batch_status.
    /// </summary>
    public string batch_status { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for batch_tot.
    /// </summary>
    public decimal batch_tot { get; set; }

    /// <summary>
    /// Gets or sets the value for batch_type.
    /// </summary>
    public int batch_type { get; set; }

    /// <summary>
    /// Gets or sets the value for comp_tot.
    /// </summary>
    public decimal comp_tot { get; set; }

    /// <summary>
    /// Gets or sets the value for descrip.
    /// </summary>
    public string descrip { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for bank.
    /// </summary>
    public int bank { get; set; }

    /// <summary>
    /// Gets or sets the value for company.
    /// </summary>
    public int company { get; set; }

    /// <summary>
    /// Gets or sets the value for signon.
    /// </summary>
    public string signon { get; set; } = string.Empty;

    #endregion
    #region Column Constants

    /// <summary>
    /// Column name constants for PUB.cshtcf.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Property underscores become hyphens in the columns. For example, acc_pd maps to "acc-pd"
        /// and batch_tot maps to "batch-tot".
        /// </summary>
        public const string acc_pd = "\"acc-pd\"";
        public const string batch_date = "\"batch-date\"";
        public const string batch_no = "\"batch-no\"";
        /// <summary>
        /// batch_status is free text. No set of allowed values is enforced in this class.
        /// </summary>
        public const string batch_status = "\"batch-status\"";
        /// <summary>
        /// batch_tot and comp_tot are two separate decimal columns. Nothing here keeps them equal
        /// to each other or to the sum of the batch lines.
        /// </summary>
        public const string batch_tot = "\"batch-tot\"";
        public const string batch_type = "\"batch-type\"";
        public const string comp_tot = "\"comp-tot\"";
        public const string descrip = "\"descrip\"";
        public const string bank = "\"bank\"";
        public const string company = "\"company\"";
        /// <summary>
        /// signon is stored as plain text, with no link to any user record shown here.
        /// </summary>
        public const string signon = "\"signon\"";
    }

    #endregion
}
