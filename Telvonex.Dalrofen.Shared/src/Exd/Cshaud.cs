// ==============================================================================
// Entity:      Cshaud
// Type:        Entity
// Context:     exd
// Table:       PUB.cshaud
// Description: Cashbook Audit File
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
/// Cashbook Audit File.
/// </summary>
[TableMetadata("PUB.cshaud", "exd",
    Description = "Cashbook Audit File")]
internal partial class Cshaud
{
    #region Properties

    /// <summary>
    /// Gets or sets the value for run_date.
    /// </summary>
    public DateTime run_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gets or sets the value for run_time.
    /// </summary>
    public string run_time { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for chq_date.
    /// </summary>
    public DateTime chq_date { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gets or sets the value for chq_no.
    /// </summary>
    public int chq_no { get; set; }

    /// <summary>
    /// Gets or sets the value for payee.
    /// </summary>
    public string payee { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for amt.
    /// </summary>
    public decimal amt { get; set; }

    /// <summary>
    /// Gets or sets the value for narration.
    /// </summary>
    public string narration { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for bank.
    /// </summary>
    public int bank { get; set; }

    /// <summary>
    /// Gets or sets the value for period.
    /// </summary>
    public int period { get; set; }

    /// <summary>
    /// Gets or sets the value for seq_no.
    /// </summary>
    public int seq_no { get; set; }

    /// <summary>
    /// Gets or sets the value for operator.
    /// </summary>
    public string @operator { get; set; } = string.Empty;

    #endregion
    #region Column Constants

    /// <summary>
    /// Column name constants for PUB.cshaud.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Column names in this table use hyphens while the properties use underscores. For
        /// example, run_date maps to "run-date". A mapper that matches on property name alone would
        /// not find these columns, so SQL should alias each column to its property name or use
        /// these constants.
        /// </summary>
        public const string run_date = "\"run-date\"";
        /// <summary>
        /// run_time is kept as a string apart from run_date. Any ordering by time of day follows
        /// string order, not clock order.
        /// </summary>
        public const string run_time = "\"run-time\"";
        public const string chq_date = "\"chq-date\"";
        public const string chq_no = "\"chq-no\"";
        /// <summary>
        /// The order of these constants differs from the order of the properties, with amt placed
        /// before payee. Constants are looked up by name, so their declaration order has no effect.
        /// </summary>
        public const string amt = "\"amt\"";
        public const string payee = "\"payee\"";
        public const string narration = "\"narration\"";
        public const string bank = "\"bank\"";
        public const string period = "\"period\"";
        public const string seq_no = "\"seq-no\"";
        /// <summary>
        /// The column is plain "operator", but the C# member needs the @ prefix because operator is
        /// a keyword. The @ is not part of the name used in SQL.
        /// </summary>
        public const string @operator = "\"operator\"";
    }

    #endregion
}
