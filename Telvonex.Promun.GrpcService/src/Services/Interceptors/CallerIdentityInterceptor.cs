using Telvonex.Dalrofen.GrpcService.Services.Callers;
using Grpc.Core;
using Grpc.Core.Interceptors;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.GrpcService.Services.Interceptors;

/// <summary>
/// Resolves who is calling, from the API key the call presents, and
/// publishes it to the call's scoped <see cref="ICallerContext"/>.
///
/// A call without a recognised key is refused only when callers are
/// configured and the method changes data; it is refused with a status and
/// a reason. See <see cref="Gate"/>.
/// </summary>
public sealed class CallerIdentityInterceptor : Interceptor
{
    private readonly CallerRegistry _registry;
    private readonly Microsoft.Extensions.Logging.ILogger<CallerIdentityInterceptor> _logger;

    public CallerIdentityInterceptor(
        CallerRegistry registry,
        Microsoft.Extensions.Logging.ILogger<CallerIdentityInterceptor> logger)
    {
        _registry = registry;
        _logger = logger;
    }

    public override Task<TResponse> UnaryServerHandler<TRequest, TResponse>(
        TRequest request,
        ServerCallContext context,
        UnaryServerMethod<TRequest, TResponse> continuation)
    {
        // Identity is published before the handler runs; for streaming calls this happens before
        // any request message is read.
        Identify(context);
        return continuation(request, context);
    }

    public override Task<TResponse> ClientStreamingServerHandler<TRequest, TResponse>(
        IAsyncStreamReader<TRequest> requestStream,
        ServerCallContext context,
        ClientStreamingServerMethod<TRequest, TResponse> continuation)
    {
        Identify(context);
        return continuation(requestStream, context);
    }

    public override Task ServerStreamingServerHandler<TRequest, TResponse>(
        TRequest request,
        IServerStreamWriter<TResponse> responseStream,
        ServerCallContext context,
        ServerStreamingServerMethod<TRequest, TResponse> continuation)
    {
        Identify(context);
        return continuation(request, responseStream, context);
    }

    public override Task DuplexStreamingServerHandler<TRequest, TResponse>(
        IAsyncStreamReader<TRequest> requestStream,
        IServerStreamWriter<TResponse> responseStream,
        ServerCallContext context,
        DuplexStreamingServerMethod<TRequest, TResponse> continuation)
    {
        Identify(context);
        return continuation(requestStream, responseStream, context);
    }

    private void Identify(ServerCallContext context)
    {
        var presented = context.RequestHeaders.GetValue(CallerRegistry.ApiKeyHeader);
        var resolved = _registry.Resolve(presented);

        // Taken from the call's request services so it lands on the instance the handlers resolve
        // for this call. If ICallerContext resolves to anything other than CallerContext, the cast
        // yields null and no caller is published.
        var accessor = context.GetHttpContext().RequestServices
            .GetService(typeof(ICallerContext)) as CallerContext;

        if (accessor is not null)
        {
            accessor.Current = resolved;
        }

        if (resolved is not null)
        {
            _logger.LogDebug(
                "Call {Method} from caller {Caller} (machine {Machine})",
                context.Method, resolved.Name, resolved.MachineNumber);

            return;
        }

        // Only calls without a recognised key reach the gate; a recognised key passes every
        // method.
        var rejection = Gate(context.Method, presented, _registry.IsConfigured);
        if (rejection is not null)
        {
            _logger.LogWarning(
                "Call {Method} refused: {Reason}",
                context.Method, presented is null ? "no x-api-key header" : "unrecognised API key");

            // Thrown before the continuation, so the handler never runs and the client receives
            // the status.
            throw rejection;
        }

        // Reached by reads with an unrecognised key, including a whitespace-only header, which
        // counts as presented.
        if (_registry.IsConfigured && presented is not null)
        {
            _logger.LogWarning(
                "Call {Method} presented an unrecognised API key; proceeding without a caller identity",
                context.Method);
        }
    }

    /// <summary>
    /// Whether an unidentified call is refused, and the error to refuse it with.
    ///
    /// Works out what to refuse but logs nothing here, which leaves it with no
    /// dependencies and a <see langword="static"/> method.
    /// </summary>
    public static RpcException? Gate(string method, string? presented, bool callersConfigured)
    {
        // The method is the full "/service/method" path, the form WriteMethods builds. With no
        // callers configured, WriteMethods is never touched.
        if (!callersConfigured || !WriteMethods.Contains(method))
        {
            return null;
        }

        return new RpcException(new Status(StatusCode.Unauthenticated,
            presented is null
                ? "This bridge requires an API key: send it as the 'x-api-key' header. " +
                  "Each connected application has its own key and posts as its own Dalrofen " +
                  "machine and operator."
                : "The API key presented is not recognised by this bridge."));
    }
}
