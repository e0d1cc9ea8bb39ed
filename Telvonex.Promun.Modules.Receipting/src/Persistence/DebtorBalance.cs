namespace Telvonex.Dalrofen.Modules.Receipting.Persistence;

/// <summary>One munbmf balance row of an account: the outstanding capital, interest and collection
/// (summed over the aging buckets) and the VAT still owed, with the type's receipt code (muntyp).</summary>
internal sealed record DebtorBalance
{
    public decimal AccountNumber { get; init; }
    public int BalanceType { get; init; }
    public decimal CapitalOutstanding { get; init; }
    public decimal InterestOutstanding { get; init; }
    public decimal CollectionOutstanding { get; init; }
    public decimal VatAmount { get; init; }
    public string ReceiptCode { get; init; } = string.Empty;
    public decimal TotalOutstanding => CapitalOutstanding + InterestOutstanding + CollectionOutstanding;
}
