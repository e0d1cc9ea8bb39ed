namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;

/// <summary>
/// Immutable result of a posted receipt; WithPosted returns a copy carrying the currency breakdown,
/// leaving this instance unchanged.
/// </summary>
public record ReceiptResult
{
    public string ReceiptId { get; init; } = string.Empty;
    public int MachineNo { get; init; }
    public int ReceiptNo { get; init; }
    public DateTime ReceiptDate { get; init; }
    public string Status { get; init; } = "SUCCESS";

    /// <summary>Total receipt amount converted to the configured base currency (CtlMst.CurCode). Null when engine conversion not completed.</summary>
    public decimal? BaseAmount { get; init; }

    /// <summary>Base currency code from configuration (CtlMst.CurCode), e.g. SGD.</summary>
    public string? BaseCurrency { get; init; }

    /// <summary>Original tender amount in the transaction currency (before base conversion).</summary>
    public decimal? TenderAmount { get; init; }

    /// <summary>ISO code of the transaction / receipt currency used when posting.</summary>
    public string? TenderCurrency { get; init; }

    /// <summary>FX rate from header exchangeRate; 1 when the tender currency is the base currency.</summary>
    public decimal? ExchangeRate { get; init; }

    public ReceiptResult WithPosted(Receipt receipt, string baseCurrency)
    {
        // A blank receipt currency is treated as the base currency, so TenderCurrency is never
        // null or blank when baseCurrency is set.
        var tenderCur = string.IsNullOrWhiteSpace(receipt.CurrencyCode) ? baseCurrency : receipt.CurrencyCode;
        var sameAsBase = string.Equals(tenderCur, baseCurrency, StringComparison.OrdinalIgnoreCase);
        // In base currency the total already is the tender amount; otherwise the tender total is
        // rebuilt from line currency amounts, e.g. lines of 10.00 and 5.50 give 15.50.
        var tenderAmt = sameAsBase ? receipt.TotalAmount : receipt.Lines.Sum(l => l.CurrencyAmount);
        // A non-positive rate on a foreign-currency receipt yields a null rate rather than 0, so
        // callers can tell it apart from a real rate.
        var fx = sameAsBase ? 1m : (receipt.ExchangeRate > 0 ? receipt.ExchangeRate : (decimal?)null);
        return this with
        {
            BaseAmount = receipt.TotalAmount,
            BaseCurrency = baseCurrency,
            TenderAmount = tenderAmt,
            TenderCurrency = tenderCur,
            ExchangeRate = fx
        };
    }
    
    public static ReceiptResult Success(string receiptId, int machineNo, int receiptNo, DateTime receiptDate) => new()
    {
        ReceiptId = receiptId,
        MachineNo = machineNo,
        ReceiptNo = receiptNo,
        ReceiptDate = receiptDate,
        Status = "SUCCESS"
    };
}
