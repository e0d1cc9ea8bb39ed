namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting
{
    /// <summary>
    /// Allocation of receipt funds to a group (employer) account.
    /// </summary>
    public record GroupAllocation : Allocation
    {
        /// <summary>
        /// Employer/group number used when the payer identifies the employer
        /// rather than an individual consumer account.
        /// </summary>
        public int EmployerNumber { get; init; }
    }
}
