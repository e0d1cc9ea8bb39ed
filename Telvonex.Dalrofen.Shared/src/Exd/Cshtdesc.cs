// ==============================================================================
// Entity:      Cshtdesc
// Type:        Entity
// Context:     exd
// Table:       PUB.cshtdesc
// Description: Cashbook Transaction Types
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
/// Cashbook Transaction Types.
/// </summary>
[TableMetadata("PUB.cshtdesc", "exd",
    Description = "Cashbook Transaction Types")]
internal partial class Cshtdesc
{
    #region Properties

    /// <summary>
    /// Gets or sets the value for tran_type.
    /// </summary>
    public int tran_type { get; set; }

    /// <summary>
    /// Gets or sets the value for td_descr.
    /// </summary>
    public string td_descr { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for td_db_or_cr.
    /// </summary>
    public string td_db_or_cr { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for acct_no.
    /// </summary>
    public decimal acct_no { get; set; }

    /// <summary>
    /// Gets or sets the value for bstat_dt.
    /// </summary>
    public string bstat_dt { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for td_payee.
    /// </summary>
    public string td_payee { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for td_narrat.
    /// </summary>
    public string td_narrat { get; set; } = string.Empty;

    #endregion
    #region Column Constants

    /// <summary>
    /// Column name constants for PUB.cshtdesc.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Underscores in the properties become hyphens in the columns. For example, td_db_or_cr
        /// maps to "td-db-or-cr".
        /// </summary>
        public const string tran_type = "\"tran-type\"";
        public const string td_descr = "\"td-descr\"";
        /// <summary>
        /// td_db_or_cr is free text. The values it may hold are not limited in this class.
        /// </summary>
        public const string td_db_or_cr = "\"td-db-or-cr\"";
        /// <summary>
        /// acct_no is a decimal, while the ledger account fields elsewhere, such as tdf_gl_acct,
        /// are strings. Joining them needs a conversion.
        /// </summary>
        public const string acct_no = "\"acct-no\"";
        /// <summary>
        /// bstat_dt is a string column, not a date.
        /// </summary>
        public const string bstat_dt = "\"bstat-dt\"";
        public const string td_payee = "\"td-payee\"";
        public const string td_narrat = "\"td-narrat\"";
    }

    #endregion
}
