/*
 * Immutable record holding one service type's outstanding amounts, split into age buckets plus
 * total, interest and collection fees. All values are set only through object initializers.
 */
namespace Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;

/// <summary>
/// Age analysis by service type.
/// </summary>
public record AgeAnalysisSummary
{
    public int ServiceType { get; init; }
    public string ServiceTypeDescription { get; init; } = string.Empty;

    public decimal Current { get; init; }

    public decimal Days30 { get; init; }

    public decimal Days60 { get; init; }

    public decimal Days90 { get; init; }

    public decimal Days120 { get; init; }

    public decimal Days120Plus { get; init; }

    /// <summary>
    /// Total is set separately; nothing in the record derives it from the age buckets.
    /// </summary>
    public decimal Total { get; init; }
    public decimal Interest { get; init; }
    public decimal CollectionFees { get; init; }

}
