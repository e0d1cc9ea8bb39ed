/*
 * Adds one transaction to an existing batch. It validates the batch, then the transaction header
 * against the batch's branch and period, then the optional purchase order, and derives allocations
 * from that order before anything is inserted. Only then does it take the next transaction number,
 * insert the transaction, and insert the allocations restamped with that number. Finally it
 * recalculates the batch totals so the computer total includes the new amount. All storage and
 * rule checks are delegated to injected interfaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Modules.Creditors.Persistence;
using Telvonex.Dalrofen.Modules.Creditors.Services;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.AddTransaction;

/// <summary>
/// Handler for adding a transaction to a batch.
///
/// Logic:
/// 1. Validate the batch and the transaction header
/// 2. Validate the purchase order, if any
/// 3. Derive allocations from the purchase order
/// 4. Get the next transaction number and create the transaction record
/// 5. Save allocations against the new transaction number
/// 6. Recalculate batch totals and return the transaction number
/// </summary>
internal class AddTransactionHandler
{
    private readonly IBatchRepository _batchRepository;
    private readonly ITransactionRepository _transactionRepository;
    private readonly IAllocationRepository _allocationRepository;
    private readonly IBatchValidationService _batchValidation;
    private readonly ITransactionValidationService _transactionValidation;
    private readonly IPurchaseOrderValidationService _poValidation;
    private readonly IAllocationService _allocationService;
    private readonly ICalculationService _calculationService;

    public AddTransactionHandler(
        IBatchRepository batchRepository,
        ITransactionRepository transactionRepository,
        IAllocationRepository allocationRepository,
        IBatchValidationService batchValidation,
        ITransactionValidationService transactionValidation,
        IPurchaseOrderValidationService poValidation,
        IAllocationService allocationService,
        ICalculationService calculationService)
    {
        // Every dependency is required: a null argument fails construction with
        // ArgumentNullException instead of failing at first use.
        _batchRepository = batchRepository ?? throw new ArgumentNullException(nameof(batchRepository));
        _transactionRepository = transactionRepository ?? throw new ArgumentNullException(nameof(transactionRepository));
        _allocationRepository = allocationRepository ?? throw new ArgumentNullException(nameof(allocationRepository));
        _batchValidation = batchValidation ?? throw new ArgumentNullException(nameof(batchValidation));
        _transactionValidation = transactionValidation ?? throw new ArgumentNullException(nameof(transactionValidation));
        _poValidation = poValidation ?? throw new ArgumentNullException(nameof(poValidation));
        _allocationService = allocationService ?? throw new ArgumentNullException(nameof(allocationService));
        _calculationService = calculationService ?? throw new ArgumentNullException(nameof(calculationService));
    }

    public async Task<AddTransactionResponse> HandleAsync(
        AddTransactionCommand command,
        CancellationToken cancellationToken = default)
    {
        // Resolves the stored batch first, because its branch, period, type and company drive
        // every later step.
        var batch = await _batchValidation.GetAndValidateBatchAsync(command.BatchNumber, cancellationToken);

        // The invoice is checked against the batch's stored period, not against one derived from
        // the invoice date.
        await _transactionValidation.ValidateTransactionHeaderAsync(
            batch.BranchCode,
            command.CreditorAccountNumber,
            command.InvoiceNumber,
            command.InvoiceDate,
            batch.Period,  // Use period from batch, not calculated
            command.Amount,
            cancellationToken);

        // The stored integer code is turned into its BatchType enum name for the purchase order
        // and allocation services. A code with no enum member turns into its digits as text.
        var batchTypeName = ((BatchType)batch.BatchType).ToString();

        // A null result means no purchase order applies, and no allocations are derived below.
        var purchaseOrder = await _poValidation.ValidatePurchaseOrderAsync(
            command.PurchaseOrderType,
            command.PurchaseOrderNumber,
            command.CreditorAccountNumber,
            batch.BranchCode,
            batchTypeName,
            command.Amount,
            command.AuthorizationOverride,
            cancellationToken);

        // A missing discount percentage counts as 0, and the same 0 is stored on the transaction
        // below.
        var percentageDiscount = command.DiscountPercentage ?? 0;
        var discountAmount = _calculationService.CalculateDiscount(command.Amount, percentageDiscount);

        var allocations = new List<CreditorAllocation>();
        // With no purchase order the list stays empty, and the allocation insert further down is
        // skipped.
        if (purchaseOrder != null)
        {
            allocations = await _allocationService.DeriveAllocationsFromPurchaseOrderAsync(
                batch.Company,
                command.BatchNumber,
                0, // Transaction number not yet available - set on the allocations after the transaction is created
                command.CreditorAccountNumber,
                batchTypeName,
                purchaseOrder.OrderNumber,
                purchaseOrder.OrderType,
                cancellationToken);
        }

        // The number is taken only after all validation and allocation derivation have completed.
        var transactionNumber = await _transactionRepository.GetNextTransactionNumberAsync(command.BatchNumber, cancellationToken);

        // Dates are truncated to midnight, and nullable inputs default to empty strings or 0.
        // IsAuthorised is true only when no override is given, and the override's Reason is kept
        // as its description.
        var transaction = new CreditorTransaction
        {
            Company = batch.Company,
            BatchNumber = command.BatchNumber,
            TransactionNumber = transactionNumber,
            CreditorAccount = command.CreditorAccountNumber,
            InvoiceNumber = command.InvoiceNumber,
            InvoiceDate = command.InvoiceDate.Date,
            DateReceived = command.DateReceived.Date,
            Amount = command.Amount,
            OrderType = command.PurchaseOrderType ?? string.Empty,
            OrderNumber = command.PurchaseOrderNumber ?? 0,
            PaymentTerms = command.Terms ?? 0,
            DiscountPercentage = command.DiscountPercentage ?? 0,
            // Migrated Reason: Use calculated discount
            DiscountAmount = discountAmount,
            IsOnHold = command.IsOnHold,
            Reference = command.Reference ?? string.Empty,
            Description = command.Description ?? string.Empty,
            IsAuthorised = command.AuthorizationOverride == null,
            AuthorisationOverrideDescription = command.AuthorizationOverride?.Reason ?? string.Empty
        };

        // The transaction is inserted before its allocations, which carry its number.
        await _transactionRepository.AddTransactionAsync(transaction, cancellationToken);

        if (allocations.Any())
        {
            // Each allocation is copied field by field into a new object carrying the real
            // transaction number. A field added to CreditorAllocation must also be copied here, or
            // it will be left at its default.
            allocations = allocations.Select(a => new CreditorAllocation
            {
                Company = a.Company,
                BatchNumber = a.BatchNumber,
                TransactionNumber = transactionNumber,
                GeneralLedgerAccount = a.GeneralLedgerAccount,
                Amount = a.Amount,
                Quantity = a.Quantity,
                Description = a.Description,
                SequenceNumber = a.SequenceNumber,
                Fund = a.Fund,
                Function = a.Function,
                Item = a.Item,
                Project = a.Project,
                Region = a.Region,
                Costing = a.Costing
            }).ToList();

            await _allocationRepository.AddAllocationsAsync(allocations, cancellationToken);
        }

        // Recalculate batch totals
        await _batchRepository.RecalculateBatchTotalsAsync(command.BatchNumber, cancellationToken);

        // Status is always "Success", since this method has no other return path.
        return new AddTransactionResponse
        {
            Result = new TransactionResult
            {
                BatchNumber = command.BatchNumber,
                TransactionNumber = transactionNumber,
                Status = "Success",
                Message = $"Transaction {transactionNumber} added successfully"
            }
        };
    }
}

/// <summary>
/// Wraps the TransactionResult built by HandleAsync; required forces every construction to set
/// Result.
/// </summary>
internal class AddTransactionResponse
{
    public required TransactionResult Result { get; set; }
}
