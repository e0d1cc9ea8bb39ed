using Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;

namespace Telvonex.Dalrofen.Modules.Debtors.Persistence;

/// <summary>
/// Repository interface for attorney data access
/// </summary>
internal interface IAttorneyRepository
{
    /// <summary>
    /// Returns the attorney history records for one account.
    /// </summary>
    Task<List<AttorneyRecord>> GetAttorneyHistoryAsync(
        decimal accountNumber,
        CancellationToken cancellationToken = default);
}
