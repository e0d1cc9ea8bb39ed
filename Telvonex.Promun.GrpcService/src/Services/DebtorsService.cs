/*
 * Exposes the debtors module over gRPC. Each handler parses the string account number into a
 * decimal, builds a fluent request from `Modules.Debtors.Extensions.Debtors`, and runs it with the
 * injected service provider and the call's cancellation token. It then maps the domain result into
 * a proto response through `DebtorsMapper`. Nearly every exception is turned into an
 * `RpcException` by `ErrorMapper`, except in `GetConsumer`, which passes its own `RpcException`
 * through unchanged. `GenerateStatements` is the only server-streaming call; the other handlers
 * build and return one response message.
 */
using System.Globalization;
using Telvonex.Dalrofen.GrpcService.Debtors;
using Telvonex.Dalrofen.GrpcService.Services.Mappers;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Builders;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;
using Telvonex.Dalrofen.Modules.Debtors.Extensions;
using Grpc.Core;

namespace Telvonex.Dalrofen.GrpcService.Services;

/// <summary>
/// Holds no per-call state beyond the two injected dependencies, so each RPC is independent of the
/// others.
/// </summary>
public class DebtorsService : GrpcService.Debtors.DebtorsService.DebtorsServiceBase
{
    /// <summary>
    /// Passed into the terminal async method of every builder (`StreamAsync`, `GenerateAsync`, the
    /// `Get...Async` calls) and into the billing-period helpers, rather than being used directly
    /// here.
    /// </summary>
    private readonly IServiceProvider _serviceProvider;
    private readonly ILogger<DebtorsService> _logger;

    public DebtorsService(
        IServiceProvider serviceProvider,
        ILogger<DebtorsService> logger)
    {
        _serviceProvider = serviceProvider;
        _logger = logger;
    }

