using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Extensions;

/// <summary>
/// Retrieval extensions for Receipt domain entity.
/// Provides convenient methods to load receipts by various identifiers (composite, ReRef, PPRef).
/// </summary>
internal static class ReceiptRetrievalExtensions
{
    /// <summary>
    /// Retrieves a receipt by its composite key: ReceiptDate, ReceiptNo, AccountNo.
    /// Uses IReceiptingRepository.GetByCompositeKeyAsync for full reconstruction.
    /// </summary>
    /// <param name="accountNumber">Account number.</param>
    /// <param name="receiptDate">Receipt date.</param>
    /// <param name="receiptNumber">Receipt number.</param>
    /// <param name="services">Service provider.</param>
    /// <returns>Receipt if found; null otherwise.</returns>
    public static async Task<Domain.Receipting.Receipt?> GetByCompositeKeyAsync(
        decimal accountNumber,
        DateTime receiptDate,
        int receiptNumber,
        IServiceProvider services)
    {
        // Machine number is passed as 0 here, so this lookup relies on date, receipt number and
        // account number only.
        var repo = services.GetRequiredService<IReceiptingRepository>();
        return await repo.GetByCompositeKeyAsync(0, receiptNumber, receiptDate, accountNumber);
    }

    /// <summary>
    /// Retrieves a receipt by RReRef value.
    /// </summary>
    /// <param name="rrn">RReRef value.</param>
    /// <param name="services">Service provider.</param>
    /// <returns>Receipt if found; null otherwise.</returns>
    public static async Task<Domain.Receipting.Receipt?> GetByRrnAsync(
        string rrn,
        IServiceProvider services)
    {
        // Blank references short-circuit to null without resolving the repository.
        if (string.IsNullOrWhiteSpace(rrn))
            return null;

        var repo = services.GetRequiredService<IReceiptingRepository>();
        return await repo.GetByRrnAsync(rrn);
    }

    /// <summary>
    /// Retrieves a receipt by Payment Provider Reference (PPRef).
    /// </summary>
    /// <param name="ppRef">PPRef value.</param>
    /// <param name="services">Service provider.</param>
    /// <returns>Receipt if found; null otherwise.</returns>
    public static async Task<Domain.Receipting.Receipt?> GetByPaymentProviderReferenceAsync(
        string ppRef,
        IServiceProvider services)
    {
        if (string.IsNullOrWhiteSpace(ppRef))
            return null;

        var repo = services.GetRequiredService<IReceiptingRepository>();
        return await repo.GetByPaymentProviderReferenceAsync(ppRef);
    }

    /// <summary>
    /// Retrieves a receipt by the 22-char reference format: RCT + machineNo(3) + receiptDate(8) + receiptNo(8).
    /// </summary>
    /// <param name="receiptReference">22-character receipt reference.</param>
    /// <param name="services">Service provider.</param>
    /// <returns>Receipt if found; null otherwise.</returns>
    public static async Task<Domain.Receipting.Receipt?> GetByReferenceAsync(
        string receiptReference,
        IServiceProvider services)
    {
        // The length check guarantees the fixed slices below stay in range; StartsWith uses a
        // culture-sensitive comparison, so a different prefix returns null.
        if (string.IsNullOrWhiteSpace(receiptReference) || receiptReference.Length != 22 || !receiptReference.StartsWith("RCT"))
            return null;

        // Parse: positions 3-5 = machineNo, 6-13 = date, 14-21 = receiptNo
        if (!int.TryParse(receiptReference.AsSpan(3, 3), out int machineNo))
            return null;

        // Exact yyyyMMdd parsing rejects impossible dates such as month 13, returning null instead
        // of querying with a bad key.
        if (!DateTime.TryParseExact(receiptReference.Substring(6, 8), "yyyyMMdd", null,
            System.Globalization.DateTimeStyles.None, out var date))
            return null;

        // int.TryParse accepts a leading sign or surrounding whitespace inside the slice, so the
        // digit fields are not strictly all digits.
        if (!int.TryParse(receiptReference.AsSpan(14, 8), out int receiptNo))
            return null;

        var repo = services.GetRequiredService<IReceiptingRepository>();
        // Account number is passed as 0m, the mirror of GetByCompositeKeyAsync, which passes
        // machine 0 instead.
        return await repo.GetByCompositeKeyAsync(machineNo, receiptNo, date, 0m);
    }
}
