/*
 * Exposes the meter-reading module over gRPC by turning each proto request into a call on the
 * module's static entry points and mapping the returned domain objects back into proto messages
 * through MeterReadingMapper. Writes go through fluent builders that collect the account, date and
 * readings first and then run as one ExecuteAsync call. Reads call one async helper each. Every
 * call passes the injected service provider and the call's cancellation token into the module, and
 * every method sends any exception through ErrorMapper so callers receive an RpcException.
 */
using Telvonex.Dalrofen.GrpcService.MeterReading;
using Telvonex.Dalrofen.GrpcService.Services.Mappers;
using System.Globalization;
using Grpc.Core;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.GrpcService.Services;

/// <summary>
/// Holds only the two injected fields and keeps no state between calls, so concurrent requests
/// share nothing but the provider and logger.
/// </summary>
public class MeterReadingService : MeterReading.MeterReadingService.MeterReadingServiceBase
{
    /// <summary>
    /// The provider is not used here to resolve anything; it is handed to each module call, which
    /// does its own resolution.
    /// </summary>
    private readonly IServiceProvider _serviceProvider;
    private readonly ILogger<MeterReadingService> _logger;

    public MeterReadingService(IServiceProvider serviceProvider, ILogger<MeterReadingService> logger)
    {
        _serviceProvider = serviceProvider;
        _logger = logger;
    }

