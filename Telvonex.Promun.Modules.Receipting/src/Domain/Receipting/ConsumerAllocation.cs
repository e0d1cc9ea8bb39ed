namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting
{
    /// <summary>
    /// Allocation of receipt funds to a consumer account.
    /// </summary>
    public record ConsumerAllocation : Allocation
    {
        /// <summary>Consumer account number.</summary>
        public decimal AccountNumber { get; init; }
    }
}
