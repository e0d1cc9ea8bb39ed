namespace Telvonex.Dalrofen.Shared.Configuration;

/// <summary>
/// Debtors exchange-rate policy (<c>System.DebtorsRateSource</c>).
/// </summary>
public enum DebtorsRateSource
{
    /// <summary>
    /// Names the policy selected by the System.DebtorsRateSource key.
    /// </summary>
    Prorates,
    Munrates,
    Procur
}
