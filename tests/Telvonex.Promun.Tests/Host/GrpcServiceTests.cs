/*
 * Drives each gRPC service end to end through the shared HostFactory. Every test first deletes and
 * then re-inserts its own rows in the test databases with Dapper, so a rerun starts from the same
 * state. It then calls the service over host.Channel() and checks either the reply or the
 * RpcException's status code and trailers. Generated typed clients are used where they exist, and
 * Creditors calls go through HostFactory.Call by service and method name. All tests share one
 * running host through the "host" collection, so they stay apart only by their disjoint keys.
 */
using Dapper;
using Grpc.Core;
using Telvonex.Dalrofen.GrpcService.Common;
using Telvonex.Promun.Tests.StandIn;
using Xunit;
using Cfg = Telvonex.Dalrofen.GrpcService.Configuration;
using Crd = Telvonex.Dalrofen.GrpcService.Creditors;
using Dbt = Telvonex.Dalrofen.GrpcService.Debtors;
using Hr = Telvonex.Dalrofen.GrpcService.HumanResources;
using Mr = Telvonex.Dalrofen.GrpcService.MeterReading;

namespace Telvonex.Promun.Tests.Host;

/// <summary>
/// One call group per gRPC service through the real Program, its interceptors and a gRPC client, on
/// the stand-in. Rows 99xxxx / branch 9901 / department 9910 are this file's own.
/// </summary>
[Collection("host")]
public class GrpcServiceTests(HostFactory host)
{
    /// <summary>
    /// Date-only Timestamp: the time of day is dropped, so Ts(DateTime.Today) and Ts(DateTime.Now)
    /// build the same message.
    /// </summary>
    static Timestamp Ts(DateTime d) => new() { Year = d.Year, Month = d.Month, Day = d.Day };
    /// <summary>
    /// Amounts travel as strings in the reply form, such as "120.50", always labelled ZWG here.
    /// </summary>
    static Money Money(string amount) => new() { Amount = amount, Currency = "ZWG" };
    const string CreditorsSvc = "telvonex.promun.creditors.CreditorsService";

    [Fact]
    public async Task Allocation_strategy_is_set_and_read_back()
    {
        // Each host.Channel() call builds a new channel over the in-memory test server handler, so
        // clients here never open a socket.
        var client = new Cfg.ConfigurationService.ConfigurationServiceClient(host.Channel());
        // The strategy is set to two different values and each is read back, so the second read
        // proves an overwrite and not just the first write.
        await client.SetAllocationStrategyAsync(new Cfg.SetAllocationStrategyRequest { Strategy = "Ratio" });
        Assert.Equal("Ratio", (await client.GetAllocationStrategyAsync(new())).Strategy);
        await client.SetAllocationStrategyAsync(new Cfg.SetAllocationStrategyRequest { Strategy = "PriorityList" });
        Assert.Equal("PriorityList", (await client.GetAllocationStrategyAsync(new())).Strategy);

        // Lower-case "ratio" is refused with InvalidArgument, so the strategy name must match
        // exactly. ResponseAsync turns the call into the Task that Assert.ThrowsAsync needs.
        var bad = await Assert.ThrowsAsync<RpcException>(() => client.SetAllocationStrategyAsync(new Cfg.SetAllocationStrategyRequest { Strategy = "ratio" }).ResponseAsync);
        Assert.Equal(StatusCode.InvalidArgument, bad.StatusCode);
    }

    [Fact]
    public async Task Creditors_batch_is_created_and_finalized()
    {
        // Deleting before inserting keeps reruns from colliding with the creditor row left by a
        // previous run.
        using (var exd = StandInDb.Open("exd"))
        {
            exd.Execute("DELETE FROM PUB.crdamf WHERE \"account\" = ?", new { a = 990101 });
            exd.Execute("INSERT INTO PUB.crdamf (\"br-code\", \"account\", \"name\", \"active\", \"company\") VALUES (?, ?, ?, 0, 1)", new { b = 9901, a = 990101, n = "Host Supplier" });
        }
        var channel = host.Channel();
        // The manual total of 120.50 is what FinalizeBatch later compares against the sum of the
        // batch's transactions.
        var batch = await HostFactory.Call<Crd.CreateBatchRequest, Crd.BatchResponse>(channel, CreditorsSvc, "CreateBatch", new()
        {
            BranchCode = 9901, BankCode = 1, BatchType = "Invoice", BatchDate = Ts(DateTime.Today), ManualTotal = Money("120.50"),
        });
        // The invoice number is built from the batch number, so batch 17 gives "HINV17" and every
        // run's invoice is distinct.
        var added = await HostFactory.Call<Crd.AddTransactionRequest, Crd.TransactionResponse>(channel, CreditorsSvc, "AddTransaction", new()
        {
            BatchNumber = batch.BatchNumber, CreditorAccount = "990101", InvoiceNumber = "HINV" + batch.BatchNumber,
            Amount = Money("120.50"), InvoiceDate = Ts(DateTime.Today.AddDays(-2)), DateReceived = Ts(DateTime.Today),
        });
        Assert.Equal(batch.BatchNumber, added.BatchNumber);

        // The single transaction of 120.50 matches the manual total of 120.50, so the difference
        // comes back as "0.00" and the batch is reported balanced.
        var done = await HostFactory.Call<Crd.FinalizeBatchRequest, Crd.FinalizeBatchResponse>(channel, CreditorsSvc, "FinalizeBatch", new() { BatchNumber = batch.BatchNumber });
        Assert.True(done.IsBalanced);
        Assert.Equal("0.00", done.Difference.Amount);
    }

