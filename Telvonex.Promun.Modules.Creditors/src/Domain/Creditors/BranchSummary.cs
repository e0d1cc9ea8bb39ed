namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

/// <summary>Picklist row for branch selection — used wherever a branch GL account is required.</summary>
public record BranchSummary
{
    public required int     BranchCode        { get; init; }
    public required string  BranchName        { get; init; }
    /// <summary>
    /// Decimal GL account, matching Branch.CreditorsControlAccount.
    /// </summary>
    public required decimal ControlGLAccount  { get; init; }
}
