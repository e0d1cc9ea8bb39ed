using System.Globalization;
using Dapper;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.Dalrofen.Contracts.Exceptions;
using Telvonex.Dalrofen.DI;
using Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting;
using Telvonex.Dalrofen.Modules.Receipting.Infrastructure.Outbox;
using Telvonex.Promun.Tests.StandIn;
using Xunit;
using ReceiptingApi = Telvonex.Dalrofen.Modules.Receipting.Extensions.Receipting;

namespace Telvonex.Promun.Tests.Receipting;

/// <summary>
/// Machine 16 / operator R16, account 1600001 with balance types 1601 (code R16A, "60;40") and 1602
/// (code R16B, "50") and account 1600002 (1601, "10"; 1602, "5"), paid in the order 1602, 1601 (inccof company 16); bank 16 with GL 1600900;
/// mun116 document type 1616; job 1616 (income code R16J, GL 1600201) and prepaid code R16P (GL 1600202). All of it is this file's own.
/// </summary>
public sealed class ReceiptingData
{
    /// <summary>
    /// Decimal account numbers are passed as SQL parameters; tests pass them to the API as strings.
    /// </summary>
    public const decimal Account = 1600001, Other = 1600002;

    /// <summary>
    /// xUnit constructs this once for the whole test class through IClassFixture, so the seed is
    /// shared by every test in it.
    /// </summary>
    public ReceiptingData()
    {
        using var rec = StandInDb.Open("rec");
        foreach (var table in new[] { "munrct", "munrctctr", "munmmf" })
            rec.Execute($"DELETE FROM PUB.{table} WHERE mcno = 16");
        rec.Execute("DELETE FROM PUB.munocf WHERE \"op-code\" = 'R16'");
        rec.Execute("DELETE FROM PUB.municf WHERE code IN ('R16A', 'R16B', 'R16J', 'R16P')");
        // The trailing comma in the pattern stops it matching other machines: a payload containing
        // "MachineNumber":160 fails because a 0, not a comma, follows 16.
        rec.Execute("DELETE FROM PUB.outbox_messages WHERE payload LIKE ?", new { p = "%\"MachineNumber\":16,%" });
        // Resets the machine's last receipt number to zero.
        rec.Execute("INSERT INTO PUB.munmmf (mcno, \"last-rec-no\") VALUES (16, 0)");
        rec.Execute("INSERT INTO PUB.munocf (\"op-code\", \"full-name\") VALUES ('R16', 'Receipting test')");
        rec.Execute("INSERT INTO PUB.municf (code, \"desc-eng\", \"bmf-type\", vat, bank) VALUES ('R16A', 'Rates', 1601, 0, 16), ('R16B', 'Refuse', 1602, 0, 16)");
        // The job code carries its ledger account in alloc, while the prepaid code has alloc 0 and
        // carries it in gl-alloc. The ledger legs the tests expect (1600201 and 1600202) come from
        // these two different columns.
        rec.Execute("INSERT INTO PUB.municf (code, \"desc-eng\", vat, bank, alloc, \"gl-alloc\") VALUES ('R16J', 'Job', 0, 16, 1600201, ''), ('R16P', 'Prepaid', 0, 16, 0, '1600202')");

        using var inc = StandInDb.Open("inc");
        foreach (var table in new[] { "muncmf", "munbmf", "munthf", "muntdf" })
            inc.Execute($"DELETE FROM PUB.{table} WHERE acc IN (?, ?)", new { Account, Other });
        inc.Execute("DELETE FROM PUB.munimf WHERE \"ref\" = 1616");
        // Job 1616 starts with a single 'I' record of 100; the job test later looks for a 'C'
        // record against it.
        inc.Execute("INSERT INTO PUB.munimf (\"ref\", \"i-or-c\", \"tot-amt\") VALUES (1616, 'I', 100)");
        inc.Execute("DELETE FROM PUB.muntyp WHERE \"bmf-type\" IN (1601, 1602)");
        inc.Execute("DELETE FROM PUB.inccof WHERE company = 16");
        inc.Execute("DELETE FROM PUB.incparm WHERE inclabel = 'mun116'");
        inc.Execute("INSERT INTO PUB.muntyp (\"bmf-type\", \"des-eng\", \"rcpt-code\", \"dr-alloc\") VALUES (1601, 'Rates', 'R16A', '1600101'), (1602, 'Refuse', 'R16B', '1600102')");
        // mun-bmf-ord '1602;1601' sets the order balance types are paid in: 1602 first, then 1601.
        inc.Execute("INSERT INTO PUB.inccof (company, \"mun-bmf-ord\", \"mun-resid-cr\", \"mun-gl-iface\", \"mun-gl-online\") VALUES (16, '1602;1601', 1601, 1, 1)");
        inc.Execute("INSERT INTO PUB.incparm (inclabel, incvalue) VALUES ('mun116', ?)", new { v = "P,,,,,,,,,,1601,1616" });
        // Consumer balances equal their buckets: 150 = 60 + 40 + 50 for 1600001, and 15 = 10 + 5
        // for 1600002.
        inc.Execute("INSERT INTO PUB.muncmf (acc, name, active, balance, \"last-tdf\", \"last-thf\", company) VALUES (?, 'Receipting Consumer', 1, 150, 0, 0, 16), (?, 'Other Consumer', 1, 15, 0, 0, 16)", new { Account, Other });
        // Four distinct property names are needed because the ? marks bind by position, and
        // Account and Other are each used twice.
        inc.Execute("INSERT INTO PUB.munbmf (acc, type, bal, interest, collect, company) VALUES (?, 1601, '60;40', '0', '0', 16), (?, 1602, '50', '0', '0', 16), (?, 1601, '10', '0', '0', 16), (?, 1602, '5', '0', '0', 16)", new { a = Account, b = Account, Other, o = Other });

        using var exd = StandInDb.Open("exd");
        exd.Execute("DELETE FROM PUB.cshbnk WHERE bank = 16");
        exd.Execute("INSERT INTO PUB.cshbnk (bank, \"bnk-name\", \"bnk-gl-acct\") VALUES (16, 'Receipting bank', '1600900')");

        using var promun = StandInDb.Open("promun");
        // A base currency is added only when none exists, so one already present in the shared
        // database is left alone.
        if (promun.ExecuteScalar<long>("SELECT COUNT(*) FROM PUB.procur WHERE \"base\" = 'Y'") == 0)
            promun.Execute("INSERT INTO PUB.procur (\"cur-code\", \"description\", \"base\", \"rate\") VALUES ('ZWG', 'Zimbabwe Gold', 'Y', 1)");
    }
}