    [Fact]
    public async Task Module_switched_off_in_configuration_is_refused_by_the_gate()
    {
        // The config row is written while the shared host is already running, so this test sees
        // the gate act on the setting as it stands at call time.
        using var promun = StandInDb.Open("promun");
        promun.Execute("DELETE FROM PUB.sdk_configs WHERE \"config_key\" = ?", new { k = "Features.Modules.Creditors" });
        promun.Execute("INSERT INTO PUB.sdk_configs (\"config_key\", \"config_value\", \"config_type\", \"module_name\") VALUES (?, 'false', 'boolean', 'Features')",
            new { k = "Features.Modules.Creditors" });
        // The try/finally matters because every test in the collection shares this host. If the
        // "false" row stayed, every later Creditors call would be refused.
        try
        {
            var ex = await Assert.ThrowsAsync<RpcException>(() => HostFactory.Call<Crd.GetBanksRequest, Crd.GetBanksResponse>(host.Channel(), CreditorsSvc, "GetBanks", new()));
            Assert.Equal(StatusCode.Unimplemented, ex.StatusCode);
            // Besides the gRPC status, the gate puts its own code in the error-code trailer; the
            // test only compares it as text.
            Assert.Equal("51101", ex.Trailers.GetValue("error-code"));
        }
        finally
        {
            promun.Execute("DELETE FROM PUB.sdk_configs WHERE \"config_key\" = ?", new { k = "Features.Modules.Creditors" });
        }
    }

    [Fact]
    public async Task Debtor_enquiry_answers_and_an_unknown_account_is_NotFound()
    {
        using (var inc = StandInDb.Open("inc"))
        {
            // The debtor is seeded with a balance of 42.5, which the reply must render with two
            // decimals as "42.50".
            inc.Execute("DELETE FROM PUB.muncmf WHERE \"acc\" = ?", new { a = 990201 });
            inc.Execute("INSERT INTO PUB.muncmf (\"acc\", \"name\", \"lang\", \"active\", \"print-acc\", \"balance\", \"company\") VALUES (?, ?, 'E', 1, 1, ?, 0)",
                new { a = 990201, n = "Host Debtor", b = 42.5m });
        }
        var client = new Dbt.DebtorsService.DebtorsServiceClient(host.Channel());
        // The account number goes in as a decimal carried in a string inside NullableDecimal.
        var consumer = await client.GetConsumerAsync(new Dbt.GetConsumerRequest { AccountNumber = new NullableDecimal { Value = "990201" } });
        // The name is compared after trimming, so any padding in the stored value does not matter.
        Assert.Equal("Host Debtor", consumer.AccountName.Trim());
        Assert.Equal("42.50", consumer.CurrentBalance.Amount);

        // Account 990299 is never seeded, so the lookup has nothing to find and must answer
        // NotFound rather than an empty consumer.
        var ex = await Assert.ThrowsAsync<RpcException>(() => client.GetConsumerAsync(new Dbt.GetConsumerRequest { AccountNumber = new NullableDecimal { Value = "990299" } }).ResponseAsync);
        Assert.Equal(StatusCode.NotFound, ex.StatusCode);
    }

