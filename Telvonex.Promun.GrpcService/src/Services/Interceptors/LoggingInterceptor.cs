/*
 * Times and logs unary, client-streaming and server-streaming server calls and records them as
 * metrics. Each handler starts a stopwatch, splits context.Method into a short service and method
 * name, logs the start and awaits the next handler. On success it logs and records the duration
 * tagged with status OK. On any exception it logs the error, marks the current Activity as failed,
 * records the duration plus one error tagged with the exception's status, and rethrows. The
 * histogram and counter are created once in the constructor and shared by every call through this
 * instance.
 */
using Grpc.Core;
using Grpc.Core.Interceptors;
using System.Diagnostics;
using System.Diagnostics.Metrics;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.GrpcService.Services.Interceptors;

/// <inheritdoc />
public class LoggingInterceptor : Interceptor
{
    private readonly ILogger<LoggingInterceptor> _logger;
    /// <summary>
    /// Recorded once per call, on success and on failure, in fractional milliseconds; the status
    /// tag tells the outcomes apart.
    /// </summary>
    private readonly Histogram<double> _duration;
    /// <summary>
    /// Incremented only on failure, by one per failed call, with the same tags as that call's
    /// duration entry.
    /// </summary>
    private readonly Counter<long> _errors;

    /// <summary>Initializes a new instance of <see cref="LoggingInterceptor"/>.</summary>
    public LoggingInterceptor(ILogger<LoggingInterceptor> logger, IMeterFactory meterFactory)
    {
        _logger = logger;
        // Both instruments come from this one meter, so a listener subscribed to the meter name
        // sees both of them.
        var meter = meterFactory.Create("Telvonex.Dalrofen.GrpcService");
        _duration = meter.CreateHistogram<double>("rpc.server.duration", unit: "ms", description: "Duration of gRPC server-side requests");
        _errors = meter.CreateCounter<long>("rpc.server.errors", description: "Number of gRPC server-side request errors");
    }

    /// <inheritdoc />
    public override async Task<TResponse> UnaryServerHandler<TRequest, TResponse>(
        TRequest request,
        ServerCallContext context,
        UnaryServerMethod<TRequest, TResponse> continuation)
    {
        var stopwatch = Stopwatch.StartNew();
        var method = context.Method;
        // Parsed before the try so that the same names tag both the success and the failure
        // records.
        var (service, rpcMethod) = ParseMethod(method);

        _logger.LogInformation("gRPC request started: {Method}", method);

        try
        {
            var response = await continuation(request, context);

            // Stopped before logging, so the recorded duration excludes the time spent writing the
            // log entry.
            stopwatch.Stop();
            // ElapsedMilliseconds is a truncated long, while the histogram gets the fractional
            // TotalMilliseconds. A 12.7 ms call is logged as 12 and recorded as 12.7.
            _logger.LogInformation("gRPC request completed: {Method} in {ElapsedMs}ms", method, stopwatch.ElapsedMilliseconds);

            _duration.Record(stopwatch.Elapsed.TotalMilliseconds, Tags(service, rpcMethod, StatusCode.OK));

            return response;
        }
        catch (Exception ex)
        {
            stopwatch.Stop();
            // Any exception that is not an RpcException, including cancellation, is tagged
            // Internal. An RpcException keeps its own code, so NotFound is tagged 5.
            var status = ex is RpcException rpcEx ? rpcEx.StatusCode : StatusCode.Internal;
            _logger.LogError(ex, "gRPC request failed: {Method} in {ElapsedMs}ms", method, stopwatch.ElapsedMilliseconds);
            // Marks the ambient trace span as an error when one is active; with no current
            // Activity nothing happens.
            Activity.Current?.SetStatus(ActivityStatusCode.Error, ex.Message);

            _duration.Record(stopwatch.Elapsed.TotalMilliseconds, Tags(service, rpcMethod, status));
            _errors.Add(1, Tags(service, rpcMethod, status));

            // The bare throw rethrows the original exception with its stack trace, so outer layers
            // see exactly what the handler threw.
            throw;
        }
    }

