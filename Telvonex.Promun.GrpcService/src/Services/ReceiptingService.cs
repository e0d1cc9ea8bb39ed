/*
 * Handles receipt creation and lookup over gRPC by driving the Receipting module's fluent builders
 * and query helpers. Each create call reads the machine number and operator code from business
 * rules and starts a builder for its payment kind. It then checks the currency, adds the request
 * lines through AddLinesToBuilder, applies the optional tendered amount and receipt id, saves with
 * the call's cancellation token, and maps the result. Each lookup converts the request keys, runs
 * the query and answers NotFound when nothing comes back. Every public method passes RpcException
 * through untouched and turns any other exception into one through ErrorMapper.
 */
using Grpc.Core;
using Microsoft.Extensions.Logging;
using Telvonex.Dalrofen.GrpcService.Receipting;
using Telvonex.Dalrofen.GrpcService.Services.Mappers;
using Telvonex.Dalrofen.Modules.Receipting.Configuration;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Extensions;
using Telvonex.Dalrofen.Shared.Configuration;
using ReceiptLine = Telvonex.Dalrofen.GrpcService.Receipting.ReceiptLine;

namespace Telvonex.Dalrofen.GrpcService.Services
{
    // Alias for the Receipting module entry point
    using Receipting = Telvonex.Dalrofen.Modules.Receipting.Extensions.Receipting;

