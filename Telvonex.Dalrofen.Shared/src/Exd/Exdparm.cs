// ==============================================================================
// Entity:      Exdparm
// Type:        Entity
// Context:     exd
// Table:       PUB.exdparm
// Description: Expenditure Parameters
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
/// Expenditure Parameters.
/// </summary>
[TableMetadata("PUB.exdparm", "exd",
    Description = "Expenditure Parameters")]
internal partial class Exdparm
{
    #region Properties

    /// <summary>
    /// Gets or sets the value for exdlabel.
    /// </summary>
    public string exdlabel { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for exdown.
    /// </summary>
    public bool exdown { get; set; }

    /// <summary>
    /// Gets or sets the value for exdvalue.
    /// </summary>
    public string exdvalue { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for descrip.
    /// </summary>
    public string descrip { get; set; } = string.Empty;

    #endregion
    #region Column Constants

    /// <summary>
    /// Column name constants for PUB.exdparm.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// exdvalue holds its setting as a string. Each caller has to convert it to the type it
        /// needs.
        /// </summary>
        public const string exdlabel = "\"exdlabel\"";
        public const string exdvalue = "\"exdvalue\"";
        /// <summary>
        /// exdown is listed after exdvalue, although the properties declare it before. The order of
        /// constants does not matter.
        /// </summary>
        public const string exdown = "\"exdown\"";
        public const string descrip = "\"descrip\"";
    }

    #endregion
}
