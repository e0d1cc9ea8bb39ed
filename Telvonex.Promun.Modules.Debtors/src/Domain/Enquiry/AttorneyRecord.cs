/*
 * Immutable record for one attorney entry against an account: date, reference, amount with a
 * separate VAT amount, numeric type codes, and sequence and transaction numbers. All members are
 * set through init accessors.
 */
using System;

namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;

/// <summary>
/// A single attorney record entry.
/// </summary>
public record AttorneyRecord
{
    public decimal AccountNumber { get; init; }
    public DateTime Date { get; init; }
    /// <summary>
    /// String members default to empty, so they are not null unless an initializer assigns null.
    /// </summary>
    public string Reference { get; init; } = string.Empty;
    public decimal Amount { get; init; }
    public decimal VatAmount { get; init; }
    public int BalanceType { get; init; }
    public int DataType { get; init; }
    public string Event { get; init; } = string.Empty;
    public string IdNumber { get; init; } = string.Empty;
    public string Code { get; init; } = string.Empty;
    public int SequenceNumber { get; init; }
    public int TransactionNumber { get; init; }
    public int Company { get; init; }

}
