/*
 * Synchronises a receipt from an external system. The handler rejects a ReceiptId it has already
 * stored, then passes the receipt through the validation service's currency-policy, business-rule
 * and field-normalisation steps. It then checks line totals and VAT and persists the receipt,
 * returning the stored identifiers with any validation warnings. Each step returns a new Receipt
 * value that replaces the local variable, so later steps see earlier changes. Validation and
 * duplicate failures are logged and rethrown unchanged. Cancellation passes through, and any other
 * exception is wrapped in a DatabaseException or ConcurrencyException chosen by its type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.Dalrofen.Contracts.Exceptions;
using Telvonex.Dalrofen.Modules.Receipting.Configuration;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Infrastructure.Events;
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Telvonex.Dalrofen.Modules.Receipting.Services;
using Telvonex.Dalrofen.Modules.Receipting.Shared.Interfaces;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Receipting.Features.SyncReceipt;

/// <summary>
/// Carries the receipt to synchronise; Validate checks only structure and presence, leaving numeric
/// parsing of account and GL values to the handler.
/// </summary>
internal record SyncReceiptCommand(Receipt Receipt)
{
    /// <summary>
    /// Checks run in order and the first failure throws; each per-type loop inspects only lines of
    /// its own IncomeType, so other types pass these loops unchecked.
    /// </summary>
    public void Validate()
    {
        if (Receipt == null)
        {
            throw new ArgumentNullException(nameof(Receipt));
        }

        // ReceiptId is the duplicate-detection key in the handler, so a blank or whitespace-only
        // value is refused here.
        if (string.IsNullOrWhiteSpace(Receipt.ReceiptId))
        {
            throw new ArgumentException("ReceiptId is required for receipt synchronization", nameof(Receipt));
        }

        if (Receipt.Lines == null || Receipt.Lines.Count == 0)
        {
            throw new ArgumentException("Receipt must have at least one line", nameof(Receipt));
        }

        // Every line needs a ReceiptLineId whatever its income type.
        if (Receipt.Lines.Any(line => string.IsNullOrWhiteSpace(line.ReceiptLineId)))
        {
            throw new ArgumentException("All receipt lines must have receipt_line_id for synchronization", nameof(Receipt));
        }

        // Only presence is checked here; a non-numeric or non-positive account number is rejected
        // later by ParseRequiredDecimal.
        foreach (var consumerLine in Receipt.Lines.Where(l => l.IncomeType == IncomeType.Consumer))
        {
            if (string.IsNullOrWhiteSpace(consumerLine.AccountNumber))
            {
                throw new ArgumentException(
                    $"Account number is required for consumer allocation on line {consumerLine.SequenceNumber}", nameof(Receipt));
            }
        }

        foreach (var jobLine in Receipt.Lines.Where(l => l.IncomeType == IncomeType.Job))
        {
            // Both a missing job number and a non-positive one, such as 0 or -3, fail here.
            if (!jobLine.JobNumber.HasValue || jobLine.JobNumber.Value <= 0)
            {
                throw new ArgumentException(
                    $"Valid job number is required for job allocation on line {jobLine.SequenceNumber}", nameof(Receipt));
            }
        }

        foreach (var voteLine in Receipt.Lines.Where(l => l.IncomeType == IncomeType.Vote))
        {
            // Presence only; the GL value is parsed as a decimal later, during allocation
            // conversion.
            if (string.IsNullOrWhiteSpace(voteLine.GLAllocation))
            {
                throw new ArgumentException(
                    $"GL allocation is required for vote allocation on line {voteLine.SequenceNumber}", nameof(Receipt));
            }
        }
    }
}

/// <summary>
/// Runs one receipt through duplicate check, validation, financial checks and persistence,
/// translating failures into the exception types the caller expects.
/// </summary>
internal class SyncReceiptHandler : IHandler<SyncReceiptCommand, SyncReceiptResponse>
    {
        private readonly IReceiptingRepository _receiptingRepository;
        private readonly IReceiptValidationService _validationService;
        private readonly IFinancialCalculationService _calculationService;
        private readonly ITransactionService _transactionService;
        private readonly IBusinessRulesService _businessRules;
        private readonly IGeneralLedgerRepository _generalLedgerRepository;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILogger<SyncReceiptHandler> _logger;

        public SyncReceiptHandler(
            IReceiptingRepository receiptingRepository,
            IReceiptValidationService validationService,
            IFinancialCalculationService calculationService,
            ITransactionService transactionService,
            IBusinessRulesService businessRules,
            IGeneralLedgerRepository generalLedgerRepository,
            IEventPublisher eventPublisher,
            ILogger<SyncReceiptHandler> logger)
        {
            // The null guards fail at construction, so a missing dependency cannot surface halfway
            // through a sync.
            _receiptingRepository = receiptingRepository ?? throw new ArgumentNullException(nameof(receiptingRepository));
            _validationService = validationService ?? throw new ArgumentNullException(nameof(validationService));
            _calculationService = calculationService ?? throw new ArgumentNullException(nameof(calculationService));
            _transactionService = transactionService ?? throw new ArgumentNullException(nameof(transactionService));
            _businessRules = businessRules ?? throw new ArgumentNullException(nameof(businessRules));
            _generalLedgerRepository = generalLedgerRepository ?? throw new ArgumentNullException(nameof(generalLedgerRepository));
            _eventPublisher = eventPublisher ?? throw new ArgumentNullException(nameof(eventPublisher));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public async Task<SyncReceiptResponse> HandleAsync(SyncReceiptCommand request, CancellationToken cancellationToken = default)
        {
            // Validate the command
            request.Validate();

            // Reassigned after each pipeline step, so the catch blocks log the ReceiptId of the
            // latest receipt value.
            var receipt = request.Receipt;

            _logger.LogInformation("Starting receipt synchronization for ReceiptId: {ReceiptId}", receipt.ReceiptId);

            // Validate ran before this try, so its ArgumentExceptions reach the caller unwrapped;
            // anything else thrown in here that is not caught specifically becomes a wrapped
            // exception.
            try
            {
                // Check for duplicate transaction using ReceiptId
                var existingReceipt = await _receiptingRepository.FindByReceiptIdAsync(receipt.ReceiptId, cancellationToken);
                // A non-null result means this ReceiptId is already stored; the
                // DuplicateTransactionException is caught below, logged at information level and
                // rethrown as is.
                if (existingReceipt != null)
                {
                    _logger.LogWarning("Receipt with ReceiptId {ReceiptId} already exists", receipt.ReceiptId);
                    throw new DuplicateTransactionException(receipt.ReceiptId);
                }

                // Apply currency policy
                receipt = await _validationService.ApplyCurrencyPolicyAsync(receipt, cancellationToken);

                // Validate business rules
                var warnings = await _validationService.ValidateReceiptAsync(receipt, cancellationToken);
                // Warnings are attached to the receipt rather than thrown; the response at the end
                // reads them from the final receipt value.
                receipt = receipt with { ValidationWarnings = warnings };

                // Field-level normalization & validation
                receipt = await _validationService.ValidateAndNormalizeFieldsAsync(receipt, cancellationToken);

                // NOTE: Sync mode does NOT auto-allocate
                _logger.LogDebug("Skipping auto-allocation for external receipt: {ReceiptId}", receipt.ReceiptId);

                // Validate financial calculations
                receipt = await ValidateFinancialCalculationsAsync(receipt, cancellationToken);

                // Persist the receipt to the Promun database
                var receiptResult = await _receiptingRepository.PersistReceiptAsync(receipt, cancellationToken);

                // Identifiers come from the repository result, which supplies the internal
                // ReceiptNo assigned on persistence.
                _logger.LogInformation("Receipt synchronized successfully - ReceiptId: {ReceiptId}, Internal ReceiptNo: {ReceiptNo}",
                    receiptResult.ReceiptId, receiptResult.ReceiptNo);

                // Return the successful response with ReceiptId for external system reference
                return SyncReceiptResponse.Success(receiptResult, receipt.ValidationWarnings);
            }
            catch (ReceiptValidationException ex)
            {
                // Raised by the financial checks, ParseRequiredDecimal or the services; the
                // messages are joined with commas for the log and the exception is rethrown
                // unchanged.
                _logger.LogWarning("Receipt validation failed for ReceiptId {ReceiptId}: {Errors}",
                    receipt.ReceiptId, string.Join(", ", ex.ValidationMessages));
                throw;
            }
            catch (DuplicateTransactionException ex)
            {
                _logger.LogInformation("Duplicate transaction detected for ReceiptId {ReceiptId}: {Message}",
                    receipt.ReceiptId, ex.Message);
                throw;
            }
            catch (OperationCanceledException)
            {
                // This clause must stay before the general catch, or cancellation would be
                // reported as a DatabaseException.
                throw;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Unexpected error during receipt synchronization for ReceiptId {ReceiptId}", receipt.ReceiptId);

                // Arms are tried top to bottom, so the message-filtered InvalidOperationException
                // arm must precede the plain one. Any other type, such as an ArgumentException
                // from a service, becomes "Unexpected database error occurred". The cast gives the
                // switch a common result type.
                var outerWrapper = ex switch
                {
                    InvalidOperationException invalidOpEx when invalidOpEx.Message.Contains("Sequence contains no elements")
                        => new DatabaseException("Database constraint violation - invalid machine configuration", ex),
                    InvalidOperationException
                        => new ConcurrencyException("Transaction conflict detected", ex),
                    TimeoutException
                        => new DatabaseException("Database operation timed out", ex),
                    _ => (Exception)new DatabaseException("Unexpected database error occurred", ex)
                };
                // The original exception travels as InnerException, keeping its stack trace for
                // diagnosis.
                throw outerWrapper;
            }
        }

        /// <summary>
        /// Returns the receipt unchanged; its only effect is to throw ReceiptValidationException
        /// when totals or VAT disagree.
        /// </summary>
        private async Task<Receipt> ValidateFinancialCalculationsAsync(
            Receipt receipt,
            CancellationToken cancellationToken)
        {
            // Convert allocations to free allocations for calculation
            var freeAllocations = ConvertLinesToAllocations(receipt.Lines);

            // Calculate totals
            var calculatedTotal = _calculationService.CalculateTotalAmount(freeAllocations);
            // Sums the raw line amounts to compare with the calculation service's total over the
            // converted allocations.
            var linesTotal = receipt.Lines.Sum(l => l.Amount);

            // Validate receipt total matches calculated total
            var totalMismatch = Math.Abs(calculatedTotal - linesTotal);
            if (totalMismatch > 0.01m)
            {
                throw new ReceiptValidationException(
                    $"Receipt total mismatch: calculated {calculatedTotal}, receipt shows {linesTotal}");
            }

            // Validate VAT calculations if present
            var vatLines = receipt.Lines.Where(l => l.IncomeType == IncomeType.Vote && l.VATAmount > 0);
            // Only Vote lines with a positive VATAmount are checked; lines with zero or negative
            // VAT skip this loop.
            foreach (var vatLine in vatLines)
            {
                // Try to parse GL allocation
                if (decimal.TryParse(vatLine.GLAllocation, out var glAccountNumber))
                {
                    // Get VAT percentage from the general ledger using the repository
                    var vatPercentage = await _generalLedgerRepository.GetVATPercentageAsync(glAccountNumber);

                    // A percentage of zero or less skips the check, so the line's VATAmount is
                    // accepted whatever it is.
                    if (vatPercentage > 0)
                    {
                        var expectedVatAmount = _calculationService.CalculateVAT(vatLine.Amount, vatPercentage);
                        var vatVariance = Math.Abs(vatLine.VATAmount - expectedVatAmount);

                        // Uses the same one-cent tolerance as the totals: expected 15.00 accepts
                        // 15.01 but rejects 15.02.
                        if (vatVariance > 0.01m)
                        {
                            throw new ReceiptValidationException(
                                $"VAT calculation mismatch for line {vatLine.SequenceNumber}: " +
                                $"expected {expectedVatAmount}, got {vatLine.VATAmount}");
                        }
                    }
                }
                else
                {
                    _logger.LogWarning("Invalid GL allocation format for VAT validation: {GLAllocation}", vatLine.GLAllocation);
                }
            }

            return receipt;
        }

        /// <summary>
        /// Builds one allocation per line in line order, choosing the allocation type by
        /// IncomeType. Any income type other than Job or Vote, including Consumer, becomes a
        /// ConsumerAllocation that needs a numeric account number. The first invalid line throws,
        /// so no partial list is returned.
        /// </summary>
        private static List<Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting.Allocation> ConvertLinesToAllocations(List<ReceiptLine> lines)
        {
            var allocations = new List<Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting.Allocation>();

            foreach (var line in lines)
            {
                // The switch expression throws from inside an initializer, so a bad line aborts
                // the whole conversion rather than being skipped.
                Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting.Allocation allocation = line.IncomeType switch
                {
                    IncomeType.Consumer => new ConsumerAllocation
                    {
                        AccountNumber = ParseRequiredDecimal(line.AccountNumber, $"Consumer account number on line {line.SequenceNumber}"),
                        Amount = line.Amount,
                        IncomeCode = line.IncomeCode,
                        LineDescription = line.Description
                    },
                    IncomeType.Job => new JobAllocation
                    {
                        JobNumber = line.JobNumber ?? throw new ReceiptValidationException(
                            $"Job number is required for job allocation on line {line.SequenceNumber}"),
                        Amount = line.Amount,
                        IncomeCode = line.IncomeCode,
                        LineDescription = line.Description
                    },
                    IncomeType.Vote => new GLAllocation
                    {
                        GLAccountNumber = ParseRequiredDecimal(line.GLAllocation, $"GL account number on line {line.SequenceNumber}"),
                        Amount = line.Amount,
                        IncomeCode = line.IncomeCode,
                        LineDescription = line.Description
                    },
                    _ => new ConsumerAllocation
                    {
                        AccountNumber = ParseRequiredDecimal(line.AccountNumber, $"Account number on line {line.SequenceNumber}"),
                        Amount = line.Amount,
                        IncomeCode = line.IncomeCode,
                        LineDescription = line.Description
                    }
                };

                // Order is preserved, so allocation index matches line index.
                allocations.Add(allocation);
            }

            return allocations;
        }

        /// <summary>
        /// Three stages, each with its own message. For example, "  " fails as required, "12A"
        /// fails as a format error, "0" or "-5" fails as non-positive, and "1234" returns 1234.
        /// </summary>
        private static decimal ParseRequiredDecimal(string? value, string fieldDescription)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ReceiptValidationException($"{fieldDescription} is required for sync receipts.");
            }

            if (!decimal.TryParse(value, out var parsedValue))
            {
                throw new ReceiptValidationException(
                    $"Invalid {fieldDescription.ToLowerInvariant()} format: '{value}'. Must be a valid numeric value.");
            }

            // Sync receipts should always have real values, not placeholders
            if (parsedValue <= 0)
            {
                throw new ReceiptValidationException(
                    $"{fieldDescription} must be greater than zero: '{value}'. " +
                    "Placeholder values not allowed in sync receipts.");
            }
            // Only strictly positive values reach this point.
            return parsedValue;
        }

        /// <summary>
        /// Publishes ReceiptPostedEvent after successful receipt persistence.
        /// This is fire-and-forget.
        /// </summary>
        private void PublishReceiptPostedEvent(Receipt receipt, int receiptNumber)
        {
            // Any exception from building or publishing the event is caught below, so the method
            // never throws to its caller.
            try
            {
                // When ReceiptId is null, the receipt number's text serves as the correlation id;
                // for example, 4521 gives "4521".
                var receiptPostedEvent = new ReceiptPostedEvent
                {
                    CorrelationId = receipt.ReceiptId ?? receiptNumber.ToString(),
                    Receipt = receipt,
                    ReceiptNumber = receiptNumber,
                    MachineNumber = receipt.MachineNumber,
                    ReceiptDate = receipt.ReceiptDate,
                    TotalAmount = receipt.TotalAmount,
                    PaymentType = receipt.PaymentType
                };

                // The success debug log is written after this call returns, so it means only that
                // the publish call did not throw.
                _eventPublisher.PublishFireAndForget(receiptPostedEvent);
                _logger.LogDebug(
                    "ReceiptPostedEvent published for synced receipt: ReceiptId={ReceiptId}, ReceiptNo={ReceiptNo}",
                    receipt.ReceiptId, receiptNumber);
            }
            catch (Exception ex)
            {
                // Never let event publishing break the sync path — log and continue
                _logger.LogError(ex,
                    "Error publishing ReceiptPostedEvent for synced receipt: {ReceiptId}",
                    receipt.ReceiptId);
            }
        }

    }
