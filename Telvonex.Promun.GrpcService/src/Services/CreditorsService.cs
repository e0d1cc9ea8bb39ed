/*
 * Turns Creditors gRPC calls into calls on the static Creditors domain facade. Each call passes
 * the request fields, the injected service provider and the call's cancellation token, then
 * converts the returned domain objects with CreditorsMapper. Protobuf defaults stand for "not
 * set": a zero branch code or accounting period, or a blank string, becomes a null filter or is
 * skipped. Each method wraps its work in a try block, so any exception, including validation
 * errors raised here, leaves as an RpcException built by ErrorMapper. Only GetBatch lets its own
 * RpcException through unchanged.
 */
using System.Globalization;
using Telvonex.Dalrofen.GrpcService.Creditors;
using Telvonex.Dalrofen.GrpcService.Services.Mappers;
using Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;
using Telvonex.Dalrofen.Modules.Creditors.Extensions;
using CreditorsDomain = Telvonex.Dalrofen.Modules.Creditors.Extensions.Creditors;
using ProtoCreditorsService = Telvonex.Dalrofen.GrpcService.Creditors.CreditorsService;

namespace Telvonex.Dalrofen.GrpcService.Services;

/// <summary>
/// gRPC service implementation for Creditors operations
/// This is the thin translation layer between gRPC and the Creditors SDK
/// </summary>
public class CreditorsService : ProtoCreditorsService.CreditorsServiceBase
{
    /// <summary>
    /// Passed through unchanged to every domain call; this class resolves nothing from it itself.
    /// </summary>
    private readonly IServiceProvider _serviceProvider;
    private readonly ILogger<CreditorsService> _logger;

    public CreditorsService(
        IServiceProvider serviceProvider,
        ILogger<CreditorsService> logger)
    {
        _serviceProvider = serviceProvider;
        _logger = logger;
    }