    /// <summary>
    /// gRPC service implementation for receipting operations.
    /// Bridges gRPC requests from PROMUN to the Receipting module.
    /// </summary>
    public class ReceiptingService(
        IServiceProvider serviceProvider,
        IBusinessRulesService businessRules,
        ILogger<ReceiptingService> logger
    ) : Telvonex.Dalrofen.GrpcService.Receipting.ReceiptingService.ReceiptingServiceBase
    {
        /// <summary>Reads machine number + operator code from IBusinessRulesService.</summary>
        private (int MachineNumber, string OperatorCode) GetConfiguredMachineAndOperator()
        {
            // Both values are read on every call, so each receipt uses whatever the business rules
            // service reports at that moment.
            int? machineNumber = businessRules.MachineNumber;
            string operatorCode = businessRules.OperatorCode;

            // Null, zero and negative machine numbers are all rejected, so 0 or -3 fails and 12
            // passes. FailedPrecondition tells the client the server setup is at fault, not the
            // request.
            if (machineNumber is null or <= 0)
                throw new RpcException(new Status(StatusCode.FailedPrecondition,
                    "MachineNumber is not configured. Set Promun:Receipting:MachineNumber in configuration."));
            // An operator code made only of whitespace counts as missing, the same as null or
            // empty.
            if (string.IsNullOrWhiteSpace(operatorCode))
                throw new RpcException(new Status(StatusCode.FailedPrecondition,
                    "OperatorCode is not configured. Set Promun:Receipting:OperatorCode in configuration."));

            // Value is read directly because the null case was rejected above.
            return (machineNumber.Value, operatorCode);
        }

        // Receipts default to the system currency; any other currency requires multi-currency to be enabled.
        private static readonly string DefaultCurrency
            = ConfigRegistry.GetStringDefault("System.DefaultCurrencyCode", "ZWG");

        /// <summary>
        /// Returns quietly when the currency is blank, when it matches the default ignoring letter
        /// case, or when multi-currency is enabled. Otherwise it fails with InvalidArgument. For
        /// example, with multi-currency off, a non-default code such as "USD" fails, while a blank
        /// code or the default code in lower case passes.
        /// </summary>
        private void GuardMultiCurrency(string? currencyCode)
        {
            // A blank code means the receipt uses the default currency, so no check is needed.
            if (string.IsNullOrWhiteSpace(currencyCode))
                return;
            // This test ignores letter case. The callers then compare case-sensitively, so the
            // default code in a different case passes here and is still passed to WithCurrency.
            if (string.Equals(currencyCode, DefaultCurrency, StringComparison.OrdinalIgnoreCase))
                return;
            // With multi-currency enabled, any code passes this guard; whether the code is valid
            // is left to the builder and save.
            if (businessRules.IsMultiCurrencyEnabled)
                return;
            throw new RpcException(new Status(
                StatusCode.InvalidArgument,
                $"Currency '{currencyCode}' was supplied but multi-currency is not enabled on this installation. " +
                $"Either omit currency_code or send '{DefaultCurrency}'."));
        }

        /// <summary>
        /// Creates a cash payment receipt.
        /// Cash payments do not require tender details - customers pay with cash directly.
        /// </summary>
        public override async Task<ReceiptResponse> CreateCashPayment(
            CreateCashPaymentRequest request,
            ServerCallContext context)
        {
            // The RpcException from the configuration and currency guards is rethrown unchanged;
            // every other exception passes through ErrorMapper.
            try
            {
                // Configuration is checked first, so a missing machine number or operator code
                // fails before logging and before any builder exists.
                var (machineNumber, operatorCode) = GetConfiguredMachineAndOperator();

                logger.LogInformation(
                    "Creating cash payment: Machine={MachineNumber}, Operator={OperatorCode}, Lines={LineCount}",
                    machineNumber,
                    operatorCode,
                    request.Lines.Count);

                // The builder is started before the currency guard runs. If the guard fails, the
                // builder is discarded without saving.
                var builder = Receipting.CashPayment(machineNumber, operatorCode);

                // The guard throws RpcException, which the first catch passes on unchanged, so the
                // client sees InvalidArgument rather than an ErrorMapper status.
                GuardMultiCurrency(request.CurrencyCode);
                if (!string.IsNullOrWhiteSpace(request.CurrencyCode) && request.CurrencyCode != DefaultCurrency)
                {
                    // Every non-default currency gets an exchange rate of exactly 1.0, so the line
                    // amounts are recorded as sent, with no conversion.
                    builder.WithCurrency(request.CurrencyCode, exchangeRate: 1.0m);
                }

                // Lines are added in request order. A line with no type raises ArgumentException
                // before SaveAsync, so nothing from this request is saved.
                AddLinesToBuilder(builder, request.Lines);

                // AmountTendered is an optional message. When it is absent, WithAmountTendered is
                // not called.
                if (request.AmountTendered is not null)
                    builder.WithAmountTendered(MoneyMapper.FromProtoMoney(request.AmountTendered));

                // A blank receipt id is never passed to the builder, so the builder's own id
                // handling applies.
                if (!string.IsNullOrWhiteSpace(request.ReceiptId))
                    builder.WithReceiptId(request.ReceiptId);

                // The service provider and the call's cancellation token go to the save. A client
                // cancellation surfaces as an exception and goes through ErrorMapper.
                var result = await builder.SaveAsync(serviceProvider, context.CancellationToken);

                logger.LogInformation(
                    "Cash payment created: ReceiptId={ReceiptId}, Machine={MachineNumber}, Receipt={ReceiptNumber}",
                    result.ReceiptId,
                    result.MachineNo,
                    result.ReceiptNo);

                return ReceiptMapper.ToProtoResponse(result);
            }
            catch (RpcException)
            {
                // Passes on, with their status codes unchanged, the FailedPrecondition,
                // InvalidArgument and NotFound errors raised in this class.
                throw;
            }
            catch (Exception ex)
            {
                // Every other failure, including ArgumentException from line handling, is
                // converted by ErrorMapper, which also receives the logger.
                throw ErrorMapper.ToRpcException(ex, logger);
            }
        }

        /// <summary>
        /// Creates a card payment receipt with RRN reference.
        /// </summary>
        public override async Task<ReceiptResponse> CreateCardPayment(
            CreateCardPaymentRequest request,
            ServerCallContext context)
        {
            try
            {
                var (machineNumber, operatorCode) = GetConfiguredMachineAndOperator();

                logger.LogInformation(
                    "Creating card payment: Machine={MachineNumber}, Operator={OperatorCode}, RRN={Rrn}, Lines={LineCount}",
                    machineNumber,
                    operatorCode,
                    request.ExternalReference,
                    request.Lines.Count);

                // ExternalReference is used as the RRN, both when starting the card builder and in
                // the logs.
                var builder = Receipting.CardPayment(machineNumber, operatorCode, request.ExternalReference);

                GuardMultiCurrency(request.CurrencyCode);
                if (!string.IsNullOrWhiteSpace(request.CurrencyCode) && request.CurrencyCode != DefaultCurrency)
                {
                    builder.WithCurrency(request.CurrencyCode, exchangeRate: 1.0m);
                }

                AddLinesToBuilder(builder, request.Lines);

                if (request.AmountTendered is not null)
                    builder.WithAmountTendered(MoneyMapper.FromProtoMoney(request.AmountTendered));

                if (!string.IsNullOrWhiteSpace(request.ReceiptId))
                    builder.WithReceiptId(request.ReceiptId);

                var result = await builder.SaveAsync(serviceProvider, context.CancellationToken);

                // The RRN is logged from the request rather than from the saved result.
                logger.LogInformation(
                    "Card payment created: ReceiptId={ReceiptId}, RRN={Rrn}",
                    result.ReceiptId,
                    request.ExternalReference);

                return ReceiptMapper.ToProtoResponse(result);
            }
            catch (RpcException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ErrorMapper.ToRpcException(ex, logger);
            }
        }

        /// <summary>
        /// Creates a cheque payment receipt with complete bank details.
        /// </summary>
        public override async Task<ReceiptResponse> CreateChequePayment(
            CreateChequePaymentRequest request,
            ServerCallContext context)
        {
            try
            {
                var (machineNumber, operatorCode) = GetConfiguredMachineAndOperator();

                // The log uses null-conditional access because the cheque details have not been
                // checked yet. A request without them logs a null cheque number before failing
                // below.
                logger.LogInformation(
                    "Creating cheque payment: Machine={MachineNumber}, Operator={OperatorCode}, Cheque={ChequeNumber}",
                    machineNumber,
                    operatorCode,
                    request.ChequeDetails?.ChequeNumber);

                // A missing cheque details message raises ArgumentException, not RpcException, so
                // its status is decided by ErrorMapper.
                if (request.ChequeDetails is null)
                    throw new ArgumentException("Cheque details are required for cheque payments");

                // Convert proto ChequeDetails to domain type
                var chequeDetails = ReceiptMapper.FromChequeDetails(request.ChequeDetails);

                // Cheque details are converted to the domain type before the builder is created,
                // so a conversion failure also ends the call before any line work.
                var builder = Receipting.ChequePayment(machineNumber, operatorCode, chequeDetails);

                GuardMultiCurrency(request.CurrencyCode);
                if (!string.IsNullOrWhiteSpace(request.CurrencyCode) && request.CurrencyCode != DefaultCurrency)
                {
                    builder.WithCurrency(request.CurrencyCode, exchangeRate: 1.0m);
                }

                AddLinesToBuilder(builder, request.Lines);

                if (request.AmountTendered is not null)
                    builder.WithAmountTendered(MoneyMapper.FromProtoMoney(request.AmountTendered));

                if (!string.IsNullOrWhiteSpace(request.ReceiptId))
                    builder.WithReceiptId(request.ReceiptId);

                var result = await builder.SaveAsync(serviceProvider, context.CancellationToken);

                // ChequeDetails cannot be null here because of the check above.
                logger.LogInformation(
                    "Cheque payment created: ReceiptId={ReceiptId}, Cheque={ChequeNumber}",
                    result.ReceiptId,
                    request.ChequeDetails.ChequeNumber);

                return ReceiptMapper.ToProtoResponse(result);
            }
            catch (RpcException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ErrorMapper.ToRpcException(ex, logger);
            }
        }

        /// <summary>
        /// Creates a bank payment receipt.
        /// </summary>
        public override async Task<ReceiptResponse> CreateBankPayment(
            CreateBankPaymentRequest request,
            ServerCallContext context)
        {
            try
            {
                var (machineNumber, operatorCode) = GetConfiguredMachineAndOperator();

                logger.LogInformation(
                    "Creating bank payment: Machine={MachineNumber}, Operator={OperatorCode}, Ref={Reference}",
                    machineNumber,
                    operatorCode,
                    request.ExternalReference);

                // ExternalReference is the bank reference. An empty string is passed as it is,
                // because protobuf strings are never null.
                var builder = Receipting.BankPayment(machineNumber, operatorCode, request.ExternalReference);

                GuardMultiCurrency(request.CurrencyCode);
                if (!string.IsNullOrWhiteSpace(request.CurrencyCode) && request.CurrencyCode != DefaultCurrency)
                {
                    builder.WithCurrency(request.CurrencyCode, exchangeRate: 1.0m);
                }

                AddLinesToBuilder(builder, request.Lines);

                if (request.AmountTendered is not null)
                    builder.WithAmountTendered(MoneyMapper.FromProtoMoney(request.AmountTendered));

                if (!string.IsNullOrWhiteSpace(request.ReceiptId))
                    builder.WithReceiptId(request.ReceiptId);

                var result = await builder.SaveAsync(serviceProvider, context.CancellationToken);

                logger.LogInformation(
                    "Bank payment created: ReceiptId={ReceiptId}",
                    result.ReceiptId);

                return ReceiptMapper.ToProtoResponse(result);
            }
            catch (RpcException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ErrorMapper.ToRpcException(ex, logger);
            }
        }

        /// <summary>
        /// Creates an online payment (mobile money, EFT) receipt.
        /// </summary>
        public override async Task<ReceiptResponse> CreateOnlinePayment(
            CreateOnlinePaymentRequest request,
            ServerCallContext context)
        {
            try
            {
                var (machineNumber, operatorCode) = GetConfiguredMachineAndOperator();

                logger.LogInformation(
                    "Creating online payment: Machine={MachineNumber}, Operator={OperatorCode}, Ref={Reference}",
                    machineNumber,
                    operatorCode,
                    request.ExternalReference);

                // The online builder gets the external reference the same way as the bank and card
                // builders. The later steps match the other payment kinds.
                var builder = Receipting.OnlinePayment(machineNumber, operatorCode, request.ExternalReference);

                GuardMultiCurrency(request.CurrencyCode);
                if (!string.IsNullOrWhiteSpace(request.CurrencyCode) && request.CurrencyCode != DefaultCurrency)
                {
                    builder.WithCurrency(request.CurrencyCode, exchangeRate: 1.0m);
                }

                AddLinesToBuilder(builder, request.Lines);

                if (request.AmountTendered is not null)
                    builder.WithAmountTendered(MoneyMapper.FromProtoMoney(request.AmountTendered));

                if (!string.IsNullOrWhiteSpace(request.ReceiptId))
                    builder.WithReceiptId(request.ReceiptId);

                var result = await builder.SaveAsync(serviceProvider, context.CancellationToken);

                logger.LogInformation(
                    "Online payment created: ReceiptId={ReceiptId}",
                    result.ReceiptId);

                return ReceiptMapper.ToProtoResponse(result);
            }
            catch (RpcException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ErrorMapper.ToRpcException(ex, logger);
            }
        }

        /// <summary>
        /// Retrieves a receipt by machine number, receipt number, and date.
        /// </summary>
        public override async Task<ReceiptResponse> GetReceipt(
            GetReceiptRequest request,
            ServerCallContext context)
        {
            try
            {
                logger.LogDebug(
                    "Getting receipt: Machine={MachineNumber}, Receipt={ReceiptNumber}, Date={ReceiptDate}",
                    request.MachineNumber,
                    request.ReceiptNumber,
                    request.ReceiptDate);

                // The protobuf timestamp is converted once and used as one of the three lookup
                // keys, with machine number and receipt number.
                var receiptDate = TimestampMapper.FromProto(request.ReceiptDate);

                // AccountNumber is optional. When the message or its Value is null, no account
                // filter is passed. Otherwise the text is parsed with the current culture, so
                // "1002345" becomes 1002345m, and non-numeric text throws FormatException, which
                // ErrorMapper converts.
                decimal? accountNumber = request.AccountNumber?.Value is null
                    ? null
                    : decimal.Parse(request.AccountNumber.Value);

                // The account number goes in after the service provider because of this helper's
                // parameter order; null means the lookup is not narrowed by account.
                var receipt = await Receipting.GetReceiptAsync(
                    request.MachineNumber,
                    request.ReceiptNumber,
                    receiptDate,
                    serviceProvider,
                    accountNumber,
                    context.CancellationToken);

                // A null result becomes NotFound. The exception is thrown inside the try block,
                // but the RpcException catch passes it on unchanged.
                if (receipt == null)
                {
                    throw new RpcException(new Status(
                        StatusCode.NotFound,
                        $"Receipt not found: Machine={request.MachineNumber}, Receipt={request.ReceiptNumber}"));
                }

                return ReceiptMapper.ToProtoResponse(receipt);
            }
            catch (RpcException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ErrorMapper.ToRpcException(ex, logger);
            }
        }

        /// <summary>
        /// Retrieves a receipt by RRN (Retrieval Reference Number).
        /// </summary>
        public override async Task<ReceiptResponse> GetReceiptByRrn(
            GetReceiptByRrnRequest request,
            ServerCallContext context)
        {
            try
            {
                logger.LogDebug("Getting receipt by RRN: {Rrn}", request.Rrn);

                // The RRN is passed as received, with no trimming or format check.
                var receipt = await Receipting.GetReceiptByRrnAsync(
                    request.Rrn,
                    serviceProvider,
                    context.CancellationToken);

                // No matching RRN gives NotFound with the RRN echoed in the message.
                if (receipt == null)
                {
                    throw new RpcException(new Status(
                        StatusCode.NotFound,
                        $"Receipt not found for RRN: {request.Rrn}"));
                }

                return ReceiptMapper.ToProtoResponse(receipt);
            }
            catch (RpcException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ErrorMapper.ToRpcException(ex, logger);
            }
        }

        /// <summary>
        /// Retrieves a receipt by customer reference.
        /// </summary>
        public override async Task<ReceiptResponse> GetReceiptByReference(
            GetReceiptByReferenceRequest request,
            ServerCallContext context)
        {
            try
            {
                logger.LogDebug("Getting receipt by reference: {Reference}", request.ReceiptReference);

                // The customer reference is passed as received to the lookup.
                var receipt = await Receipting.GetReceiptByReferenceAsync(
                    request.ReceiptReference,
                    serviceProvider,
                    context.CancellationToken);

                // No match gives NotFound, passed on unchanged by the RpcException catch.
                if (receipt == null)
                {
                    throw new RpcException(new Status(
                        StatusCode.NotFound,
                        $"Receipt not found for reference: {request.ReceiptReference}"));
                }

                return ReceiptMapper.ToProtoResponse(receipt);
            }
            catch (RpcException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ErrorMapper.ToRpcException(ex, logger);
            }
        }

        /// <summary>
        /// Adds receipt lines to the builder from proto request lines.
        /// </summary>
        private void AddLinesToBuilder(
            Modules.Receipting.Domain.Builders.Transactions.ReceiptBuilder builder,
            IEnumerable<ReceiptLine> lines)
        {
            // Each line is converted and added in turn. A failure on one line stops the loop, but
            // lines already added stay on the builder; the caller then throws, so they are never
            // saved.
            foreach (var line in lines)
            {
                // The amount is converted before the line type is checked, so a money conversion
                // failure is reported ahead of a missing type.
                var amount = MoneyMapper.FromProtoMoney(line.Amount);
                var description = line.Description;

                // The protobuf oneof decides which builder method runs. Each case reads only its
                // own sub-message, which is non-null whenever that case is set.
                switch (line.LineTypeCase)
                {
                    case ReceiptLine.LineTypeOneofCase.Consumer:
                        // Consumer lines are keyed by the consumer account number together with
                        // the income code.
                        builder.AddConsumerLine(
                            line.IncomeCode,
                            line.Consumer.AccountNumber,
                            amount,
                            description: description);
                        break;

                    case ReceiptLine.LineTypeOneofCase.Prepaid:
                        // Prepaid lines are keyed by meter number instead of an account.
                        builder.AddPrepaidLine(
                            line.IncomeCode,
                            line.Prepaid.MeterNumber,
                            amount,
                            description: description);
                        break;

                    case ReceiptLine.LineTypeOneofCase.Job:
                        // Job lines carry the job number with the income code.
                        builder.AddJobLine(
                            line.IncomeCode,
                            line.Job.JobNumber,
                            amount,
                            description: description);
                        break;

                    case ReceiptLine.LineTypeOneofCase.Vote:
                        // Vote lines post to the given GL allocation under the income code.
                        builder.AddVoteLine(
                            line.IncomeCode,
                            line.Vote.GlAllocation,
                            amount,
                            description: description);
                        break;

                    case ReceiptLine.LineTypeOneofCase.AutoAllocation:
                        // Auto-allocation lines take no income code; only the account number,
                        // amount and description are passed.
                        builder.AddAutoAllocationLine(
                            line.AutoAllocation.AccountNumber,
                            amount,
                            description: description);
                        break;

                    default:
                        // Reached when the oneof is unset. The message cites the client's
                        // SequenceNumber, not the line's position in the list.
                        throw new ArgumentException(
                            $"Receipt line {line.SequenceNumber} has no valid line type specified. " +
                            $"Must specify one of: consumer, prepaid, job, vote, or auto_allocation.");
                }
            }
        }

    }
}
