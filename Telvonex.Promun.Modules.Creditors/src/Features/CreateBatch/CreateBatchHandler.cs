/*
 * Creates a batch header. With AutoGenerateBatchNumbers on, the number comes from the repository
 * and is then checked against the related ledgers, and a clash raises
 * DuplicateTransactionException. The type name is mapped to a numeric code, and the header is
 * stored with a zero computer total and an empty status. Its details are then returned with the
 * caller's original type name and status "Created".
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.Dalrofen.Contracts.Exceptions;
using Telvonex.Dalrofen.Modules.Creditors.Configuration;
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Modules.Creditors.Exceptions;
using Telvonex.Dalrofen.Modules.Creditors.Persistence;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.CreateBatch;

/// <summary>
/// Handler for creating a new batch.
///
/// Logic:
/// 1. Check AutoGenerateBatchNumbers setting - if true, fetch the next batch number from the repository
/// 2. If false, manual batch number entry is rejected
/// 3. Validate the batch number doesn't already exist in related ledgers
/// 4. Insert the batch header and return its details
/// </summary>
internal class CreateBatchHandler
{
    private readonly IBatchRepository _batchRepository;
    private readonly IBusinessRulesService _businessRules;

    public CreateBatchHandler(
        IBatchRepository batchRepository,
        IBusinessRulesService businessRules)
    {
        _batchRepository = batchRepository ?? throw new ArgumentNullException(nameof(batchRepository));
        _businessRules = businessRules ?? throw new ArgumentNullException(nameof(businessRules));
    }

    public async Task<CreateBatchResponse> HandleAsync(CreateBatchCommand command, CancellationToken cancellationToken = default)
    {
        int batchNumber;

        if (_businessRules.AutoGenerateBatchNumbers)
        {
            batchNumber = await _batchRepository.GetNextBatchNumberAsync(cancellationToken);
        }
        else
        {
            throw new CreditorsValidationException(
                "Manual batch number entry not yet implemented");
        }

        // The ledger check runs on the generated number before the type is validated or anything
        // is stored.
        var exists = await _batchRepository.BatchNumberExistsInLedgersAsync(batchNumber, cancellationToken);
        if (exists)
        {
            throw new DuplicateTransactionException(
                $"Batch number {batchNumber} already exists in related ledgers");
        }

        int batchTypeCode;
        // Matching ignores case, so "Invoice" and "invoice" both give 1. Any other value,
        // including the empty default, throws CreditorsValidationException before the batch is
        // stored.
        switch (command.BatchType.ToUpperInvariant())
        {
            case "INVOICE": batchTypeCode = 1; break;
            case "CREDITNOTE": batchTypeCode = 2; break;
            case "JOURNAL": batchTypeCode = 3; break;
            case "PAYMENT": batchTypeCode = 4; break;
            case "DISCOUNT": batchTypeCode = 5; break;
            default: throw new CreditorsValidationException($"Invalid batch type: {command.BatchType}");
        }

        // The date is cut to midnight and Company is fixed at 1. ComputerTotal 0 and an empty
        // BatchStatus describe a batch with no transactions that has not been finalized;
        // FinalizeBatchHandler later sets 'B' or 'F'.
        var batch = new BatchHeader
        {
            Company = 1,
            BatchNumber = batchNumber,
            BatchDate = command.BatchDate.Date,
            Period = command.AccountingPeriod,
            BranchCode = command.BranchCode,
            CommonBankCode = command.BankCode,
            // Migrated Reason: Convert string to int, set empty defaults
            BatchType = batchTypeCode,
            ManualTotal = command.ManualTotal,
            ComputerTotal = 0,
            BatchStatus = ""
        };

        await _batchRepository.CreateBatchAsync(batch, cancellationToken);

        // BankCode is read back from CommonBankCode, and BatchDate is the truncated date that was
        // stored.
        return new CreateBatchResponse
        {
            BatchNumber = batch.BatchNumber,
            BatchDate = batch.BatchDate,
            BranchCode = batch.BranchCode,
            BankCode = batch.CommonBankCode,
            AccountingPeriod = batch.Period,
            // Migrated Reason: Return string name instead of int code
            BatchType = command.BatchType,
            ManualTotal = batch.ManualTotal,
            Status = "Created"
        };
    }
}

internal class CreateBatchResponse
{
    public int BatchNumber { get; set; }
    public DateTime BatchDate { get; set; }
    public int BranchCode { get; set; }
    public int BankCode { get; set; }
    public int AccountingPeriod { get; set; }
    public string BatchType { get; set; } = string.Empty;
    public decimal ManualTotal { get; set; }
    public string Status { get; set; } = string.Empty;
}
