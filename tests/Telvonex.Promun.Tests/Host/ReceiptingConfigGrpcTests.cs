/*
 * Starts variants of the shared host with extra settings. Each sends one cash line to
 * CreateCashPayment without an API key and checks the gRPC status code of the refusal.
 */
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
    /// <summary>Sends one unkeyed cash payment to the program started with these settings and gives the refusal.</summary>
    async Task<StatusCode> RefusalWith(Dictionary<string, string?> settings)
    {
        // Settings added here come after the host's own sources and so override them; the derived
        // host is disposed when the helper returns.
        using var configured = host.WithWebHostBuilder(b => b.ConfigureAppConfiguration(c => c.AddInMemoryCollection(settings)));
        // The channel uses the test server's handler, so calls stay in memory.
        var channel = GrpcChannel.ForAddress(configured.Server.BaseAddress, new GrpcChannelOptions { HttpHandler = configured.Server.CreateHandler() });
        var client = new R.ReceiptingService.ReceiptingServiceClient(channel);
        // The refusal surfaces as an RpcException when ResponseAsync is awaited.
        var ex = await Assert.ThrowsAsync<RpcException>(() => client.CreateCashPaymentAsync(new R.CreateCashPaymentRequest
        {
            Lines = { new R.ReceiptLine { SequenceNumber = 1, IncomeCode = "H99A", Amount = new Money { Amount = "1.00" }, Consumer = new() { AccountNumber = "990401" } } },
        }).ResponseAsync);
        return ex.StatusCode;
    }

    [Fact]
    public async Task Create_without_a_machine_number_is_FailedPrecondition() =>
        Assert.Equal(StatusCode.FailedPrecondition, await RefusalWith(new() { ["Promun:Receipting:MachineNumber"] = "0" }));

    /// <summary>
    /// With a caller configured and no key on the request, the refusal is Unauthenticated.
    /// </summary>
    [Fact]
    public async Task Callers_that_are_all_rejected_refuse_an_unkeyed_write() =>
        Assert.Equal(StatusCode.Unauthenticated, await RefusalWith(new()
        {
            ["Promun:Receipting:Callers:0:Name"] = "till", ["Promun:Receipting:Callers:0:ApiKey"] = "k1",
            ["Promun:Receipting:Callers:0:MachineNumber"] = "0", ["Promun:Receipting:Callers:0:OperatorCode"] = "A",
        }));
}
