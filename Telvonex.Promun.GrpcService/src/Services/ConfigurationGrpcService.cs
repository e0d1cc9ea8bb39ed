/*
 * Serves receipting and allocation settings over gRPC. Reads go through the database configuration
 * service, which returns a typed object for a named section. Writes go through the SDK config
 * writer, which stores one dotted key per value inside that section. Each setter checks its
 * request first and throws an RpcException with InvalidArgument or NotFound before anything is
 * written, so a rejected call leaves stored configuration unchanged. The snapshot call is
 * different: it reads in-process business rules and outbox options instead of the database.
 */
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Telvonex.Dalrofen.Contracts.Configuration;
using Telvonex.Dalrofen.GrpcService.Configuration;
using Telvonex.Dalrofen.Modules.Receipting.Configuration;
using Telvonex.Dalrofen.Modules.Receipting.Infrastructure.Outbox;
using Telvonex.Dalrofen.Modules.Receipting.Persistence;
using Telvonex.Dalrofen.Shared.Configuration;
using Microsoft.Extensions.Options;
using ConfigurationService = Telvonex.Dalrofen.GrpcService.Configuration.ConfigurationService;

namespace Telvonex.Dalrofen.GrpcService.Services;

public class ConfigurationGrpcService : ConfigurationService.ConfigurationServiceBase
{
    /// <summary>
    /// Source for reads: whole sections such as Receipting or Allocation come back as typed
    /// objects.
    /// </summary>
    private readonly IDatabaseConfigurationService _configService;
    /// <summary>
    /// Target for writes and deletes: it takes a section name, a dotted key, a string value and a
    /// type tag.
    /// </summary>
    private readonly ISdkConfigWriter _writer;
    private readonly IBusinessRulesService _businessRules;
    private readonly IOptions<OutboxProcessorOptions> _outboxOptions;
    private readonly IBalanceTypeValidator _balanceTypeValidator;
    private readonly ILogger<ConfigurationGrpcService> _logger;

    public ConfigurationGrpcService(
        IDatabaseConfigurationService configService,
        ISdkConfigWriter writer,
        IBusinessRulesService businessRules,
        IOptions<OutboxProcessorOptions> outboxOptions,
        IBalanceTypeValidator balanceTypeValidator,
        ILogger<ConfigurationGrpcService> logger)
    {
        _configService = configService;
        _writer = writer;
        _businessRules = businessRules;
        _outboxOptions = outboxOptions;
        _balanceTypeValidator = balanceTypeValidator;
        _logger = logger;
    }

    public override async Task<AllocationStrategyResponse> GetAllocationStrategy(
        Empty request, ServerCallContext context)
    {
        // Reads the whole Receipting section; when the AutoAllocation block or its method is
        // missing, the caller still gets "PriorityList" rather than null.
        var config = await _configService.GetConfigurationAsync<ReceiptingBusinessLogic>(
            "Receipting", context.CancellationToken);

        return new AllocationStrategyResponse
        {
            Strategy = config.AutoAllocation?.Method ?? "PriorityList",
        };
    }

    /// <summary>
    /// Contains uses default string equality, which is ordinal and case-sensitive, so "Ratio"
    /// passes while "ratio" or " Ratio" are rejected.
    /// </summary>
    private static readonly string[] ValidStrategies = ["PriorityList", "Ratio"];

    public override async Task<Empty> SetAllocationStrategy(
        SetAllocationStrategyRequest request, ServerCallContext context)
    {
        if (!ValidStrategies.Contains(request.Strategy))
        {
            throw new RpcException(new Status(StatusCode.InvalidArgument,
                $"Invalid strategy '{request.Strategy}'. Valid options: {string.Join(", ", ValidStrategies)}"));
        }

        // The dotted key mirrors the AutoAllocation.Method path read in GetAllocationStrategy, and
        // the value is stored with the type tag "string".
        await _writer.UpsertAsync(
            "Receipting",
            "Receipting.AutoAllocation.Method",
            request.Strategy,
            "string",
            context.CancellationToken);

        _logger.LogInformation("Allocation strategy updated to {Strategy}", request.Strategy);
        return new Empty();
    }

