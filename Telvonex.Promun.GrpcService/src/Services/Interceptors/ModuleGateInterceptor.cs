/*
 * Blocks calls to business modules that feature flags have switched off, before the handler runs.
 * Each of the four call kinds first awaits CheckModuleEnabledAsync. That method pulls the short
 * service name out of context.Method and looks it up in a static table of five services. For a
 * listed service, it asks IFeatureFlagService whether the mapped module is enabled. A disabled
 * module produces a logged warning and a ModuleDisabledException carrying that module's error
 * code, and the continuation is never invoked. Services not in the table pass through unchecked.
 */
using Grpc.Core;
using Grpc.Core.Interceptors;
using Telvonex.Dalrofen.Contracts.Errors;
using Telvonex.Dalrofen.Contracts.Exceptions;
using Telvonex.Dalrofen.Shared.FeatureFlags;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.GrpcService.Services.Interceptors;

/// <inheritdoc />
public class ModuleGateInterceptor : Interceptor
{
    /// <summary>
    /// Queried once per call to a mapped service; results are not cached here.
    /// </summary>
    private readonly IFeatureFlagService _featureFlags;
    private readonly ILogger<ModuleGateInterceptor> _logger;

    // Map service names to module identifiers
    private static readonly Dictionary<string, (string ModuleName, PromunErrorCode ErrorCode)> ServiceModuleMap =
        new()
        {
            ["DebtorsService"] = ("Debtors", PromunErrorCode.DebtorsModuleDisabled),
            ["CreditorsService"] = ("Creditors", PromunErrorCode.CreditorsModuleDisabled),
            ["ReceiptingService"] = ("Receipting", PromunErrorCode.ReceiptingModuleDisabled),
            ["MeterReadingService"] = ("MeterReading", PromunErrorCode.MeterReadingModuleDisabled),
            ["HumanResourcesService"] = ("HumanResources", PromunErrorCode.HumanResourcesModuleDisabled)
        };

    /// <summary>Initializes a new instance of <see cref="ModuleGateInterceptor"/>.</summary>
    public ModuleGateInterceptor(
        IFeatureFlagService featureFlags,
        ILogger<ModuleGateInterceptor> logger)
    {
        _featureFlags = featureFlags;
        _logger = logger;
    }

    /// <inheritdoc />
    public override async Task<TResponse> UnaryServerHandler<TRequest, TResponse>(
        TRequest request,
        ServerCallContext context,
        UnaryServerMethod<TRequest, TResponse> continuation)
    {
        // The check is awaited before the continuation, so a disabled module stops the call before
        // the request is handled.
        await CheckModuleEnabledAsync(context);
        return await continuation(request, context);
    }

    /// <inheritdoc />
    public override async Task<TResponse> ClientStreamingServerHandler<TRequest, TResponse>(
        IAsyncStreamReader<TRequest> requestStream,
        ServerCallContext context,
        ClientStreamingServerMethod<TRequest, TResponse> continuation)
    {
        // For client streaming, the check runs before the handler reads any request message.
        await CheckModuleEnabledAsync(context);
        return await continuation(requestStream, context);
    }

    /// <inheritdoc />
    public override async Task ServerStreamingServerHandler<TRequest, TResponse>(
        TRequest request,
        IServerStreamWriter<TResponse> responseStream,
        ServerCallContext context,
        ServerStreamingServerMethod<TRequest, TResponse> continuation)
    {
        await CheckModuleEnabledAsync(context);
        await continuation(request, responseStream, context);
    }

    /// <inheritdoc />
    public override async Task DuplexStreamingServerHandler<TRequest, TResponse>(
        IAsyncStreamReader<TRequest> requestStream,
        IServerStreamWriter<TResponse> responseStream,
        ServerCallContext context,
        DuplexStreamingServerMethod<TRequest, TResponse> continuation)
    {
        await CheckModuleEnabledAsync(context);
        await continuation(requestStream, responseStream, context);
    }

    private async Task CheckModuleEnabledAsync(ServerCallContext context)
    {
        // Extract service name from method path
        // Method format: /package.service/method
        var method = context.Method;
        // A null name, from a method string with no slash, skips the gate entirely.
        var serviceName = ExtractServiceName(method);

        // The lookup uses the dictionary's default ordinal, case-sensitive comparer. A name such
        // as "debtorsService" would not match and would not be gated.
        if (serviceName != null && ServiceModuleMap.TryGetValue(serviceName, out var moduleInfo))
        {
            // The call's cancellation token is passed along to the flag lookup.
            var isEnabled = await _featureFlags.IsModuleEnabledAsync(
                moduleInfo.ModuleName,
                context.CancellationToken);

            if (!isEnabled)
            {
                _logger.LogWarning(
                    "Request to disabled module {Module}: {Method}",
                    moduleInfo.ModuleName,
                    method);

                // Thrown as a ModuleDisabledException rather than an RpcException. It carries the
                // module name and that module's own code, such as DebtorsModuleDisabled for
                // DebtorsService.
                throw new ModuleDisabledException(moduleInfo.ModuleName, moduleInfo.ErrorCode);
            }
        }
    }

    /// <summary>
    /// Split keeps the leading empty segment, so parts[1] is the service;
    /// "/telvonex.dalrofen.v1.DebtorsService/GetDebtor" yields "DebtorsService", and a name with no dot
    /// is returned whole.
    /// </summary>
    private static string? ExtractServiceName(string method)
    {
        // Method format: /telvonex.dalrofen.v1.DebtorsService/GetDebtor
        var parts = method.Split('/');
        // A string with no slash splits into a single part and yields null.
        if (parts.Length < 2)
        {
            return null;
        }

        // Index 1 is used, not 0, because the leading slash leaves an empty first element:
        // "/a.b.CreditorsService/X" splits into "", "a.b.CreditorsService" and "X".
        var fullServiceName = parts[1];
        var lastDot = fullServiceName.LastIndexOf('.');
        if (lastDot < 0)
        {
            // An undotted name such as "/ReceiptingService/Issue" gives "ReceiptingService", which
            // still matches the table.
            return fullServiceName;
        }

        return fullServiceName[(lastDot + 1)..];
    }
}
