using System;

namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

/// <summary>
/// Statement header information.
/// </summary>
public record StatementHeader
{
    /// <summary>
    /// Statement date.
    /// </summary>
    public DateTime StatementDate { get; init; }

    /// <summary>
    /// Due date for payment.
    /// </summary>
    public DateTime DueDate { get; init; }

    /// <summary>
    /// Company name.
    /// </summary>
    public string CompanyName { get; init; } = string.Empty;

    /// <summary>
    /// Company address line 1.
    /// </summary>
    public string CompanyAddress1 { get; init; } = string.Empty;

    /// <summary>
    /// Company address line 2.
    /// </summary>
    public string CompanyAddress2 { get; init; } = string.Empty;

    /// <summary>
    /// Company address line 3.
    /// </summary>
    public string CompanyAddress3 { get; init; } = string.Empty;

    /// <summary>
    /// Statement header message.
    /// </summary>
    public string HeaderMessage { get; init; } = string.Empty;

    /// <summary>
    /// Statement footer message.
    /// </summary>
    public string FooterMessage { get; init; } = string.Empty;

    /// <summary>
    /// Currency code.
    /// </summary>
    public string CurrencyCode { get; init; } = string.Empty;

    /// <summary>
    /// Statement period.
    /// </summary>
    public int Period { get; init; }
}
