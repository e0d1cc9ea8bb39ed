namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting
{
    /// <summary>
    /// Allocation of receipt funds to a General Ledger account.
    /// </summary>
    public record GLAllocation : Allocation
    {
        /// <summary>GL account number.</summary>
        public decimal GLAccountNumber { get; init; }
    }
}