    /// <summary>
    /// Generates statements for a range of accounts and streams them to the client.
    /// Parses string-based proto request and converts to typed domain model.
    /// </summary>
    public override async Task GenerateStatements(
        GenerateStatementsRequest request,
        IServerStreamWriter<StatementResponse> responseStream,
        ServerCallContext context)
    {
        // A null or non-numeric bound, or any builder or streaming failure, is caught below and
        // mapped by `ErrorMapper`, so the client always sees an `RpcException`.
        try
        {
            // Parse string account bounds to decimals at the boundary
            var startAccount = decimal.Parse(request.StartAccount.Value);
            // Both bounds are parsed without an explicit culture, so they follow the current
            // culture's number format, unlike `MinimumBalance` below, which uses the invariant
            // culture.
            var endAccount = decimal.Parse(request.EndAccount.Value);

            _logger.LogInformation(
                "Generating statements: StartAccount={StartAccount}, EndAccount={EndAccount}, Date={StatementDate}",
                startAccount, endAccount, request.StatementDate);

            // Build the request using fluent builder API with typed domain values
            var statementRequest = Modules.Debtors.Extensions.Debtors.StatementsForAccounts(startAccount, endAccount)
                .OnDate(request.StatementDate.FromProto());

            // Apply optional filters
            if (request.DueDate != null && request.DueDate.Year > 0) statementRequest.DueBy(request.DueDate.FromProto());
            // A null, empty or whitespace-only language leaves the builder without a language. The
            // same blank check is used by `GetTransactionHistory`.
            if (!string.IsNullOrWhiteSpace(request.Language)) statementRequest.InLanguage(request.Language);
            // MinimumBalance is parsed only when its string is present (an empty value is unset). A
            // non-numeric string still reaches decimal.Parse and fails the whole call.
            if (!string.IsNullOrEmpty(request.MinimumBalance?.Value)) statementRequest.WithMinimumBalance(decimal.Parse(request.MinimumBalance.Value, CultureInfo.InvariantCulture));
            // Each boolean flag only adds a builder call when true. A false value, which is also
            // the proto default, leaves the builder untouched rather than turning anything off.
            if (request.RequireTransactionActivity) statementRequest.RequireTransactionActivity();
            if (request.IncludeZeroBalance) statementRequest.IncludeZeroBalance();
            // Zero-balance inclusion and exclusion are separate booleans, so a request may set
            // both. They are then applied in this order: include first, then exclude.
            if (request.ExcludeZeroBalance) statementRequest.ExcludeZeroBalance();
            if (request.IgnorePrintFlag) statementRequest.IgnorePrintFlag();

            // Stream statements as they're generated using typed domain models
            int count = 0;
            // Each statement is mapped and written as soon as the enumeration yields it, so the
            // client receives results incrementally instead of after the whole range completes.
            // The call's cancellation token is handed to `StreamAsync` so a client disconnect can
            // stop generation.
            await foreach (var statement in statementRequest.StreamAsync(_serviceProvider, context.CancellationToken))
            {
                var protoStatement = DebtorsMapper.ToProtoResponse(statement);
                // The write is awaited before the next item is pulled, which keeps at most one
                // write in flight on the stream. If a write or later item fails, statements
                // already sent stay with the client and the completion log below is skipped.
                await responseStream.WriteAsync(protoStatement);
                count++;
            }

            // `count` reflects only statements actually written. For example, a range that yields
            // three statements logs `Count=3`.
            _logger.LogInformation(
                "Completed streaming {Count} statements for account range {StartAccount}-{EndAccount}",
                count, startAccount, endAccount);
        }
        catch (Exception ex)
        {
            // Catches every exception type, including cancellation, and rethrows the mapped
            // `RpcException`. The logger is handed to the mapper.
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Generates an invoice for a specific account.
    /// </summary>
    public override async Task<InvoiceResponse> GenerateInvoice(GenerateInvoiceRequest request, ServerCallContext context)
    {
        try
        {
            var accountNumber = decimal.Parse(request.AccountNumber.Value);

            _logger.LogInformation(
                "Generating invoice: Account={AccountNumber}, TransactionRef={TransactionRef}",
                accountNumber, request.TransactionReference);

            // Unlike the optional filters in `GenerateStatements`, the transaction, invoice and
            // due dates are passed straight to `FromProto` with no `Year > 0` check. A default
            // date in the request is converted as is.
            var statement = await Modules.Debtors.Extensions.Debtors.Invoice(accountNumber)
                .ForTransaction(request.TransactionDate.FromProto(), request.TransactionReference)
                .OnDate(request.InvoiceDate.FromProto())
                .DueBy(request.DueDate.FromProto())
                .GenerateAsync(_serviceProvider, context.CancellationToken);

            _logger.LogInformation(
                "Invoice generated: Statement for Account={AccountNumber}",
                accountNumber);

            // The parsed account number is passed alongside the statement, so the response carries
            // the requested account.
            return DebtorsMapper.ToProtoInvoiceResponse(statement, accountNumber);
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Gets consumer account information and balance details.
    /// </summary>
    public override async Task<ConsumerEnquiryResponse> GetConsumer(GetConsumerRequest request, ServerCallContext context)
    {
        try
        {
            var accountNumber = decimal.Parse(request.AccountNumber.Value);

            _logger.LogDebug("Getting consumer: Account={AccountNumber}", accountNumber);

            var consumer = await Modules.Debtors.Extensions.Debtors.Enquiry(accountNumber)
                .GetConsumerAsync(_serviceProvider, context.CancellationToken);

            // A missing consumer is reported as `NotFound` rather than as an empty response.
            if (consumer == null)
            {
                // The `RpcException` catch that follows rethrows this unchanged, so the `NotFound`
                // status is not rewritten by `ErrorMapper`. Only this handler has that
                // pass-through.
                throw new RpcException(new Status(StatusCode.NotFound, $"Consumer account not found: {accountNumber}"));
            }

            return DebtorsMapper.ToProtoConsumerEnquiry(consumer);
        }
        catch (RpcException) { throw; }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Gets transaction history for a consumer account.
    /// </summary>
    public override async Task<TransactionHistoryResponse> GetTransactionHistory(GetTransactionHistoryRequest request, ServerCallContext context)
    {
        try
        {
            var accountNumber = decimal.Parse(request.AccountNumber.Value);
            _logger.LogDebug("Getting transaction history: Account={AccountNumber}, From={FromDate}, To={ToDate}", accountNumber, request.FromDate, request.ToDate);

            var builder = Modules.Debtors.Extensions.Debtors.Enquiry(accountNumber);

            // A date counts as set only when the proto message is present and its `Year` is
            // positive. A message left at year 0 is ignored, so that bound stays open.
            if (request.FromDate != null && request.FromDate.Year > 0) builder.FromDate(request.FromDate.FromProto());
            if (request.ToDate != null && request.ToDate.Year > 0) builder.ToDate(request.ToDate.FromProto());
            if (!string.IsNullOrWhiteSpace(request.Language)) builder.WithLanguage(request.Language);

            // The history is copied item by item into the repeated field. An empty history yields
            // an empty `Transactions` list, not an error.
            var history = await builder.GetTransactionHistoryAsync(_serviceProvider, context.CancellationToken);
            var response = new TransactionHistoryResponse();
            foreach (var item in history)
            {
                response.Transactions.Add(DebtorsMapper.ToProtoTransactionHistoryItem(item));
            }
            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Gets unposted receipts for a consumer account.
    /// </summary>
    public override async Task<UnpostedReceiptsResponse> GetUnpostedReceipts(GetUnpostedReceiptsRequest request, ServerCallContext context)
    {
        try
        {
            var accountNumber = decimal.Parse(request.AccountNumber.Value);
            _logger.LogDebug("Getting unposted receipts: Account={AccountNumber}", accountNumber);

            var receipts = await Modules.Debtors.Extensions.Debtors.Enquiry(accountNumber)
                .GetUnpostedReceiptsAsync(_serviceProvider, context.CancellationToken);

            var response = new UnpostedReceiptsResponse();
            // The running total is accumulated in the same pass that maps the receipts. For
            // example, receipts of 100.50 and 49.50 give 150.00. With no receipts the total stays
            // 0 and is still returned.
            decimal total = 0;
            foreach (var receipt in receipts)
            {
                response.Receipts.Add(DebtorsMapper.ToProtoUnpostedReceipt(receipt));
                total += receipt.Amount;
            }
            // The currency code is the fixed string `"ZWG"`, whatever the receipts contain.
            // `GetAgeAnalysis` uses the same code.
            response.TotalUnposted = MoneyMapper.ToProtoMoney(total, "ZWG");
            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Gets invoices for a consumer account within a date range.
    /// </summary>
    public override async Task<InvoicesResponse> GetInvoices(GetInvoicesRequest request, ServerCallContext context)
    {
        try
        {
            var accountNumber = decimal.Parse(request.AccountNumber.Value);
            _logger.LogDebug("Getting invoices: Account={AccountNumber}, From={FromDate}, To={ToDate}", accountNumber, request.FromDate, request.ToDate);

            var builder = Modules.Debtors.Extensions.Debtors.Enquiry(accountNumber);

            // The same `Year > 0` rule as the transaction history applies to both bounds. This
            // call has no language option.
            if (request.FromDate != null && request.FromDate.Year > 0) builder.FromDate(request.FromDate.FromProto());
            if (request.ToDate != null && request.ToDate.Year > 0) builder.ToDate(request.ToDate.FromProto());

            var invoices = await builder.GetInvoicesAsync(_serviceProvider, context.CancellationToken);
            var response = new InvoicesResponse();
            foreach (var invoice in invoices)
            {
                response.Invoices.Add(DebtorsMapper.ToProtoInvoiceRecord(invoice));
            }
            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Gets accounts linked to a consumer.
    /// </summary>
    public override async Task<LinkedAccountsResponse> GetLinkedAccounts(GetLinkedAccountsRequest request, ServerCallContext context)
    {
        try
        {
            var accountNumber = decimal.Parse(request.AccountNumber.Value);
            _logger.LogDebug("Getting linked accounts: Account={AccountNumber}", accountNumber);

            var accounts = await Modules.Debtors.Extensions.Debtors.Enquiry(accountNumber)
                .GetLinkedAccountsAsync(_serviceProvider, context.CancellationToken);

            var response = new LinkedAccountsResponse();
            // Each linked account becomes one proto entry, in the order the builder returns them.
            foreach (var account in accounts)
            {
                response.Accounts.Add(DebtorsMapper.ToProtoLinkedAccount(account));
            }
            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Gets attorney billing history for a consumer account.
    /// </summary>
    public override async Task<AttorneyHistoryResponse> GetAttorneyHistory(GetAttorneyHistoryRequest request, ServerCallContext context)
    {
        try
        {
            var accountNumber = decimal.Parse(request.AccountNumber.Value);
            _logger.LogDebug("Getting attorney history: Account={AccountNumber}", accountNumber);

            var records = await Modules.Debtors.Extensions.Debtors.Enquiry(accountNumber)
                .GetAttorneyHistoryAsync(_serviceProvider, context.CancellationToken);

            var response = new AttorneyHistoryResponse();
            // Records are mapped one to one. An empty result gives an empty `Records` list.
            foreach (var record in records)
            {
                response.Records.Add(DebtorsMapper.ToProtoAttorneyRecord(record));
            }
            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Gets age analysis for a consumer account.
    /// </summary>
    public override async Task<AgeAnalysisResponse> GetAgeAnalysis(GetAgeAnalysisRequest request, ServerCallContext context)
    {
        try
        {
            var accountNumber = decimal.Parse(request.AccountNumber.Value);
            _logger.LogDebug("Getting age analysis: Account={AccountNumber}", accountNumber);

            var ageAnalysis = await Modules.Debtors.Extensions.Debtors.Enquiry(accountNumber)
                .GetAgeAnalysisAsync(_serviceProvider, context.CancellationToken);

            // The single age-analysis result is wrapped in the response message, with the fixed
            // `"ZWG"` currency passed to the mapper.
            return new AgeAnalysisResponse
            {
                AgeAnalysis = DebtorsMapper.ToProtoAgeAnalysis(ageAnalysis, "ZWG")
            };
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Gets the most recent billing periods (cycles), 12 unless a count is requested.
    /// </summary>
    public override async Task<GetBillingPeriodsResponse> GetBillingPeriods(GetBillingPeriodsRequest request, ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting all billing periods");

            // A count of zero, the proto default, or any negative value falls back to 12. For
            // example, `Count = 0` or `-3` requests 12 periods, while `Count = 5` requests 5.
            var count = request.Count > 0 ? request.Count : 12;
            var billingPeriods = await Modules.Debtors.Extensions.Debtors.GetBillingPeriodsAsync(
                _serviceProvider,
                count,
                context.CancellationToken);

            var response = new GetBillingPeriodsResponse();
            
            // Each cycle returned by the helper becomes one entry in `Periods`, in the order
            // received.
            foreach (var cycle in billingPeriods)
            {
                response.Periods.Add(DebtorsMapper.ToProtoBillingPeriod(cycle));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Gets the latest billing period available.
    /// </summary>
    public override async Task<GetLatestBillingPeriodResponse> GetLatestBillingPeriod(GetLatestBillingPeriodRequest request, ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting latest billing period");

            var period = await Modules.Debtors.Extensions.Debtors.GetLatestBillingPeriodAsync(
                _serviceProvider,
                context.CancellationToken);

            var response = new GetLatestBillingPeriodResponse();

            // When no period exists, the response is returned with `Period` unset instead of
            // failing with `NotFound`. Callers must check for the absent field.
            if (period != null)
            {
                response.Period = DebtorsMapper.ToProtoBillingPeriod(period);
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Gets age analysis with breakdown by service type for a consumer account.
    /// </summary>
    public override async Task<AgeAnalysisByServiceTypeResponse> GetAgeAnalysisByServiceType(GetAgeAnalysisByServiceTypeRequest request, ServerCallContext context)
    {
        try
        {
            var accountNumber = decimal.Parse(request.AccountNumber.Value);
            _logger.LogDebug("Getting age analysis by service type: Account={AccountNumber}", accountNumber);

            var ageAnalysis = await Modules.Debtors.Extensions.Debtors.Enquiry(accountNumber)
                .GetAgeAnalysisByServiceTypeAsync(_serviceProvider, context.CancellationToken);

            var response = new AgeAnalysisByServiceTypeResponse();
            // Each service-type summary becomes one entry in `Summaries`. An empty analysis
            // returns an empty list.
            foreach (var summary in ageAnalysis)
            {
                response.Summaries.Add(DebtorsMapper.ToProtoAgeAnalysisSummary(summary));
            }
            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }
}
