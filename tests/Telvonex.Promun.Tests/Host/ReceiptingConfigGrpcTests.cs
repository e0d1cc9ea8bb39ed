using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Telvonex.Dalrofen.GrpcService.Common;
using Xunit;
using R = Telvonex.Dalrofen.GrpcService.Receipting;

namespace Telvonex.Promun.Tests.Host;

/// <summary>The create calls' own FailedPrecondition reaches the client unchanged (not remapped to Unknown).</summary>
[Collection("host")]
public class ReceiptingConfigGrpcTests(HostFactory host)
{
    [Fact]
    public async Task Create_without_a_machine_number_is_FailedPrecondition()
    {
        using var unset = host.WithWebHostBuilder(b => b.ConfigureAppConfiguration(c =>
            c.AddInMemoryCollection(new Dictionary<string, string?> { ["Promun:Receipting:MachineNumber"] = "0" })));
        var channel = GrpcChannel.ForAddress(unset.Server.BaseAddress, new GrpcChannelOptions { HttpHandler = unset.Server.CreateHandler() });
        var client = new R.ReceiptingService.ReceiptingServiceClient(channel);
        var ex = await Assert.ThrowsAsync<RpcException>(() => client.CreateCashPaymentAsync(new R.CreateCashPaymentRequest
        {
            Lines = { new R.ReceiptLine { SequenceNumber = 1, IncomeCode = "H99A", Amount = new Money { Amount = "1.00" }, Consumer = new() { AccountNumber = "990401" } } },
        }).ResponseAsync);
        Assert.Equal(StatusCode.FailedPrecondition, ex.StatusCode);
    }

    [Fact]
    public async Task Callers_that_are_all_rejected_refuse_an_unkeyed_write()
    {
        using var rejected = host.WithWebHostBuilder(b => b.ConfigureAppConfiguration(c => c.AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["Promun:Receipting:Callers:0:Name"] = "till", ["Promun:Receipting:Callers:0:ApiKey"] = "k1",
            ["Promun:Receipting:Callers:0:MachineNumber"] = "0", ["Promun:Receipting:Callers:0:OperatorCode"] = "A",
        })));
        var channel = GrpcChannel.ForAddress(rejected.Server.BaseAddress, new GrpcChannelOptions { HttpHandler = rejected.Server.CreateHandler() });
        var client = new R.ReceiptingService.ReceiptingServiceClient(channel);
        var ex = await Assert.ThrowsAsync<RpcException>(() => client.CreateCashPaymentAsync(new R.CreateCashPaymentRequest
        {
            Lines = { new R.ReceiptLine { SequenceNumber = 1, IncomeCode = "H99A", Amount = new Money { Amount = "1.00" }, Consumer = new() { AccountNumber = "990401" } } },
        }).ResponseAsync);
        Assert.Equal(StatusCode.Unauthenticated, ex.StatusCode);
    }
}
