using System;

namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

/// <summary>
/// Transaction line for statements.
/// </summary>
public record TransactionLine
{
    /// <summary>
    /// Transaction date.
    /// </summary>
    public DateTime Date { get; init; }

    /// <summary>
    /// Transaction reference.
    /// </summary>
    public string Reference { get; init; } = string.Empty;

    /// <summary>
    /// Transaction description.
    /// </summary>
    public string Description { get; init; } = string.Empty;

    /// <summary>
    /// Transaction amount.
    /// </summary>
    public decimal Amount { get; init; }

    /// <summary>
    /// Balance type enum.
    /// </summary>
    public int BalanceType { get; init; }

    /// <summary>
    /// Data type enum.
    /// </summary>
    public int DataType { get; init; }

    /// <summary>
    /// Associated meter reading details.
    /// </summary>
    public MeterReadingDetails? MeterReading { get; init; }

    /// <summary>
    /// VAT amount on this transaction.
    /// </summary>
    public decimal VatAmount { get; init; }

    /// <summary>
    /// Running balance after this transaction.
    /// </summary>
    public decimal RunningBalance { get; init; }
}
