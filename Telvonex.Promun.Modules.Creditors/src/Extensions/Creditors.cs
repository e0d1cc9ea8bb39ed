/*
 * Static entry points that each resolve a feature handler from the given IServiceProvider, build
 * its command or query from plain arguments, await HandleAsync and return either part of the
 * response or, for batches, a BatchHeader rebuilt from the response. Nothing is held between
 * calls, and every method needs a provider in which the matching handler is registered.
 * Transactions are added through a fluent builder instead. Three small calculation helpers support
 * period and discount arithmetic.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.Dalrofen.Modules.Creditors.Domain.Builders;
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Modules.Creditors.Exceptions;
using Telvonex.Dalrofen.Modules.Creditors.Features.AddTransaction;
using Telvonex.Dalrofen.Modules.Creditors.Features.CreateBatch;
using Telvonex.Dalrofen.Modules.Creditors.Features.FinalizeBatch;
using Telvonex.Dalrofen.Modules.Creditors.Features.GetBatch;
using Telvonex.Dalrofen.Modules.Creditors.Features.GetPurchaseOrderTypes;
using Telvonex.Dalrofen.Modules.Creditors.Features.SearchBanks;
using Telvonex.Dalrofen.Modules.Creditors.Features.SearchBatches;
using Telvonex.Dalrofen.Modules.Creditors.Features.SearchBranches;
using Telvonex.Dalrofen.Modules.Creditors.Features.SearchCreditors;
using Telvonex.Dalrofen.Modules.Creditors.Features.SearchPurchaseOrders;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.Dalrofen.Modules.Creditors.Extensions;

/// <summary>
/// Static fluent extension methods for Creditors - Enables simplified invocation from callers.
/// These wrappers handle service resolution and provide natural, domain-specific APIs.
///
/// Example usage:
/// var batch = await Creditors.CreateBatchAsync(...);
/// var transaction = await batch.AddTransactionAsync(...);
/// var balance = await batch.FinalizeAsync(...);
/// </summary>
public static class Creditors
{
    /// <summary>
    /// Create a new batch for creditor transactions.
    /// </summary>
    public static async Task<BatchHeader> CreateBatchAsync(
        DateTime batchDate,
        int branchCode,
        int bankCode,
        BatchType batchType,
        decimal manualTotal,
        IServiceProvider serviceProvider,
        int? accountingPeriod = null,  // Optional - defaults to current month
        CancellationToken cancellationToken = default)
    {
        // GetRequiredService throws InvalidOperationException when the handler is not registered,
        // so the module's handlers must be in the container before any method here is called.
        var handler = serviceProvider.GetRequiredService<CreateBatchHandler>();

        // The enum is sent by name, and CreateBatchHandler uppercases that name and maps it to a
        // code, so only names matching its cases are accepted. A missing period becomes
        // year*100+month of the batch date.
        var command = new CreateBatchCommand
        {
            BatchDate = batchDate,
            AccountingPeriod = accountingPeriod ?? CalculateCurrentPeriod(batchDate),
            BranchCode = branchCode,
            BankCode = bankCode,
            BatchType = batchType.ToString(),
            ManualTotal = manualTotal
        };

        var response = await handler.HandleAsync(command, cancellationToken);
        // The header is rebuilt from the response rather than read back from storage. Company is
        // fixed at 1, BatchType is the enum's integer value, and ComputerTotal and BatchStatus
        // start as 0 and empty, the same values the handler stores.
        return new BatchHeader
        {
            // Migrated Reason: Required fields that BatchHeader expects
            Company = 1,
            BatchNumber = response.BatchNumber,
            BatchDate = response.BatchDate,
            BranchCode = response.BranchCode,
            CommonBankCode = response.BankCode,
            Period = response.AccountingPeriod,
            // Migrated Reason: Convert enum to int for BatchType
            BatchType = (int)batchType,
            ManualTotal = response.ManualTotal,
            ComputerTotal = 0,
            BatchStatus = ""
        };
    }

    /// <summary>
    /// Retrieve a batch by number.
    /// </summary>
    public static async Task<BatchHeader?> GetBatchAsync(
        int batchNumber,
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        // Resolved per call, like every handler here.
        var handler = serviceProvider.GetRequiredService<GetBatchHandler>();

        var query = new GetBatchQuery { BatchNumber = batchNumber };
        var response = await handler.HandleAsync(query, cancellationToken);

        // A null response means no batch was found, and it is returned as null rather than thrown.
        // Otherwise, unlike CreateBatchAsync, ComputerTotal and Status come from the stored batch,
        // while Company is still fixed at 1.
        if (response == null) return null;

        // Convert GetBatchResponse to BatchHeader
        return new BatchHeader
        {
            Company = 1,  // Default company
            BatchNumber = response.BatchNumber,
            BatchDate = response.BatchDate,
            BranchCode = response.BranchCode,
            CommonBankCode = response.BankCode,
            Period = response.AccountingPeriod,
            BatchType = response.BatchTypeCode,
            ManualTotal = response.ManualTotal,
            ComputerTotal = response.ComputerTotal,
            BatchStatus = response.Status
        };
    }

    /// <summary>
    /// Finalize (balance) a batch - verify and commit all transactions.
    /// </summary>
    public static async Task<FinalizationResult> FinalizeBatchAsync(
        int batchNumber,
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        var handler = serviceProvider.GetRequiredService<FinalizeBatchHandler>();

        // ForceBalance keeps its default of false, so FinalizeBatchHandler throws
        // CreditorsValidationException for an out-of-balance batch instead of marking it 'F'.
        var command = new FinalizeBatchCommand { BatchNumber = batchNumber };
        var response = await handler.HandleAsync(command, cancellationToken);

        return response.Result;
    }

    /// <summary>
    /// Search for batches by date.
    /// </summary>
    public static async Task<List<BatchSummary>> SearchBatchesAsync(
        DateTime fromDate,
        DateTime toDate,
        IServiceProvider serviceProvider,
        int? branchCode = null,
        BatchType? batchType = null,
        string? status = null,
        CancellationToken cancellationToken = default)
    {
        var handler = serviceProvider.GetRequiredService<SearchBatchesHandler>();

        // fromDate goes in as BatchDate. The batch type is sent as its numeric value in text, so
        // an enum value of 2 becomes "2", and a null type stays null.
        var query = new SearchBatchesQuery
        {
            BatchDate = fromDate,
            BranchCode = branchCode,
            BatchType = ((int?)batchType)?.ToString()
        };

        var response = await handler.HandleAsync(query, cancellationToken);
        return response.Batches;
    }

    /// <summary>
    /// Add a transaction to an existing batch using fluent builder pattern.
    /// </summary>
    public static CreditorTransactionBuilder AddTransaction()
    {
        // Returns a new builder on each call. The caller chains ToBatch, ForCreditor, WithInvoice
        // and optionally OnDate, then calls ExecuteAsync with a provider, as
        // BatchHeaderExtensions.AddTransactionAsync does.
        return new CreditorTransactionBuilder();
    }

    /// <summary>
    /// Search for creditors by account number or name.
    /// </summary>
    public static async Task<List<CreditorSummary>> SearchCreditorsAsync(
        string? searchTerm,
        IServiceProvider serviceProvider,
        int? branchCode = null,
        bool activeOnly = true,
        CancellationToken cancellationToken = default)
    {
        var handler = serviceProvider.GetRequiredService<SearchCreditorsHandler>();

        // A null branch becomes 0 in the query, and the search term is passed through unchanged,
        // null included.
        var query = new SearchCreditorsQuery
        {
            Query = searchTerm,
            BranchCode = branchCode ?? 0
        };

        var response = await handler.HandleAsync(query, cancellationToken);
        return response.Creditors;
    }

    /// <summary>
    /// Get list of authorized banks.
    /// </summary>
    public static async Task<List<BankSummary>> GetBanksAsync(
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        var handler = serviceProvider.GetRequiredService<SearchBanksHandler>();

        // The query carries no filters, so the list is whatever the handler returns.
        var query = new SearchBanksQuery();
        var response = await handler.HandleAsync(query, cancellationToken);
        return response.Banks;
    }

    /// <summary>
    /// Get list of authorized branches.
    /// </summary>
    public static async Task<List<BranchSummary>> GetBranchesAsync(
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        var handler = serviceProvider.GetRequiredService<SearchBranchesHandler>();

        // Same unfiltered pattern as GetBanksAsync.
        var query = new SearchBranchesQuery();
        var response = await handler.HandleAsync(query, cancellationToken);
        return response.Branches;
    }

    /// <summary>
    /// Get list of valid purchase order types.
    /// </summary>
    public static async Task<List<PurchaseOrderType>> GetPurchaseOrderTypesAsync(
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        var handler = serviceProvider.GetRequiredService<GetPurchaseOrderTypesHandler>();

        var query = new GetPurchaseOrderTypesQuery();
        var response = await handler.HandleAsync(query, cancellationToken);
        return response.OrderTypes;
    }

    /// <summary>
    /// Looks up purchase orders for one creditor account through SearchPurchaseOrdersHandler and
    /// returns the response's list.
    /// </summary>
    public static async Task<List<PurchaseOrderSummary>> SearchPurchaseOrdersAsync(
        decimal creditorAccount,
        IServiceProvider serviceProvider,
        string? orderType = null,
        int? branchCode = null,
        CancellationToken cancellationToken = default)
    {
        var handler = serviceProvider.GetRequiredService<SearchPurchaseOrdersHandler>();

        // Null arguments become an empty string or 0 in the query, and TransactionType is always
        // empty.
        var query = new SearchPurchaseOrdersQuery
        {
            CreditorAccountNumber = creditorAccount,
            OrderType = orderType ?? string.Empty,
            BranchCode = branchCode ?? 0,
            TransactionType = string.Empty
        };

        var response = await handler.HandleAsync(query, cancellationToken);
        return response.PurchaseOrders;
    }

    #region Calculation Methods

    /// <summary>
    /// Builds a yyyymm period number: year 2024 and month 3 give 2024*100+3 = 202403.
    /// CreateBatchAsync uses it when no period is given.
    /// </summary>
    public static int CalculateCurrentPeriod(DateTime date)
    {
        return date.Year * 100 + date.Month;
    }

    /// <summary>
    /// Takes a percentage, not a fraction, and rounds to 2 places using decimal Math.Round's
    /// default banker's rounding. For example, 1234.56 at 7.5 gives 92.592, which rounds to 92.59,
    /// and an exact midpoint such as 0.125 becomes 0.12.
    /// </summary>
    public static decimal CalculateDiscountAmount(decimal amount, decimal discountPercentage)
    {
        return Math.Round(amount * (discountPercentage / 100), 2);
    }

    /// <summary>
    /// Plain subtraction with no rounding or floor, so a discount larger than the gross gives a
    /// negative net. For example, 1234.56 less 92.59 is 1141.97.
    /// </summary>
    public static decimal CalculateNetAmount(decimal grossAmount, decimal discountAmount)
    {
        return grossAmount - discountAmount;
    }

    #endregion
}