    /// <summary>
    /// Create a new batch
    /// </summary>
    public override async Task<BatchResponse> CreateBatch(
        CreateBatchRequest request,
        Grpc.Core.ServerCallContext context)
    {
        try
        {
            _logger.LogInformation(
                "Creating batch: BranchCode={BranchCode}, BankCode={BankCode}, BatchType={BatchType}",
                request.BranchCode, request.BankCode, request.BatchType);

            // Parse batch type
            if (!Enum.TryParse<BatchType>(request.BatchType, out var batchType))
            {
                // Enum.TryParse is case-sensitive here and also accepts numeric text, so "99"
                // parses even when no member has that value; an unknown name stops here and the
                // catch below converts the ArgumentException.
                throw new ArgumentException($"Invalid batch type: {request.BatchType}");
            }

            // An accounting period of 0, the protobuf default, becomes null, so the choice of
            // period is left to the domain call.
            var batch = await CreditorsDomain.CreateBatchAsync(
                batchDate: TimestampMapper.FromProto(request.BatchDate),
                branchCode: request.BranchCode,
                bankCode: request.BankCode,
                batchType: batchType,
                manualTotal: MoneyMapper.FromProtoMoney(request.ManualTotal),
                serviceProvider: _serviceProvider,
                accountingPeriod: request.AccountingPeriod > 0 ? request.AccountingPeriod : null,
                cancellationToken: context.CancellationToken);

            _logger.LogInformation(
                "Batch created: BatchNumber={BatchNumber}",
                batch.BatchNumber);

            return CreditorsMapper.ToProtoBatchResponse(batch);
        }
        catch (Exception ex)
        {
            // Every failure in this method goes through here, including the invalid batch type
            // above; the class logger is passed along with it.
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Get a batch by ID
    /// </summary>
    public override async Task<BatchResponse> GetBatch(
        GetBatchRequest request,
        Grpc.Core.ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting batch: BatchNumber={BatchNumber}", request.BatchNumber);

            var batch = await CreditorsDomain.GetBatchAsync(
                request.BatchNumber,
                _serviceProvider,
                context.CancellationToken);

            // A null result means no batch has this number; the NotFound exception is raised
            // inside the try block.
            if (batch == null)
            {
                throw new Grpc.Core.RpcException(
                    new Grpc.Core.Status(
                        Grpc.Core.StatusCode.NotFound,
                        $"Batch not found: {request.BatchNumber}"));
            }

            return CreditorsMapper.ToProtoBatchResponse(batch);
        }
        catch (Grpc.Core.RpcException)
        {
            // Without this clause the NotFound above would fall into the general catch and be
            // rebuilt by ErrorMapper.
            throw;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Finalize a batch
    /// </summary>
    public override async Task<FinalizeBatchResponse> FinalizeBatch(
        FinalizeBatchRequest request,
        Grpc.Core.ServerCallContext context)
    {
        try
        {
            _logger.LogInformation(
                "Finalizing batch: BatchNumber={BatchNumber}",
                request.BatchNumber);

            var result = await CreditorsDomain.FinalizeBatchAsync(
                request.BatchNumber,
                _serviceProvider,
                context.CancellationToken);

            _logger.LogInformation(
                "Batch finalized: BatchNumber={BatchNumber}, Status={Status}",
                request.BatchNumber, result.Status);

            return CreditorsMapper.ToProtoFinalizeBatchResponse(result);
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Search batches by date
    /// </summary>
    public override async Task<SearchBatchesResponse> SearchBatches(
        SearchBatchesRequest request,
        Grpc.Core.ServerCallContext context)
    {
        try
        {
            _logger.LogDebug(
                "Searching batches: Date={Date}, BranchCode={BranchCode}",
                request.BatchDate, request.BranchCode);

            BatchType? batchType = null;
            // An unrecognised batch type is dropped without error here, so the search runs without
            // a type filter rather than failing as CreateBatch does.
            if (!string.IsNullOrWhiteSpace(request.BatchType) &&
                Enum.TryParse<BatchType>(request.BatchType, out var parsedBatchType))
            {
                batchType = parsedBatchType;
            }

            // Passing the same date as both bounds limits the range to that one date; a branch
            // code of 0 and a blank status mean no filter.
            var batches = await CreditorsDomain.SearchBatchesAsync(
                fromDate: TimestampMapper.FromProto(request.BatchDate),
                toDate: TimestampMapper.FromProto(request.BatchDate),
                serviceProvider: _serviceProvider,
                branchCode: request.BranchCode > 0 ? request.BranchCode : null,
                batchType: batchType,
                status: string.IsNullOrWhiteSpace(request.Status) ? null : request.Status,
                cancellationToken: context.CancellationToken);

            var response = new SearchBatchesResponse();
            foreach (var batch in batches)
            {
                response.Batches.Add(CreditorsMapper.ToProtoBatchSummary(batch));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Add a transaction to a batch
    /// </summary>
    public override async Task<TransactionResponse> AddTransaction(
        AddTransactionRequest request,
        Grpc.Core.ServerCallContext context)
    {
        try
        {
            // In the builder below, the creditor account is parsed with decimal.Parse in the
            // current culture, so empty or non-numeric text throws a FormatException that the
            // catch converts.
            _logger.LogInformation(
                "Adding transaction: BatchNumber={BatchNumber}, Creditor={Creditor}, Invoice={Invoice}",
                request.BatchNumber, request.CreditorAccount, request.InvoiceNumber);

            // Build transaction using the fluent API
            var builder = CreditorsDomain.AddTransaction()
                .ToBatch(request.BatchNumber)
                .ForCreditor(decimal.Parse(request.CreditorAccount))
                .WithInvoice(request.InvoiceNumber, MoneyMapper.FromProtoMoney(request.Amount))
                .OnDate(TimestampMapper.FromProto(request.InvoiceDate))
                .ReceivedOn(TimestampMapper.FromProto(request.DateReceived));

            // Set optional fields
            if (!string.IsNullOrWhiteSpace(request.OrderType) && request.OrderNumber > 0)
            {
                // The optional steps discard the builder's return values and act on this same
                // builder instance; a purchase order is attached only when both a type and a
                // positive number are given.
                builder.WithPurchaseOrder(request.OrderType, request.OrderNumber);
            }

            if (request.PaymentTerms > 0)
            {
                builder.WithTerms(request.PaymentTerms);
            }

            // Handle discount - either as percentage or calculate from amount
            if (!string.IsNullOrWhiteSpace(request.DiscountPercentage))
            {
                // The invariant culture makes "2.5" read with a dot separator whatever the server
                // locale; a percentage string takes priority over any discount amount.
                var discountPerc = decimal.Parse(request.DiscountPercentage, CultureInfo.InvariantCulture);
                builder.WithDiscount(discountPerc);
            }
            else if (request.DiscountAmount != null)
            {
                // If discount amount is provided, calculate percentage
                var invoiceAmt = MoneyMapper.FromProtoMoney(request.Amount);
                var discountAmt = MoneyMapper.FromProtoMoney(request.DiscountAmount);
                // The amount is turned into a percentage, e.g. invoice 200 and discount 5 give (5
                // / 200) * 100 = 2.5; an invoice amount of zero or less skips the discount and
                // avoids dividing by zero.
                if (invoiceAmt > 0)
                {
                    var discountPerc = (discountAmt / invoiceAmt) * 100;
                    builder.WithDiscount(discountPerc);
                }
            }

            // IsOnHold defaults to false, so a hold is set only when the caller asks for one.
            if (request.IsOnHold)
            {
                builder.OnHold();
            }

            if (!string.IsNullOrWhiteSpace(request.Reference))
            {
                builder.WithReference(request.Reference);
            }

            if (!string.IsNullOrWhiteSpace(request.Description))
            {
                builder.WithDescription(request.Description);
            }

            // This is the only awaited step in the method; it alone receives the service provider
            // and the cancellation token.
            var transaction = await builder.ExecuteAsync(_serviceProvider, context.CancellationToken);

            _logger.LogInformation(
                "Transaction added: BatchNumber={BatchNumber}, TransactionNumber={TransactionNumber}",
                transaction.BatchNumber, transaction.TransactionNumber);

            return CreditorsMapper.ToProtoTransactionResponse(transaction);
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Search creditors
    /// </summary>
    public override async Task<SearchCreditorsResponse> SearchCreditors(
        SearchCreditorsRequest request,
        Grpc.Core.ServerCallContext context)
    {
        try
        {
            _logger.LogDebug(
                "Searching creditors: SearchTerm={SearchTerm}",
                request.SearchTerm);

            // The search term is passed as received, even when blank; only branch code and
            // activeOnly are interpreted here.
            var creditors = await CreditorsDomain.SearchCreditorsAsync(
                searchTerm: request.SearchTerm,
                _serviceProvider,
                branchCode: request.BranchCode > 0 ? request.BranchCode : null,
                activeOnly: request.ActiveOnly,
                cancellationToken: context.CancellationToken);

            var response = new SearchCreditorsResponse();
            foreach (var creditor in creditors)
            {
                response.Creditors.Add(CreditorsMapper.ToProtoCreditorSummary(creditor));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Get list of banks
    /// </summary>
    public override async Task<GetBanksResponse> GetBanks(
        GetBanksRequest request,
        Grpc.Core.ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting banks");

            // Reference lists such as banks take no filters; each item is mapped one by one into
            // the repeated response field.
            var banks = await CreditorsDomain.GetBanksAsync(_serviceProvider, context.CancellationToken);

            var response = new GetBanksResponse();
            foreach (var bank in banks)
            {
                response.Banks.Add(CreditorsMapper.ToProtoBankSummary(bank));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Get list of branches
    /// </summary>
    public override async Task<GetBranchesResponse> GetBranches(
        GetBranchesRequest request,
        Grpc.Core.ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting branches");

            // Same pattern as GetBanks: no filters, and each branch is mapped into the response in
            // the order the domain returns them.
            var branches = await CreditorsDomain.GetBranchesAsync(_serviceProvider, context.CancellationToken);

            var response = new GetBranchesResponse();
            foreach (var branch in branches)
            {
                response.Branches.Add(CreditorsMapper.ToProtoBranchSummary(branch));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Get list of purchase order types
    /// </summary>
    public override async Task<GetPurchaseOrderTypesResponse> GetPurchaseOrderTypes(
        GetPurchaseOrderTypesRequest request,
        Grpc.Core.ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting purchase order types");

            // Same pattern as GetBanks, applied to purchase order types.
            var orderTypes = await CreditorsDomain.GetPurchaseOrderTypesAsync(_serviceProvider, context.CancellationToken);

            var response = new GetPurchaseOrderTypesResponse();
            foreach (var orderType in orderTypes)
            {
                response.OrderTypes.Add(CreditorsMapper.ToProtoPurchaseOrderType(orderType));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Search purchase orders
    /// </summary>
    public override async Task<SearchPurchaseOrdersResponse> SearchPurchaseOrders(
        SearchPurchaseOrdersRequest request,
        Grpc.Core.ServerCallContext context)
    {
        try
        {
            _logger.LogDebug(
                "Searching purchase orders: Creditor={Creditor}, OrderType={OrderType}",
                request.CreditorAccount, request.OrderType);

            // Parsed before the search with the current culture; empty or non-numeric text throws
            // a FormatException, so unlike order type and branch the creditor account is required.
            var creditorAccount = decimal.Parse(request.CreditorAccount);

            // A blank order type and a branch code of 0 become null, so those filters are left
            // off.
            var purchaseOrders = await CreditorsDomain.SearchPurchaseOrdersAsync(
                creditorAccount: creditorAccount,
                _serviceProvider,
                orderType: string.IsNullOrWhiteSpace(request.OrderType) ? null : request.OrderType,
                branchCode: request.BranchCode > 0 ? request.BranchCode : null,
                cancellationToken: context.CancellationToken);

            var response = new SearchPurchaseOrdersResponse();
            foreach (var po in purchaseOrders)
            {
                response.PurchaseOrders.Add(CreditorsMapper.ToProtoPurchaseOrderSummary(po));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }
}
