namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;

/// <summary>
/// Helper que produce las tres columnas de moneda extranjera para el
/// detalle y los totales según el feature flag <c>MultiCurrency</c>.
/// Cuando está OFF, quedan vacías/en cero — el cliente puede leerlas
/// sin tomar en cuenta el flag para evitar errores por NULL.
/// </summary>
public static class CurrencyTriple
{
    /// <summary>
    /// Devuelve (CurrencyCode, ExchangeRate, ForeignAmount) para una línea
    /// del recibo, en función de la moneda del recibo y el monto en moneda
    /// base.
    /// </summary>
    public static (string CurrencyCode, decimal Rate, decimal ForeignAmount) From(
        Receipt receipt, decimal baseAmount, bool isMultiCurrencyEnabled)
    {
        if (!isMultiCurrencyEnabled)
        {
            // Returns an empty code and zeros rather than null, so callers can read all three
            // values without checking the flag.
            return (string.Empty, 0m, 0m);
        }

        // decimal.Round rounds midpoints to even, so 0.125 becomes 0.12. For example, a base
        // amount of 100.00 at rate 0.0543 gives 5.43.
        decimal fAmount = decimal.Round(baseAmount * receipt.ExchangeRate, 2);
        return (receipt.CurrencyCode, receipt.ExchangeRate, fAmount);
    }
}
