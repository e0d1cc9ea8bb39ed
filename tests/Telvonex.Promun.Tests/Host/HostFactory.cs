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

    public GrpcChannel Channel() => GrpcChannel.ForAddress(Server.BaseAddress,
        new GrpcChannelOptions { HttpHandler = Server.CreateHandler() });

    /// <summary>008 holds only the server half of CreditorsService, so tests call it through its method names.</summary>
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
