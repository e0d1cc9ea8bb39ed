namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;

/// <summary>A receipt: header, tender and lines. Amounts are in the debtors base currency.</summary>
public record Receipt
{
    public string? ReceiptId { get; init; }
    public int MachineNumber { get; init; }
    public int ReceiptNumber { get; init; }
    public DateTime ReceiptDate { get; init; }
    public string OperatorCode { get; init; } = string.Empty;
    public PaymentType PaymentType { get; init; }
    public ReceiptStatus Status { get; init; } = ReceiptStatus.Unposted;
    public decimal TotalAmount { get; init; }
    public decimal TotalVATAmount { get; init; }
    /// <summary>Amount due (the total after cash rounding); change is worked out against it.</summary>
    public decimal GrandTotal { get; init; }
    public string CurrencyCode { get; init; } = string.Empty;
    public decimal ExchangeRate { get; init; } = 1m;
    public decimal AmountTendered { get; init; }
    public string? Rrn { get; init; }
    public string? PaymentProviderReference { get; init; }
    public ChequeDetails? ChequeDetails { get; init; }
    public List<ReceiptLine> Lines { get; init; } = new();
    public IReadOnlyList<string> ValidationWarnings { get; init; } = Array.Empty<string>();
}

/// <summary>One allocation line of a receipt. Amount is VAT-inclusive.</summary>
public record ReceiptLine
{
    public string? ReceiptLineId { get; init; }
    public int SequenceNumber { get; init; }
    public string? IncomeCode { get; init; }
    public IncomeType IncomeType { get; init; }
    public string? AccountNumber { get; init; }
    public string? MeterNumber { get; init; }
    public int? JobNumber { get; init; }
    public string? GLAllocation { get; init; }
    public string? Description { get; init; }
    public decimal Amount { get; init; }
    public decimal VATAmount { get; init; }
    public decimal TotalAmount => Amount;
    public string CurrencyCode { get; init; } = string.Empty;
    public decimal ExchangeRate { get; init; } = 1m;
    /// <summary>The line amount in the tender currency.</summary>
    public decimal CurrencyAmount { get; init; }
    public PrepaidToken? PrepaidToken { get; init; }
}

public enum PaymentType { Cash, Cheque, CreditCard, DebitCard, EbtCardPayment, BankTransfer, OnlinePayment }

public enum IncomeType { Consumer, Prepaid, Job, Vote, Group }

/// <summary>munrct.rec-status: U unposted, P posted.</summary>
public enum ReceiptStatus { Unposted, Posted }

/// <summary>Base of the allocation kinds a receipt line turns into.</summary>
public abstract record Allocation
{
    public decimal Amount { get; init; }
    public string? IncomeCode { get; init; }
    public string LineDescription { get; init; } = string.Empty;
}

/// <summary>A lump sum to spread over an account's balances.</summary>
internal record AutoAllocation : Allocation
{
    public decimal AccountNumber { get; init; }
}

/// <summary>Auto-allocation settings: inccof.mun-bmf-ord / mun-resid-cr and incparm MUN535-ZZRESID / -ZZWARNCONS.</summary>
internal record AutoAllocationConfig
{
    /// <summary>An empty slot of the balance-type order.</summary>
    public const int BlankBalanceType = 0;
    public int[] PriorityOrder { get; init; } = Array.Empty<int>();
    public int[] LumpSumBlockedConsumerTypes { get; init; } = Array.Empty<int>();
    public string? LeftoverMode { get; init; }
    public int ResidualCreditBalanceType { get; init; }
    public string ResidualCreditIncomeCode { get; init; } = string.Empty;
}

/// <summary>A prepaid token issued on a receipt line (muntok).</summary>
public record PrepaidToken
{
    public string TokenNumber { get; init; } = string.Empty;
    public string MeterNumber { get; init; } = string.Empty;
    public decimal Units { get; init; }
    public decimal ServiceValue { get; init; }
    public decimal FreeUnits { get; init; }
    public decimal FreeAmount { get; init; }
    public decimal SubsidizedUnits { get; init; }
    public int TariffNumber { get; init; }
    public string? FreeReason { get; init; }
    public string? ResponseMessage { get; init; }
    public string? VendorReference { get; init; }
    public DateTime GeneratedDateTime { get; init; }
}

/// <summary>The mun116 allocation record, parsed by ReceiptAllocationConfigParser.</summary>
internal record ReceiptAllocationConfig
{
    public List<string> AllocationStrategies { get; init; } = new();
    public int ResidualCreditBalanceType { get; init; }
    public int DebtorTransactionType { get; init; }
    public List<int> BalanceTypePriority { get; init; } = new();
}
