using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.Dalrofen.GrpcService.Common;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Promun.Tests.StandIn;
using Xunit;
using Crd = Telvonex.Dalrofen.GrpcService.Creditors;

namespace Telvonex.Promun.Tests.Host;

/// <summary>Creditors replies over gRPC; branch 9902 is this file's own.</summary>
[Collection("host")]
public class CreditorsGrpcTests(HostFactory host)
{
    const string Svc = "telvonex.promun.creditors.CreditorsService";

    [Fact]
    public async Task Batch_reply_names_its_type_as_the_request_did()
    {
        var channel = host.Channel();
        var created = await HostFactory.Call<Crd.CreateBatchRequest, Crd.BatchResponse>(channel, Svc, "CreateBatch", new()
        {
            BranchCode = 9902, BankCode = 1, BatchType = "CreditNote",
            BatchDate = new Timestamp { Year = DateTime.Today.Year, Month = DateTime.Today.Month, Day = DateTime.Today.Day },
            ManualTotal = new Money { Amount = "5.00", Currency = "ZWG" },
        });
        var read = await HostFactory.Call<Crd.GetBatchRequest, Crd.BatchResponse>(channel, Svc, "GetBatch", new() { BatchNumber = created.BatchNumber });
        Assert.Equal(("CreditNote", "CreditNote"), (created.BatchType, read.BatchType));

        // Out of balance by its manual total. The refusal formats money with :C, whose sign may be outside ASCII, so it
        // goes over Kestrel's own transport (the test server does not check trailers as Kestrel does).
        using var kestrel = new HostFactory();
        kestrel.UseKestrel();
        kestrel.StartServer();
        var refused = await Assert.ThrowsAsync<RpcException>(() => HostFactory.Call<Crd.FinalizeBatchRequest, Crd.FinalizeBatchResponse>(
            GrpcChannel.ForAddress("http://127.0.0.1:7002"), Svc, "FinalizeBatch", new() { BatchNumber = created.BatchNumber }));
        Assert.Equal(StatusCode.InvalidArgument, refused.StatusCode);
        Assert.StartsWith($"Batch {created.BatchNumber} is out of balance by", refused.Status.Detail);
        var detail = refused.Trailers.Get("error-detail-bin")?.ValueBytes is { } bytes ? System.Text.Encoding.UTF8.GetString(bytes) : refused.Trailers.GetValue("error-detail");
        Assert.Equal(refused.Status.Detail, detail);
    }

    [Fact]
    public async Task Database_failure_reaches_the_client_without_the_driver_text()
    {
        // exd pointed at a database without exd's tables, so the query fails in the driver.
        using var misrouted = host.WithWebHostBuilder(_ => { });
        misrouted.Services.CreateScope().ServiceProvider.GetRequiredService<IConnectionManager>().UpdateConnectionString("exd", StandInDb.ConnectionString("rec"));
        var channel = GrpcChannel.ForAddress(misrouted.Server.BaseAddress, new GrpcChannelOptions { HttpHandler = misrouted.Server.CreateHandler() });
        var failed = await Assert.ThrowsAsync<RpcException>(() => HostFactory.Call<Crd.GetBanksRequest, Crd.GetBanksResponse>(channel, Svc, "GetBanks", new()));
        Assert.Equal(StatusCode.Unavailable, failed.StatusCode);
        Assert.Equal("Database operation failed", failed.Trailers.GetValue("error-detail"));
    }
}
