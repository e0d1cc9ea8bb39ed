/*
 * Immutable creditor record; required members must be set when it is built, and record equality
 * compares every member.
 */
namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

public record Creditor {
    public required int Company { get; init; }
    public required decimal AccountNumber { get; init; }
    public required int BranchCode { get; init; }
    public required string Name { get; init; }
    public required int ActiveStatus { get; init; }
    public int CheckDigitVerification { get; init; }
    public string SupplierAccountNumber { get; init; } = string.Empty;
    public string SupplierInfo { get; init; } = string.Empty;
    /// <summary>
    /// False only when ActiveStatus equals 99; any other value, zero or negative included, counts
    /// as active.
    /// </summary>
    public bool IsActive => ActiveStatus != 99;
}