    [Fact]
    public async Task Employee_is_looked_up_and_streamed_by_department()
    {
        using (var hrs = StandInDb.Open("hrs"))
        {
            // Employees of department 9910 are removed before the department row itself, and then
            // both are rebuilt.
            hrs.Execute("DELETE FROM PUB.paypmf WHERE \"dept\" = ?", new { d = 9910 });
            hrs.Execute("DELETE FROM PUB.paydpt WHERE \"code\" = ?", new { d = 9910 });
            hrs.Execute("INSERT INTO PUB.paydpt (\"code\", \"descrip\") VALUES (?, ?)", new { d = 9910, n = "Host Dept" });
            // Two employees share one department, which gives the stream below more than one
            // message to deliver.
            foreach (var (emp, surname) in new[] { (99101, "Moyo"), (99102, "Ncube") })
                hrs.Execute("INSERT INTO PUB.paypmf (\"emp-code\", \"surname\", \"first-names\", \"id-no\", \"dept\", \"leave-ind\", \"pay-freq\", \"start-date\") VALUES (?, ?, 'Tendai', ?, ?, 0, 'M', ?)",
                    new { emp, surname, id = "ID" + emp, d = 9910, sd = new DateTime(2021, 3, 1) });
        }
        var client = new Hr.HumanResourcesService.HumanResourcesServiceClient(host.Channel());
        var employee = (await client.GetEmployeeAsync(new Hr.GetEmployeeRequest { EmpCode = 99101 })).Employee;
        // DepartmentName "Host Dept" only exists in paydpt, so this checks that the reply fills it
        // from the department code.
        Assert.Equal(("Moyo", "Host Dept"), (employee.Surname.Trim(), employee.DepartmentName));

        // The server stream is read until MoveNext returns false. The codes are sorted before
        // comparing because the order of the stream is not part of what is tested.
        using var call = client.StreamEmployeesByDepartment(new Hr.GetEmployeesByDepartmentRequest { DepartmentCode = 9910 });
        var codes = new List<int>();
        while (await call.ResponseStream.MoveNext(CancellationToken.None)) codes.Add(call.ResponseStream.Current.EmpCode);
        Assert.Equal(new[] { 99101, 99102 }, codes.Order());
    }

    [Fact]
    public async Task Meter_reading_is_submitted_and_read_back()
    {
        using (var inc = StandInDb.Open("inc"))
        {
            // munrhf is cleared too, so the recent-readings query below can only see the reading
            // this test submits.
            inc.Execute("DELETE FROM PUB.muncmf WHERE \"acc\" = ?", new { a = 990301 });
            inc.Execute("DELETE FROM PUB.munrmf WHERE \"acc\" = ?", new { a = 990301 });
            inc.Execute("DELETE FROM PUB.munrhf WHERE \"acc\" = ?", new { a = 990301 });
            inc.Execute("INSERT INTO PUB.muncmf (\"acc\", \"st-no\", \"st-name\", \"active\", \"company\") VALUES (?, '7', 'High St', 1, 0)", new { a = 990301 });
            // The meter's stored readings are kept as a semicolon-separated list, and its last
            // value, 100, is the previous reading the new one is measured against.
            inc.Execute("INSERT INTO PUB.munrmf (\"acc\", \"meter-no\", \"meter-id\", \"ew\", \"read\", \"read-date\", \"company\") VALUES (?, 'E990301', 99030, 'E', '90;100', ?, 0)",
                new { a = 990301, d = "?;" + DateTime.Today.AddDays(-10).ToString("yyyy-MM-dd") });
        }
        var client = new Mr.MeterReadingService.MeterReadingServiceClient(host.Channel());
        var submitted = await client.SubmitReadingAsync(new Mr.SubmitReadingRequest
        {
            AccountNumber = "990301", ReadingDate = Ts(DateTime.Today),
            Readings = { new Mr.ReadingInput { MeterNumber = "E990301", NewReading = "125" } },
        });
        // ErrorMessage is passed as the assertion message, so a refused submission shows its
        // reason in the test output.
        Assert.True(submitted.IsSuccess, submitted.ErrorMessage);

        var recent = await client.GetRecentReadingsAsync(new Mr.GetRecentReadingsRequest { AccountNumber = "990301", MeterNumber = "E990301", Limit = 5 });
        // Exactly one reading comes back even though the limit is 5: the one just submitted.
        var latest = Assert.Single(recent.Readings);
        // Invariant culture keeps "125" and "25" parsing the same on any machine culture.
        // Consumption is 125 minus the previous 100, which gives 25.
        Assert.Equal(125m, decimal.Parse(latest.NewReading, System.Globalization.CultureInfo.InvariantCulture));
        Assert.Equal(25m, decimal.Parse(latest.Consumption, System.Globalization.CultureInfo.InvariantCulture));
    }
}

