using System.Net;
using System.Net.Http.Headers;
using System.Net.Sockets;
using Google.Protobuf;
using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Telvonex.Promun.Tests.StandIn;
using Xunit;

namespace Telvonex.Promun.Tests.Host;

/// <summary>The real Program (gRPC services, admin endpoints) on a test server, pointed at the stand-in.</summary>
public sealed class HostFactory : WebApplicationFactory<Program>
{
    public HostFactory()
    {
        // Read by Program before the host is built, so set where CreateBuilder sees it.
        Environment.SetEnvironmentVariable("Testing__SkipPlatformCheck", "true");
        foreach (var db in StandInDb.Databases)
            Environment.SetEnvironmentVariable($"Promun__ConnectionStrings__{db}", StandInDb.ConnectionString(db));
        // Receipts are posted by the outbox processor of the receipting tests, not by this host.
        Environment.SetEnvironmentVariable("Promun__Outbox__Enabled", "false");
        Environment.SetEnvironmentVariable("Promun__Receipting__MachineNumber", "99");
        Environment.SetEnvironmentVariable("Promun__Receipting__OperatorCode", "H99");
    }

    protected override void ConfigureWebHost(IWebHostBuilder builder) =>
        builder.UseEnvironment("Development").UseContentRoot(AppContext.BaseDirectory);

    string? _loopback;

    /// <summary>
    /// A loopback HTTP listener in front of the test server, for the pages that call the admin API back at their own
    /// base URI with an HttpClient of their own (Certificates, Endpoints): each request to it is handed to the test server.
    /// </summary>
    public string LoopbackBaseUri => _loopback ??= StartLoopback();

    string StartLoopback()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        var client = CreateClient();
        _ = Task.Run(async () =>
        {
            while (listener.IsListening) _ = ForwardAsync(await listener.GetContextAsync(), client);
        });
        return $"http://127.0.0.1:{port}/";
    }

    static async Task ForwardAsync(HttpListenerContext context, HttpClient client)
    {
        // The absolute URI keeps the listener as the request's host, so the page's base URI stays this listener.
        using var request = new HttpRequestMessage(new HttpMethod(context.Request.HttpMethod), context.Request.Url);
        if (context.Request.HasEntityBody)
        {
            request.Content = new StreamContent(context.Request.InputStream);
            request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(context.Request.ContentType!);
        }
        using var response = await client.SendAsync(request);
        context.Response.StatusCode = (int)response.StatusCode;
        context.Response.ContentType = response.Content.Headers.ContentType?.ToString();
        await response.Content.CopyToAsync(context.Response.OutputStream);
        context.Response.Close();
    }

    public GrpcChannel Channel() => GrpcChannel.ForAddress(Server.BaseAddress,
        new GrpcChannelOptions { HttpHandler = Server.CreateHandler() });

    /// <summary>src/Creditors/CreditorsService.cs holds only the server half of CreditorsService, so tests call it through its method names.</summary>
    public static Task<TRes> Call<TReq, TRes>(GrpcChannel channel, string service, string method, TReq request)
        where TReq : class, IMessage<TReq>, new() where TRes : class, IMessage<TRes>, new()
    {
        var m = new Method<TReq, TRes>(MethodType.Unary, service, method,
            Marshallers.Create<TReq>(r => r.ToByteArray(), new MessageParser<TReq>(() => new TReq()).ParseFrom),
            Marshallers.Create<TRes>(r => r.ToByteArray(), new MessageParser<TRes>(() => new TRes()).ParseFrom));
        return channel.CreateCallInvoker().AsyncUnaryCall(m, null, new CallOptions(), request).ResponseAsync;
    }
}

[CollectionDefinition("host")]
public sealed class HostCollection : ICollectionFixture<HostFactory>;