    /// <summary>
    /// A result whose IsSuccess is false is not thrown here; it is logged and returned through the
    /// mapper like a success, so only exceptions become gRPC errors.
    /// </summary>
    public override async Task<SubmitReadingResponse> SubmitReading(
        SubmitReadingRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogInformation(
                "Submitting reading: Account={Account}, Date={Date}, Readings={Count}",
                request.AccountNumber,
                request.ReadingDate,
                request.Readings.Count);

            // The account and date are set on the builder before any reading is added, and the
            // timestamp is converted from proto to a module value first.
            var builder = Telvonex.Dalrofen.Modules.MeterReading.Extensions.MeterReading
                .Submit()
                .ForAccount(request.AccountNumber)
                .OnDate(TimestampMapper.FromProto(request.ReadingDate));

            // A reason code that is empty or only whitespace is passed as null, so blank input and
            // an absent code look the same to the module.
            foreach (var input in request.Readings)
            {
                // decimal.Parse uses the invariant culture, so a point is the decimal mark
                // whatever the host's culture. Any parse failure aborts the whole call
                // before anything executes, and ErrorMapper turns it into a status.
                builder.WithReading(
                    input.MeterNumber,
                    decimal.Parse(input.NewReading, CultureInfo.InvariantCulture),
                    string.IsNullOrWhiteSpace(input.ReasonCode) ? null : input.ReasonCode);
            }

            // The call's cancellation token is passed through, so a client cancelling the RPC can
            // stop execution inside the module.
            var result = await builder.ExecuteAsync(_serviceProvider, context.CancellationToken);

            _logger.LogInformation(
                "Reading submitted: Account={Account}, Success={Success}, Readings={Count}",
                request.AccountNumber,
                result.IsSuccess,
                result.TotalReadings);

            return MeterReadingMapper.ToProtoSubmitReadingResponse(result);
        }
        catch (Exception ex)
        {
            // The mapper builds the exception and this method throws it, so parse errors and
            // module failures alike reach the client as a status.
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <summary>
    /// Each account carries its own reading date and readings, and all accounts go to one builder
    /// and one ExecuteAsync call.
    /// </summary>
    public override async Task<SubmitBulkReadingsResponse> SubmitBulkReadings(
        SubmitBulkReadingsRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogInformation(
                "Submitting bulk readings: Accounts={Count}",
                request.Accounts.Count);

            var builder = Telvonex.Dalrofen.Modules.MeterReading.Extensions.MeterReading.BulkSubmit();

            foreach (var account in request.Accounts)
            {
                // A fresh list is made for each account so readings never carry over from one
                // account to the next.
                var readings = new List<Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading.MeterReadingInput>();
                // Values are parsed with the invariant culture while the builder is filled, so one
                // bad value in any account aborts the whole bulk call before any account executes.
                foreach (var input in account.Readings)
                {
                    readings.Add(new Telvonex.Dalrofen.Modules.MeterReading.Domain.MeterReading.MeterReadingInput(
                        input.MeterNumber,
                        decimal.Parse(input.NewReading, CultureInfo.InvariantCulture),
                        string.IsNullOrWhiteSpace(input.ReasonCode) ? null : input.ReasonCode));
                }

                builder.ForAccount(
                    account.AccountNumber,
                    TimestampMapper.FromProto(account.ReadingDate),
                    readings);
            }

            var result = await builder.ExecuteAsync(_serviceProvider, context.CancellationToken);

            // Per-account outcomes come back as counts; a partly failed batch still returns
            // normally with its failed count.
            _logger.LogInformation(
                "Bulk readings submitted: Total={Total}, Successful={Success}, Failed={Failed}",
                result.TotalAccounts,
                result.SuccessfulAccounts,
                result.FailedAccounts);

            return MeterReadingMapper.ToProtoSubmitBulkReadingsResponse(result);
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<CanAcceptReadingsResponse> CanAcceptReadings(
        CanAcceptReadingsRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug(
                "Checking if account can accept readings: Account={Account}",
                request.AccountNumber);

            var canAccept = await Telvonex.Dalrofen.Modules.MeterReading.Extensions.MeterReading.CanAcceptReadingsAsync(
                request.AccountNumber,
                _serviceProvider,
                context.CancellationToken);

            // The same fixed reason is returned for every refusal, and an empty string when the
            // account can accept, so the reason cannot tell a blocked account from an inactive
            // one.
            return new CanAcceptReadingsResponse
            {
                CanAccept = canAccept,
                Reason = canAccept ? string.Empty : "Account is blocked or inactive"
            };
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<GetAccountResponse> GetAccount(
        GetAccountRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug(
                "Getting account: Account={Account}",
                request.AccountNumber);

            var account = await Telvonex.Dalrofen.Modules.MeterReading.Extensions.MeterReading.GetAccountAsync(
                request.AccountNumber,
                _serviceProvider,
                context.CancellationToken);

            // A null account from the module is reported as NotFound and not as an empty response.
            if (account == null)
            {
                throw new RpcException(new Status(StatusCode.NotFound,
                    $"Account not found: {request.AccountNumber}"));
            }

            return new GetAccountResponse
            {
                Account = MeterReadingMapper.ToProtoConsumerAccount(account)
            };
        }
        catch (RpcException)
        {
            // Rethrowing here keeps the NotFound status from being passed through ErrorMapper and
            // rewritten, and a bare throw keeps the original stack trace.
            throw;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<GetMetersForAccountResponse> GetMetersForAccount(
        GetMetersForAccountRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug(
                "Getting meters for account: Account={Account}",
                request.AccountNumber);

            var meters = await Telvonex.Dalrofen.Modules.MeterReading.Extensions.MeterReading.GetMetersForAccountAsync(
                request.AccountNumber,
                _serviceProvider,
                context.CancellationToken);

            // An account with no meters yields an empty list in the response, not an error.
            var response = new GetMetersForAccountResponse();
            foreach (var meter in meters)
            {
                response.Meters.Add(MeterReadingMapper.ToProtoMeterRecord(meter));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<GetRecentReadingsResponse> GetRecentReadings(
        GetRecentReadingsRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug(
                "Getting recent readings: Account={Account}, Meter={Meter}, Limit={Limit}",
                request.AccountNumber,
                request.MeterNumber,
                request.Limit);

            var readings = await Telvonex.Dalrofen.Modules.MeterReading.Extensions.MeterReading.GetRecentReadingsAsync(
                request.AccountNumber,
                request.MeterNumber,
                _serviceProvider,
                context.CancellationToken);

            var response = new GetRecentReadingsResponse();
            // The limit is applied after the module returns all readings, keeping them in its
            // order; a limit of zero or less returns everything. For example, ten readings and a
            // limit of 3 give the first three.
            var limitedReadings = request.Limit > 0 ? readings.Take(request.Limit) : readings;
            foreach (var reading in limitedReadings)
            {
                response.Readings.Add(MeterReadingMapper.ToProtoMeterReadingRecord(reading));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }
}
