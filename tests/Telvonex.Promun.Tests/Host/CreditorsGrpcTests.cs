using Telvonex.Dalrofen.GrpcService.Common;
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
    }
}