/// <summary>A receipt created over gRPC and found again; machine 99 / operator H99 / code H99A / account 990401 are this file's own.</summary>
[Collection("host")]
public class ReceiptingGrpcTests(HostFactory host)
{
    [Fact]
    public async Task Online_payment_is_created_and_found_again_by_rrn()
    {
        using (var rec = StandInDb.Open("rec"))
        {
            // Machine 99 and operator H99 are the values HostFactory sets as the host's receipting
            // machine and operator, so these rows are the ones the host will use.
            rec.Execute("DELETE FROM PUB.munmmf WHERE mcno = 99");
            rec.Execute("DELETE FROM PUB.munocf WHERE \"op-code\" = 'H99'");
            rec.Execute("DELETE FROM PUB.municf WHERE code = 'H99A'");
            rec.Execute("INSERT INTO PUB.munmmf (mcno, \"last-rec-no\") VALUES (99, 0)");
            rec.Execute("INSERT INTO PUB.munocf (\"op-code\", \"full-name\") VALUES ('H99', 'Host test')");
            // Income code H99A is tied to balance type 9901 and to bank 99, which is seeded in exd
            // below.
            rec.Execute("INSERT INTO PUB.municf (code, \"desc-eng\", \"bmf-type\", vat, bank) VALUES ('H99A', 'Rates', 9901, 0, 99)");
        }
        using (var inc = StandInDb.Open("inc"))
        {
            inc.Execute("DELETE FROM PUB.muncmf WHERE acc = 990401");
            inc.Execute("DELETE FROM PUB.munbmf WHERE acc = 990401");
            inc.Execute("DELETE FROM PUB.muntyp WHERE \"bmf-type\" = 9901");
            // muntyp maps type 9901 back to receipt code H99A, which links the income code to the
            // consumer's balance row.
            inc.Execute("INSERT INTO PUB.muntyp (\"bmf-type\", \"des-eng\", \"rcpt-code\", \"dr-alloc\") VALUES (9901, 'Rates', 'H99A', '9900101')");
            inc.Execute("INSERT INTO PUB.muncmf (acc, name, active, balance, \"last-tdf\", \"last-thf\", company) VALUES (990401, 'Host Consumer', 1, 10, 0, 0, 0)");
            // The consumer owes 10 in a single 9901 balance row, the same amount the payment line
            // pays.
            inc.Execute("INSERT INTO PUB.munbmf (acc, type, bal, interest, collect, company) VALUES (990401, 9901, '10', '0', '0', 0)");
        }
        using (var exd = StandInDb.Open("exd"))
        {
            exd.Execute("DELETE FROM PUB.cshbnk WHERE bank = 99");
            exd.Execute("INSERT INTO PUB.cshbnk (bank, \"bnk-name\", \"bnk-gl-acct\") VALUES (99, 'Host bank', '9900900')");
        }

        var client = new Telvonex.Dalrofen.GrpcService.Receipting.ReceiptingService.ReceiptingServiceClient(host.Channel());
        // The RRN is "HRRN" plus the first 12 hex digits of a new GUID, 16 characters in all, so
        // each run looks up its own receipt.
        var rrn = "HRRN" + Guid.NewGuid().ToString("N")[..12];
        var created = await client.CreateOnlinePaymentAsync(new Telvonex.Dalrofen.GrpcService.Receipting.CreateOnlinePaymentRequest
        {
            ExternalReference = rrn,
            Lines = { new Telvonex.Dalrofen.GrpcService.Receipting.ReceiptLine
            {
                SequenceNumber = 1, IncomeCode = "H99A", Description = "Rates", Amount = new Money { Amount = "10.00", Currency = "ZWG" },
                Consumer = new Telvonex.Dalrofen.GrpcService.Receipting.ConsumerLine { AccountNumber = "990401" },
            } },
        });
        // The machine number is not part of the request; 99 comes from the host's configuration.
        Assert.Equal(99, created.MachineNumber);

        var found = await client.GetReceiptByRrnAsync(new Telvonex.Dalrofen.GrpcService.Receipting.GetReceiptByRrnRequest { Rrn = rrn });
        // Looking up by RRN must return the same receipt number, the total "10.00" and its one
        // line with code H99A.
        Assert.Equal((created.ReceiptNumber, "10.00", "H99A"), (found.ReceiptNumber, found.TotalAmount.Amount, found.Lines.Single().IncomeCode));
    }

    [Fact]
    public void Cheque_amount_is_labelled_with_the_receipt_currency()
    {
        // This test calls ReceiptMapper directly and never goes through the host or the database.
        var cheque = new Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting.ChequeDetails { ChequeNumber = "990001", BankName = "Host bank", ChequeDate = DateTime.Today, Amount = 10m };
        var response = Telvonex.Dalrofen.GrpcService.Services.Mappers.ReceiptMapper.ToProtoResponse(new Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting.Receipt
        {
            PaymentType = Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting.PaymentType.Cheque, CurrencyCode = "USD", GrandTotal = 10m, ChequeDetails = cheque,
        });
        // The cheque amount takes its currency from the receipt's CurrencyCode, "USD", and not
        // from the ZWG used elsewhere in these tests.
        Assert.Equal("USD", response.ChequeDetails.Amount.Currency);
    }
}
