using System;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Modules.Creditors.Extensions;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Extensions;

/// <summary>
/// Extension methods for BatchHeader entity - Enables instance-level fluent invocation.
///
/// Example usage:
/// var batch = await Creditors.CreateBatchAsync(...);
/// var tx = await batch.AddTransactionAsync(creditorAccount, invoiceNumber, amount, serviceProvider);
/// var balance = await batch.FinalizeAsync(serviceProvider);
/// </summary>
public static class BatchHeaderExtensions
{
    /// <summary>
    /// Add a transaction to this batch.
    /// The batch instance is embedded in the operation context - no need to pass BatchNumber separately.
    /// </summary>
    public static async Task<TransactionResult> AddTransactionAsync(
        this BatchHeader batch,
        decimal creditorAccount,
        string invoiceNumber,
        decimal amount,
        IServiceProvider serviceProvider,
        DateTime? invoiceDate = null,
        CancellationToken cancellationToken = default)
    {
        // Only the batch number is taken from this instance; the other header fields are not sent.
        var builder = Telvonex.Dalrofen.Modules.Creditors.Extensions.Creditors.AddTransaction()
            .ToBatch(batch.BatchNumber)           // Batch embedded in builder
            .ForCreditor(creditorAccount)
            .WithInvoice(invoiceNumber, amount);

        // Without a date, the builder keeps its own default invoice date.
        if (invoiceDate.HasValue)
            builder = builder.OnDate(invoiceDate.Value);

        return await builder.ExecuteAsync(serviceProvider, cancellationToken);
    }

    /// <summary>
    /// Finalize this batch with exact fluent query style.
    /// Usage: var result = await batch.FinalizeAsync(serviceProvider);
    /// </summary>
    public static async Task<FinalizationResult> FinalizeAsync(
        this BatchHeader batch,
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        // Uses the batch number only, so the stored batch is re-read and totals are recalculated,
        // whatever this instance holds.
        return await Telvonex.Dalrofen.Modules.Creditors.Extensions.Creditors.FinalizeBatchAsync(
            batch.BatchNumber,
            serviceProvider,
            cancellationToken);
    }

    /// <summary>
    /// Check if batch is out of balance.
    /// </summary>
    public static bool IsOutOfBalance(this BatchHeader batch)
    {
        // Depends on IsBalanced on the entity, not on a fresh recalculation.
        return !batch.IsBalanced;
    }

    /// <summary>
    /// Get batch type as enum.
    /// </summary>
    public static BatchType GetBatchTypeEnum(this BatchHeader batch)
    {
        // A plain cast, so a code outside the enum gives an unnamed enum value instead of
        // throwing.
        return (BatchType)batch.BatchType;
    }
}
