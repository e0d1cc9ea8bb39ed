namespace Telvonex.Dalrofen.Modules.Receipting.Shared.Models;

/// <summary>
/// Represents a General Ledger entry
/// </summary>
public class GLEntry
{
    /// <summary>
    /// GL account number
    /// </summary>
    public decimal AccountNumber { get; init; }

    /// <summary>
    /// Description of the transaction
    /// </summary>
    public string Description { get; init; } = string.Empty;

    /// <summary>
    /// Debit amount
    /// </summary>
    public decimal DebitAmount { get; init; }

    /// <summary>
    /// Credit amount
    /// </summary>
    public decimal CreditAmount { get; init; }

    /// <summary>
    /// Reference information
    /// </summary>
    public string Reference { get; init; } = string.Empty;

    /// <summary>
    /// Narration for the transaction
    /// </summary>
    public string Narration { get; init; } = string.Empty;

    /// <summary>
    /// Batch number for grouping transactions
    /// </summary>
    public string BatchNumber { get; init; } = string.Empty;

    /// <summary>
    /// Link number to connect related transactions
    /// </summary>
    public decimal LinkNumber { get; init; }

    /// <summary>
    /// Date of the GL entry
    /// </summary>
    public DateTime EntryDate { get; init; }

    /// <summary>
    /// Type of transaction
    /// </summary>
    public int TransactionType { get; init; }

    /// <summary>
    /// Allocation string for the transaction
    /// </summary>
    public string AllocationString { get; init; } = string.Empty;
}