    public override async Task<BalanceTypeWeightsResponse> ListBalanceTypeWeights(
        Empty request, ServerCallContext context)
    {
        // Weights live in a separate Allocation section, apart from the Receipting section that
        // holds the strategy.
        var config = await _configService.GetConfigurationAsync<RatioAllocationConfig>(
            "Allocation", context.CancellationToken);

        var response = new BalanceTypeWeightsResponse();
        // Sorting by balance type lets repeated calls return the weights in the same order.
        foreach (var (balanceType, weight) in config.BalanceTypeWeights.OrderBy(kv => kv.Key))
        {
            response.Weights.Add(new BalanceTypeWeight
            {
                BalanceType = balanceType,
                Weight = weight,
            });
        }

        return response;
    }

    public override async Task<Empty> UpsertBalanceTypeWeight(
        UpsertBalanceTypeWeightRequest request, ServerCallContext context)
    {
        if (string.IsNullOrWhiteSpace(request.BalanceType))
        {
            throw new RpcException(new Status(StatusCode.InvalidArgument,
                "balance_type is required"));
        }

        // Only whole numbers above zero pass, so "12" is accepted while "0", "-3" and "abc" are
        // rejected.
        if (!int.TryParse(request.BalanceType, out var balanceTypeCode) || balanceTypeCode <= 0)
        {
            throw new RpcException(new Status(StatusCode.InvalidArgument,
                $"balance_type must be a positive integer (munbmf.type value), got '{request.BalanceType}'"));
        }

        if (request.Weight <= 0)
        {
            throw new RpcException(new Status(StatusCode.InvalidArgument,
                "weight must be > 0; use DeleteBalanceTypeWeight to remove"));
        }

        // The database lookup runs only after the cheap format checks have passed; a well-formed
        // code that is not found gives NotFound, not InvalidArgument.
        if (!await _balanceTypeValidator.BalanceTypeExistsAsync(balanceTypeCode, context.CancellationToken))
        {
            throw new RpcException(new Status(StatusCode.NotFound,
                $"Balance type '{request.BalanceType}' does not exist in muntyp"));
        }

        // The key is built from the request text as sent, so balance type "12" with weight 5
        // stores "5" under Allocation.BalanceTypeWeight.12.
        var key = $"Allocation.BalanceTypeWeight.{request.BalanceType}";
        await _writer.UpsertAsync(
            "Allocation",
            key,
            request.Weight.ToString(),
            ConfigType.Integer,
            context.CancellationToken);

        return new Empty();
    }

    public override async Task<Empty> DeleteBalanceTypeWeight(
        DeleteBalanceTypeWeightRequest request, ServerCallContext context)
    {
        // Only blank input is rejected here; there is no integer or existence check, so any other
        // text forms the key handed to DeleteAsync.
        if (string.IsNullOrWhiteSpace(request.BalanceType))
        {
            throw new RpcException(new Status(StatusCode.InvalidArgument,
                "balance_type is required"));
        }

        var key = $"Allocation.BalanceTypeWeight.{request.BalanceType}";
        await _writer.DeleteAsync("Allocation", key, context.CancellationToken);

        return new Empty();
    }

    /// <summary>
    /// Every value is already held in memory, so the result is wrapped with Task.FromResult instead
    /// of awaited. A null currency or allocation method falls back to a fixed default.
    /// </summary>
    public override Task<ServerConfigSnapshot> GetServerConfigSnapshot(
        Empty request, ServerCallContext context)
    {
        var snapshot = new ServerConfigSnapshot
        {
            IsMultiCurrencyEnabled = _businessRules.IsMultiCurrencyEnabled,
            DefaultCurrencyCode = _businessRules.DefaultCurrencyCode ?? "ZWG",
            AllocationStrategy = _businessRules.AutoAllocationMethod ?? "PriorityList",
            OutboxPollingSeconds = _outboxOptions.Value.PollingIntervalSeconds,
        };

        return Task.FromResult(snapshot);
    }
}
