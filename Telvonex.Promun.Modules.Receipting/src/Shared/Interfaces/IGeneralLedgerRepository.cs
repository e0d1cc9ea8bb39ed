using Telvonex.Dalrofen.Modules.Receipting.Shared.Models;

namespace Telvonex.Dalrofen.Modules.Receipting.Shared.Interfaces;

/// <summary>
///     Repository interface for GL (General Ledger) operations.
/// </summary>
public interface IGeneralLedgerRepository
{
    /// <summary>
    ///     Validates a GL allocation.
    /// </summary>
    /// <param name="glAllocation">GL allocation to validate.</param>
    /// <returns>Validation result indicating if allocation is valid.</returns>
    Task<ValidationResult> ValidateGLAllocationAsync(string glAllocation);

    /// <summary>
    ///     Posts a GL entry.
    /// </summary>
    /// <param name="entry">GL entry to post.</param>
    /// <param name="entryDate">Date to post entry for.</param>
    Task PostGLEntryAsync(GLEntry entry, DateTime entryDate);

    /// <summary>
    ///     Gets the VAT control account number.
    /// </summary>
    /// <returns>VAT control account number.</returns>
    Task<string> GetVATControlAccountAsync();

    /// <summary>
    ///     Gets the VAT provisional account number.
    /// </summary>
    /// <returns>VAT provisional account number.</returns>
    Task<string> GetVATProvisionalAccountAsync();

    /// <summary>
    ///     Gets the standard VAT percentage.
    /// </summary>
    /// <returns>The standard VAT percentage.</returns>
    Task<decimal> GetStandardVatPercentageAsync();

    /// <summary>
    /// Removes the GL entries written under one batch number and link number. The compensation of a
    /// GL posting reverses its batch entries, so both values must match the posted batch. Other
    /// entries in the same batch carry a different link number and are left alone.
    /// </summary>
    Task DeleteGLEntriesByBatchAsync(string batchNumber, decimal linkNumber);

    /// <summary>
    ///     Gets the VAT percentage for a specific GL account.
    /// </summary>
    /// <param name="glAccountNumber">GL account number.</param>
    /// <returns>VAT percentage.</returns>
    Task<decimal> GetVATPercentageAsync(decimal glAccountNumber);
}