/// <summary>Receipting through the module's static entry point, with services registered as the program does (Telvonex.Promun.DI's auto-discovery).</summary>
public class ReceiptingTests(ReceiptingData _) : IClassFixture<ReceiptingData>
{
    /// <summary>
    /// Static, so one root provider, including its OutboxProcessor, serves every test in the class.
    /// </summary>
    static readonly IServiceProvider Root = Build();

    static IServiceProvider Build()
    {
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["Promun:Receipting:MachineNumber"] = "16",
            ["Promun:Receipting:OperatorCode"] = "R16"
        }).Build();
        var services = new ServiceCollection().AddLogging().AddSingleton<IConfiguration>(configuration);
        services.AddPromunSdkWithAutoDiscovery(c => StandInDb.Apply(c), configuration);
        return services.BuildServiceProvider();
    }

    /// <summary>
    /// Each call returns the provider of a new scope, so scoped services are not shared between
    /// tests.
    /// </summary>
    static IServiceProvider Scope() => Root.CreateScope().ServiceProvider;

    /// <summary>Runs the outbox processor until the receipt's message is processed and the receipt posted; returns its ledger legs.</summary>
    static async Task<List<(decimal Account, decimal Amount)>> PostAsync(ReceiptResult result)
    {
        // The host's own processor (host tests) may take the message first; either way it gets posted.
        await Root.GetRequiredService<OutboxProcessor>().ProcessPendingAsync(default);
        using var rec = StandInDb.Open("rec");
        const string message = "SELECT message_status FROM PUB.outbox_messages WHERE correlation_id = ?";
        // Polls up to 100 times at 100 ms, about ten seconds, until the message keyed by the
        // receipt id reports Processed.
        for (var i = 0; i < 100 && rec.ExecuteScalar<string>(message, new { result.ReceiptId }) != "Processed"; i++) await Task.Delay(100);
        Assert.Equal("Processed", rec.ExecuteScalar<string>(message, new { result.ReceiptId }));
        // Checks that the lowest rec-status across the receipt's lines is P.
        Assert.Equal("P", rec.ExecuteScalar<string>("SELECT MIN(\"rec-status\") FROM PUB.munrct WHERE mcno = 16 AND recno = ?", new { result.ReceiptNo }));
        // The receipt's link-no is the key under which its ledger lines are written in igltdf.
        var saga = rec.ExecuteScalar<decimal>("SELECT MIN(\"link-no\") FROM PUB.munrct WHERE mcno = 16 AND recno = ?", new { result.ReceiptNo });

        using var exd = StandInDb.Open("exd");
        // Ordering by amount puts the negative credit legs first and the bank debit last, which is
        // the order the tests compare against.
        return exd.Query<(decimal Account, decimal Amount)>("SELECT \"acct-no\", amount FROM PUB.igltdf WHERE \"link-no\" = ? ORDER BY amount", new { saga }).ToList();
    }

    /// <summary>
    /// Parses a semicolon-separated bucket string with the invariant culture, for example "60;40" →
    /// [60, 40].
    /// </summary>
    static List<decimal> Buckets(string text) => text.Split(';').Select(s => decimal.Parse(s, CultureInfo.InvariantCulture)).ToList();

    [Fact]
    public async Task Cash_lump_sum_is_split_over_two_balances_by_priority_and_posts_balanced_ledger_lines()
    {
        var sp = Scope();
        // The 120 pays balance type 1602 first (50), leaving 70 for 1601; 150 is the amount
        // tendered.
        var result = await ReceiptingApi.CashPayment(16, "R16").AddAutoAllocationLine("1600001", 120m, "Lump sum").WithAmountTendered(150m).SaveAsync(sp);

        using var rec = StandInDb.Open("rec");
        var lines = rec.Query<(string Code, decimal Amount)>("SELECT code, amount FROM PUB.munrct WHERE mcno = 16 AND recno = ? ORDER BY \"seq-no\"", new { result.ReceiptNo }).ToList();
        Assert.Equal(new[] { ("R16B", 50m), ("R16A", 70m) }, lines);

        var legs = await PostAsync(result);

        using var inc = StandInDb.Open("inc");
        var balances = inc.Query<(int Type, string Bal)>("SELECT type, bal FROM PUB.munbmf WHERE acc = ? ORDER BY type", new { ReceiptingData.Account }).ToList();
        Assert.Equal(new[] { 30m, 0m }, Buckets(balances[0].Bal)); // 1601: 70 takes the oldest 40, then 30 of 60
        Assert.Equal(new[] { 0m }, Buckets(balances[1].Bal));       // 1602 paid first, in full
        // 150 − 120 = 30.
        Assert.Equal(30m, inc.ExecuteScalar<decimal>("SELECT balance FROM PUB.muncmf WHERE acc = ?", new { ReceiptingData.Account }));

        // Each balance type is credited to its dr-alloc account, and bank 16's ledger account is
        // debited with the full 120, so the legs sum to zero.
        Assert.Equal(new[] { (1600101m, -70m), (1600102m, -50m), (1600900m, 120m) }, legs);
        Assert.Equal(0m, legs.Sum(l => l.Amount));
    }

    [Fact]
    public async Task Lump_sum_split_before_a_regular_line_does_not_reuse_its_sequence_number()
    {
        // The 15 splits into two lines on 1600002 (5 to type 1602, then 10 to 1601) and the job
        // line adds a third, giving three lines that each need their own sequence number.
        var result = await ReceiptingApi.CashPayment(16, "R16").AddAutoAllocationLine("1600002", 15m, "Lump sum").AddJobLine("R16J", 1616, 30m, "Job").SaveAsync(Scope());

        using var rec = StandInDb.Open("rec");
        var sequences = rec.Query<int>("SELECT \"seq-no\" FROM PUB.munrct WHERE mcno = 16 AND recno = ?", new { result.ReceiptNo }).ToList();
        Assert.Equal(3, sequences.Distinct().Count());
    }

    [Fact]
    public async Task Job_and_prepaid_lines_credit_their_income_code_accounts_and_the_job_is_credited()
    {
        var sp = Scope();
        var result = await ReceiptingApi.CashPayment(16, "R16").AddJobLine("R16J", 1616, 30m, "Job").AddPrepaidLine("R16P", "M1616", 20m, "Prepaid").SaveAsync(sp);

        using var inc = StandInDb.Open("inc");
        // Saving the receipt writes a 'C' record of 30 against job 1616, with rep-no formed as
        // "16/<receipt number>".
        Assert.Equal(30m, inc.ExecuteScalar<decimal>("SELECT \"tot-amt\" FROM PUB.munimf WHERE \"ref\" = 1616 AND \"i-or-c\" = 'C' AND \"rep-no\" = ?", new { rep = $"16/{result.ReceiptNo}" }));

        var legs = await PostAsync(result);
        // 30 + 20 credited, and 50 debited to the bank's ledger account.
        Assert.Equal(new[] { (1600201m, -30m), (1600202m, -20m), (1600900m, 50m) }, legs);
    }

    [Fact]
    public async Task Receipt_is_found_by_its_rrn_and_by_its_reference()
    {
        var sp = Scope();
        // A new RRN on each run keeps the lookup from finding a receipt saved by an earlier run.
        var rrn = "RRN" + Guid.NewGuid().ToString("N")[..12];
        var saved = await ReceiptingApi.OnlinePayment(16, "R16", rrn).AddConsumerLine("R16A", "1600002", 10m, "Rates").SaveAsync(sp);

        var byRrn = await ReceiptingApi.GetReceiptByRrnAsync(rrn, sp);
        Assert.Equal((saved.ReceiptNo, 10m, "R16A"), (byRrn!.ReceiptNumber, byRrn.TotalAmount, byRrn.Lines.Single().IncomeCode));

        // The reference is built from the machine number, the receipt date and the receipt number,
        // and it must resolve to the same receipt.
        var reference = ReceiptingApi.GenerateReceiptReference(16, saved.ReceiptDate, saved.ReceiptNo);
        var byReference = await ReceiptingApi.GetReceiptByReferenceAsync(reference, sp);
        Assert.Equal((saved.ReceiptId, rrn), (byReference!.ReceiptId, byReference.Rrn));
    }

    [Fact]
    public async Task Unknown_account_is_refused_and_nothing_is_saved()
    {
        var sp = Scope();
        using var rec = StandInDb.Open("rec");
        // Counting machine 16's rows before and after shows that a refused receipt writes nothing.
        var before = rec.ExecuteScalar<long>("SELECT COUNT(*) FROM PUB.munrct WHERE mcno = 16");

        var ex = await Assert.ThrowsAsync<ReceiptValidationException>(() =>
            ReceiptingApi.CashPayment(16, "R16").AddConsumerLine("R16A", "1609999", 5m).SaveAsync(sp));
        // The message names the unknown account.
        Assert.Contains("1609999", ex.Message);
        Assert.Equal(before, rec.ExecuteScalar<long>("SELECT COUNT(*) FROM PUB.munrct WHERE mcno = 16"));
    }
}
