/*
 * Wraps every server call kind (unary, client streaming, server streaming and duplex) so that any
 * exception escaping the handler leaves as an RpcException. An RpcException thrown by the handler
 * is rethrown untouched, so its status and trailers are kept. Any other exception is passed with
 * the logger to ErrorMapper.ToRpcException, and the exception that call returns is thrown in its
 * place. The four handlers share only the injected logger and keep no per-call state.
 */
using Grpc.Core;
using Grpc.Core.Interceptors;
using Telvonex.Dalrofen.GrpcService.Services.Mappers;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.GrpcService.Services.Interceptors;

/// <inheritdoc />
public class ErrorHandlingInterceptor : Interceptor
{
    /// <summary>
    /// Handed to ErrorMapper on each conversion; this class never writes to it directly.
    /// </summary>
    private readonly ILogger<ErrorHandlingInterceptor> _logger;

    /// <summary>Initializes a new instance of <see cref="ErrorHandlingInterceptor"/>.</summary>
    public ErrorHandlingInterceptor(ILogger<ErrorHandlingInterceptor> logger)
    {
        _logger = logger;
    }

    /// <inheritdoc />
    public override async Task<TResponse> UnaryServerHandler<TRequest, TResponse>(
        TRequest request,
        ServerCallContext context,
        UnaryServerMethod<TRequest, TResponse> continuation)
    {
        // The RpcException clause has to come before the general one, because C# rejects a catch
        // clause that an earlier clause already covers; reversing them would not compile.
        try
        {
            // The await keeps the handler's exceptions inside this try. Returning the task without
            // awaiting it would let a faulted task escape both catch clauses.
            return await continuation(request, context);
        }
        catch (RpcException)
        {
            // Already an RpcException - pass through
            throw;
        }
        catch (Exception ex)
        {
            // Convert to RpcException
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <inheritdoc />
    public override async Task<TResponse> ClientStreamingServerHandler<TRequest, TResponse>(
        IAsyncStreamReader<TRequest> requestStream,
        ServerCallContext context,
        ClientStreamingServerMethod<TRequest, TResponse> continuation)
    {
        try
        {
            return await continuation(requestStream, context);
        }
        catch (RpcException)
        {
            // Already an RpcException - pass through
            throw;
        }
        catch (Exception ex)
        {
            // Convert to RpcException
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <inheritdoc />
    public override async Task ServerStreamingServerHandler<TRequest, TResponse>(
        TRequest request,
        IServerStreamWriter<TResponse> responseStream,
        ServerCallContext context,
        ServerStreamingServerMethod<TRequest, TResponse> continuation)
    {
        try
        {
            // A streaming handler can fail after some responses were already written to
            // responseStream. The converted status then ends the call after those messages.
            await continuation(request, responseStream, context);
        }
        catch (RpcException)
        {
            // Already an RpcException - pass through
            throw;
        }
        catch (Exception ex)
        {
            // Convert to RpcException
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    /// <inheritdoc />
    public override async Task DuplexStreamingServerHandler<TRequest, TResponse>(
        IAsyncStreamReader<TRequest> requestStream,
        IServerStreamWriter<TResponse> responseStream,
        ServerCallContext context,
        DuplexStreamingServerMethod<TRequest, TResponse> continuation)
    {
        try
        {
            // Failures while reading requestStream surface here as well, since the continuation
            // does the reading.
            await continuation(requestStream, responseStream, context);
        }
        catch (RpcException)
        {
            // Already an RpcException - pass through
            throw;
        }
        catch (Exception ex)
        {
            // Convert to RpcException
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }
}
