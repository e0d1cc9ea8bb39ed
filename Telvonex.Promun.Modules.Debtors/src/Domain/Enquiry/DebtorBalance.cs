namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;

/// <summary>
/// One debtor's balance in the base currency, as streamed by StreamDebtorBalancesHandler.
/// </summary>
public record DebtorBalance
{
    public decimal AccountNumber { get; init; }
    public string CustomerName { get; init; } = string.Empty;
    public decimal Balance { get; init; }
    public string CurrencyCode { get; init; } = string.Empty;
    public bool IsClosed { get; init; }
}