    /// <inheritdoc />
    public override async Task<TResponse> ClientStreamingServerHandler<TRequest, TResponse>(
        IAsyncStreamReader<TRequest> requestStream,
        ServerCallContext context,
        ClientStreamingServerMethod<TRequest, TResponse> continuation)
    {
        var stopwatch = Stopwatch.StartNew();
        var method = context.Method;
        var (service, rpcMethod) = ParseMethod(method);

        _logger.LogInformation("gRPC client streaming started: {Method}", method);

        try
        {
            // For client streaming, the measured time includes waiting for the client to send all
            // of its messages, because the handler reads them inside the continuation.
            var response = await continuation(requestStream, context);

            stopwatch.Stop();
            _logger.LogInformation("gRPC client streaming completed: {Method} in {ElapsedMs}ms", method, stopwatch.ElapsedMilliseconds);

            _duration.Record(stopwatch.Elapsed.TotalMilliseconds, Tags(service, rpcMethod, StatusCode.OK));

            return response;
        }
        catch (Exception ex)
        {
            stopwatch.Stop();
            var status = ex is RpcException rpcEx ? rpcEx.StatusCode : StatusCode.Internal;
            _logger.LogError(ex, "gRPC client streaming failed: {Method} in {ElapsedMs}ms", method, stopwatch.ElapsedMilliseconds);
            Activity.Current?.SetStatus(ActivityStatusCode.Error, ex.Message);

            _duration.Record(stopwatch.Elapsed.TotalMilliseconds, Tags(service, rpcMethod, status));
            _errors.Add(1, Tags(service, rpcMethod, status));

            throw;
        }
    }

    /// <inheritdoc />
    public override async Task ServerStreamingServerHandler<TRequest, TResponse>(
        TRequest request,
        IServerStreamWriter<TResponse> responseStream,
        ServerCallContext context,
        ServerStreamingServerMethod<TRequest, TResponse> continuation)
    {
        var stopwatch = Stopwatch.StartNew();
        var method = context.Method;
        var (service, rpcMethod) = ParseMethod(method);

        _logger.LogInformation("gRPC server streaming started: {Method}", method);

        try
        {
            // Completion means the handler has finished writing every response, so the time covers
            // the whole stream and not just the first message.
            await continuation(request, responseStream, context);

            stopwatch.Stop();
            _logger.LogInformation("gRPC server streaming completed: {Method} in {ElapsedMs}ms", method, stopwatch.ElapsedMilliseconds);

            _duration.Record(stopwatch.Elapsed.TotalMilliseconds, Tags(service, rpcMethod, StatusCode.OK));
        }
        catch (Exception ex)
        {
            stopwatch.Stop();
            var status = ex is RpcException rpcEx ? rpcEx.StatusCode : StatusCode.Internal;
            _logger.LogError(ex, "gRPC server streaming failed: {Method} in {ElapsedMs}ms", method, stopwatch.ElapsedMilliseconds);
            Activity.Current?.SetStatus(ActivityStatusCode.Error, ex.Message);

            _duration.Record(stopwatch.Elapsed.TotalMilliseconds, Tags(service, rpcMethod, status));
            _errors.Add(1, Tags(service, rpcMethod, status));

            throw;
        }
    }

    /// <summary>
    /// Builds a fresh tag list for each record. The status is cast to its integer code, so OK
    /// becomes 0 and Internal becomes 13.
    /// </summary>
    private static TagList Tags(string service, string method, StatusCode status) => new()
    {
        { "rpc.system", "grpc" },
        { "rpc.service", service },
        { "rpc.method", method },
        { "rpc.grpc.status_code", (int)status }
    };

    /// <summary>
    /// Splits "/pkg.Service/Method" into the short service name and method, e.g.
    /// "/telvonex.v1.DebtorsService/GetDebtor" gives ("DebtorsService", "GetDebtor"); a path with no
    /// slash returns the whole string and an empty method.
    /// </summary>
    private static (string service, string method) ParseMethod(string fullMethod)
    {
        var parts = fullMethod.TrimStart('/').Split('/');
        // With fewer than two segments, the untrimmed input is returned, so "/Ping" gives
        // ("/Ping", "") and keeps its slash.
        if (parts.Length < 2) return (fullMethod, string.Empty);
        var service = parts[0];
        var dot = service.LastIndexOf('.');
        // Segments past the second are ignored. A service name with no dot, such as "Health", is
        // kept whole.
        return (dot >= 0 ? service[(dot + 1)..] : service, parts[1]);
    }
}
