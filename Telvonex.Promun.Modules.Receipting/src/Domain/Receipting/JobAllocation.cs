namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting
{
    /// <summary>
    /// Allocation of receipt funds to a job account.
    /// </summary>
    public record JobAllocation : Allocation
    {
        /// <summary>Job number.</summary>
        public int JobNumber { get; init; }
    }
}
