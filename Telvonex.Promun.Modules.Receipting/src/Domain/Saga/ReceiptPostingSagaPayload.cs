namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Saga;

using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;

/// <summary>
/// Payload for the receipt posting saga.
/// Stores all intermediate results so compensation can reverse completed steps.
/// </summary>
internal class ReceiptPostingSagaPayload
{
    public decimal SagaId { get; set; }
    public Receipt Receipt { get; set; } = null!;

    // Steps completed (for compensation)
    public List<string> CompletedSteps { get; set; } = new();
    
    // Debtor module: actual amounts posted per account (source of truth for reversal)
    public DebtorPostingResult? DebtorPosting { get; set; }

    // Cashbook module
    public CashbookPostingResult? CashbookPosting { get; set; }

    // GL module
    public GeneralLedgerPostingResult? GeneralLedgerPosting { get; set; }

    // Compensation actions taken
    public List<string> CompensationActions { get; set; } = new();
}

/// <summary>
/// Result of debtor posting — stores actual GL entries. For reversal, uses real amounts and signs
/// rather than re-deriving from ReceiptType.
/// </summary>
internal class DebtorPostingResult
{
    /// <summary>
    /// Compensation should only reverse debtor entries when this is true.
    /// </summary>
    public bool WasPerformed { get; set; }

    /// <summary>
    /// The actual account debited by the receipt — stored to ensure reversal uses the
    /// same account that was debited.
    /// Null when no debtor posting was performed (nothing to reverse).
    /// </summary>
    public decimal? AccountNumber { get; set; }

    /// <summary>
    /// The actual amounts posted per GL account — stored to ensure reversal uses
    /// the same amounts, not re-derived from ReceiptType.
    /// </summary>
    public List<GLPostingEntry> GLPostings { get; set; } = new();

    /// <summary>
    /// The amount actually applied to debtor balances, as opposed to the receipt total.
    /// </summary>
    public decimal AmountApplied { get; set; }
    public decimal VatReduction { get; set; }

    /// <summary>
    /// Account-level allocation breakdown.
    /// </summary>
    public List<DebtorAllocationDetail> AllocationsApplied { get; set; } = new();

    /// <summary>
    /// Pre-update snapshots of master file fields that get modified during posting,
    /// so reversal can restore exact pre-post values.
    /// </summary>
    public List<DebtorMasterSnapshot> MasterSnapshots { get; set; } = new();

    public decimal SagaId { get; set; }
    /// <summary>The last-pay date written to the master rows, which reversal checks before restoring them.</summary>
    public DateTime PaymentDate { get; set; }
    public int? TransactionSequenceNumber { get; set; }
    public string CurrencyCode { get; set; } = string.Empty;
    public decimal ExchangeRate { get; set; }
    public string OperatorCode { get; set; } = string.Empty;
}

internal class DebtorAllocationDetail
{
    public decimal AccountNumber { get; set; }
    public string BalanceType { get; set; } = string.Empty;
    public decimal CapitalAmount { get; set; }
    public decimal InterestAmount { get; set; }
    public decimal CollectionAmount { get; set; }
    public decimal VatAmount { get; set; }
    public string Strategy { get; set; } = string.Empty;

    /// <summary>
    /// VatAmount is left out of the total, so the total covers capital, interest and collection
    /// only.
    /// </summary>
    public decimal TotalAmount => CapitalAmount + InterestAmount + CollectionAmount;
}

/// <summary>
/// Pre-captured state of debtor master fields that get changed during posting,
/// allowing reversal to restore these fields exactly as they were before posting.
/// </summary>
internal class DebtorMasterSnapshot
{
    public decimal AccountNumber { get; set; }
    public DateTime? PreviousLastPayDate { get; set; }
    public decimal PreviousLastPayAmount { get; set; }
    public string PreviousLastPayRef { get; set; } = string.Empty;
}

/// <summary>
/// Result of cashbook posting. Stores enough info to find and reverse the cashbook entry.
/// </summary>
internal class CashbookPostingResult
{
    /// <summary>
    /// When false, SkippedBecause may hold the reason and there is no cashbook entry to reverse.
    /// </summary>
    public bool WasPerformed { get; set; }
    public string? SkippedBecause { get; set; }
    public string? BankId { get; set; }
    public int Period { get; set; }
    /// <summary>
    /// BankId, Period and SequenceNumber together locate the cashbook entry that reversal must
    /// find.
    /// </summary>
    public int SequenceNumber { get; set; }
    public decimal AmountPosted { get; set; }
    public decimal SagaId { get; set; }
}

/// <summary>
/// Result of GL posting. Stores the GL transaction records created for this receipt.
/// </summary>
internal class GeneralLedgerPostingResult
{
    public decimal TotalDebit { get; set; }
    public decimal TotalCredit { get; set; }
    /// <summary>
    /// Starts as "Live" unless the posting step sets a different destination.
    /// </summary>
    public string Destination { get; set; } = "Live";
    public List<GLTransactionRecord> Transactions { get; set; } = new();
    public decimal SagaId { get; set; }
}

/// <summary>
/// A single GL posting entry — used for both forward posting and precise reversal.
/// IsDebit is true when Amount is positive; IsCredit when negative.
/// </summary>
internal class GLPostingEntry
{
    public decimal AccountNumber { get; set; }
    public decimal Amount { get; set; }
    public decimal? CurrencyAmount { get; set; }
    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// A zero amount counts as neither debit nor credit.
    /// </summary>
    public bool IsDebit => Amount > 0;
    public bool IsCredit => Amount < 0;
}

/// <summary>
/// A single GL transaction record that was created.
/// </summary>
internal class GLTransactionRecord
{
    public decimal AccountNumber { get; set; }
    public int Period { get; set; }
    public int RecordNumber { get; set; }
    public string TransactionType { get; set; } = string.Empty;
    public decimal Amount { get; set; }
}
