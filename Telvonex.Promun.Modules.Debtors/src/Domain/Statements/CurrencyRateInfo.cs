namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

/// <summary>
/// One currency rate row (procur or munrates); Base is "Y" for the base currency.
/// </summary>
public record CurrencyRateInfo
{
    public string Code { get; init; } = string.Empty;
    public string Description { get; init; } = string.Empty;
    public string Base { get; init; } = string.Empty;
    public decimal Rate { get; init; }
    public DateTime Date { get; init; }
}
