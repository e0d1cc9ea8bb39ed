// ==============================================================================
// Entity:      Csdsmf
// Type:        Entity
// Context:     exd
// Table:       PUB.csdsmf
// Description: Supplier Master. (CSD Supplier Master)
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
/// Supplier Master. (CSD Supplier Master)
/// </summary>
[TableMetadata("PUB.csdsmf", "exd",
    Description = "Supplier Master. (CSD Supplier Master)")]
internal partial class Csdsmf
{
    #region Properties

    /// <summary>
    /// Gets or sets the value for SupplierNumber.
    /// </summary>
    public string SupplierNumber { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for SupplierRegistrationSecurityCode.
    /// </summary>
    public string SupplierRegistrationSecurityCode { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for SupplierInactiveReason.
    /// </summary>
    public string SupplierInactiveReason { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for SupplierInactiveDate.
    /// </summary>
    public DateTime SupplierInactiveDate { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gets or sets the value for AllowAssociates.
    /// </summary>
    public bool AllowAssociates { get; set; }

    /// <summary>
    /// Gets or sets the value for IsActive.
    /// </summary>
    public bool IsActive { get; set; }

    /// <summary>
    /// Gets or sets the value for SupplierTypeCode.
    /// </summary>
    public string SupplierTypeCode { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for SupplierTypeName.
    /// </summary>
    public string SupplierTypeName { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for SupplierSubTypeCode.
    /// </summary>
    public string SupplierSubTypeCode { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for SupplierSubTypeName.
    /// </summary>
    public string SupplierSubTypeName { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for GovernmentBreakdownCode.
    /// </summary>
    public string GovernmentBreakdownCode { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for GovernmentBreakdownName.
    /// </summary>
    public string GovernmentBreakdownName { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for IndustryClassificationCode.
    /// </summary>
    public string IndustryClassificationCode { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for IndustryClassificationName.
    /// </summary>
    public string IndustryClassificationName { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for CountryOfOriginCode.
    /// </summary>
    public string CountryOfOriginCode { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for BusinessStatusCode.
    /// </summary>
    public string BusinessStatusCode { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for BusinessStatusName.
    /// </summary>
    public string BusinessStatusName { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for LegalName.
    /// </summary>
    public string LegalName { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for TradingName.
    /// </summary>
    public string TradingName { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for IDTypeCode.
    /// </summary>
    public string IDTypeCode { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for IDTypeName.
    /// </summary>
    public string IDTypeName { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for SAIDNumber.
    /// </summary>
    public string SAIDNumber { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for ForeignIDNumber.
    /// </summary>
    public string ForeignIDNumber { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for ForeignPassportNumber.
    /// </summary>
    public string ForeignPassportNumber { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for WorkPermitNumber.
    /// </summary>
    public string WorkPermitNumber { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for SACompanyNumber.
    /// </summary>
    public string SACompanyNumber { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for CompanyRegistrationDate.
    /// </summary>
    public DateTime CompanyRegistrationDate { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gets or sets the value for ForeignCompanyRegistrationNumber.
    /// </summary>
    public string ForeignCompanyRegistrationNumber { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for SATrustRegistrationNumber.
    /// </summary>
    public string SATrustRegistrationNumber { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the value for CreateDateTime.
    /// </summary>
    public DateTime CreateDateTime { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Gets or sets the value for EditDateTime.
    /// </summary>
    public DateTime EditDateTime { get; set; } = DateTime.MinValue;

    #endregion
    #region Column Constants

    /// <summary>
    /// Column name constants for PUB.csdsmf.
    /// </summary>
    internal static class Columns
    {
        /// <summary>
        /// Each constant holds the column name already wrapped in double quotes, so it can be
        /// placed straight into SQL text without extra quoting. The quotes keep the name's exact
        /// case, which an unquoted identifier could lose. Supplier columns use PascalCase names
        /// that match the property names one for one. That makes them the only table shown whose
        /// constants differ from their properties by the quotes alone.
        /// </summary>
        public const string SupplierNumber = "\"SupplierNumber\"";
        public const string SupplierRegistrationSecurityCode = "\"SupplierRegistrationSecurityCode\"";
        public const string SupplierInactiveReason = "\"SupplierInactiveReason\"";
        /// <summary>
        /// The property defaults to DateTime.MinValue rather than null. A row read back with that
        /// value cannot be told apart from one whose date was never set.
        /// </summary>
        public const string SupplierInactiveDate = "\"SupplierInactiveDate\"";
        public const string AllowAssociates = "\"AllowAssociates\"";
        public const string IsActive = "\"IsActive\"";
        public const string SupplierTypeCode = "\"SupplierTypeCode\"";
        public const string SupplierTypeName = "\"SupplierTypeName\"";
        public const string SupplierSubTypeCode = "\"SupplierSubTypeCode\"";
        public const string SupplierSubTypeName = "\"SupplierSubTypeName\"";
        public const string GovernmentBreakdownCode = "\"GovernmentBreakdownCode\"";
        public const string GovernmentBreakdownName = "\"GovernmentBreakdownName\"";
        public const string IndustryClassificationCode = "\"IndustryClassificationCode\"";
        public const string IndustryClassificationName = "\"IndustryClassificationName\"";
        public const string CountryOfOriginCode = "\"CountryOfOriginCode\"";
        public const string BusinessStatusCode = "\"BusinessStatusCode\"";
        public const string BusinessStatusName = "\"BusinessStatusName\"";
        public const string LegalName = "\"LegalName\"";
        public const string TradingName = "\"TradingName\"";
        public const string IDTypeCode = "\"IDTypeCode\"";
        public const string IDTypeName = "\"IDTypeName\"";
        /// <summary>
        /// These identity and registration columns are separate strings side by side. No rule in
        /// this class makes any of them required or exclusive of the others.
        /// </summary>
        public const string SAIDNumber = "\"SAIDNumber\"";
        public const string ForeignIDNumber = "\"ForeignIDNumber\"";
        public const string ForeignPassportNumber = "\"ForeignPassportNumber\"";
        public const string WorkPermitNumber = "\"WorkPermitNumber\"";
        public const string SACompanyNumber = "\"SACompanyNumber\"";
        /// <summary>
        /// CompanyRegistrationDate also defaults to DateTime.MinValue, so "no date" and "minimum
        /// date" look the same to callers.
        /// </summary>
        public const string CompanyRegistrationDate = "\"CompanyRegistrationDate\"";
        public const string ForeignCompanyRegistrationNumber = "\"ForeignCompanyRegistrationNumber\"";
        public const string SATrustRegistrationNumber = "\"SATrustRegistrationNumber\"";
        /// <summary>
        /// CreateDateTime and EditDateTime start at DateTime.MinValue. Nothing here fills them in
        /// when the object is created or changed.
        /// </summary>
        public const string CreateDateTime = "\"CreateDateTime\"";
        public const string EditDateTime = "\"EditDateTime\"";
    }

    #endregion
}
