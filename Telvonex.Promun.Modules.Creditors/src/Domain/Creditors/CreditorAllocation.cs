/*
 * Immutable record for one allocation line, identified by company, batch, transaction and sequence
 * numbers, and carrying a general ledger account and an amount.
 */
namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

public record CreditorAllocation {
    public required int Company { get; init; }
    public required int BatchNumber { get; init; }
    public required int TransactionNumber { get; init; }
    public required int SequenceNumber { get; init; }
    public required decimal GeneralLedgerAccount { get; init; }
    public required decimal Amount { get; init; }
    /// <summary>
    /// Optional members: Quantity defaults to zero and each string to empty, so they are not null
    /// unless a caller assigns null.
    /// </summary>
    public decimal Quantity { get; init; }
    public string Description { get; init; } = string.Empty;
    public string Fund { get; init; } = string.Empty;
    public string Function { get; init; } = string.Empty;
    public string Item { get; init; } = string.Empty;
    public string Project { get; init; } = string.Empty;
    public string Region { get; init; } = string.Empty;
    public string Costing { get; init; } = string.Empty;
}
