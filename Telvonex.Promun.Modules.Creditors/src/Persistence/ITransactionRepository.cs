/*
 * Declares the storage contract for transactions inside a creditor batch.
 */
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.Modules.Creditors.Persistence;

/// <summary>
/// Creditors batch transactions (crddcf).
/// </summary>
internal interface ITransactionRepository
{
    /// <summary>
    /// Invoice numbers are checked per creditor account, not across all creditors.
    /// </summary>
    Task<bool> InvoiceNumberExistsAsync(decimal creditorAccount, string invoiceNumber, CancellationToken cancellationToken = default);
    /// <summary>
    /// Numbering is per batch, so each batch has its own sequence.
    /// </summary>
    Task<int> GetNextTransactionNumberAsync(int batchNumber, CancellationToken cancellationToken = default);
    Task AddTransactionAsync(CreditorTransaction transaction, CancellationToken cancellationToken = default);
}
