using Dapper;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Telvonex.Dalrofen.Modules.Debtors;
using Telvonex.Dalrofen.Shared.Connection;
using Telvonex.Promun.Tests.StandIn;
using Xunit;
using DebtorsApi = Telvonex.Dalrofen.Modules.Debtors.Extensions.Debtors;

namespace Telvonex.Promun.Tests.Debtors;

/// <summary>
/// Company 41 (accounts 41000xx, balance type 4101, data types 4101/4102) is this file's own: two
/// accounts with balances, history in periods 202501-202503 and open transactions in April 2025.
/// </summary>
public sealed class DebtorsData
{
    public const int Company = 41;
    public const decimal Acc1 = 4100001, Acc2 = 4100002;

    public DebtorsData()
    {
        using var inc = StandInDb.Open("inc");
        // Clearing company 41 in all four tables, plus the type and description rows, keeps reruns
        // from doubling the history and open lines the tests count.
        foreach (var table in new[] { "muncmf", "munbmf", "munthf", "muntdf" })
            inc.Execute($"DELETE FROM PUB.{table} WHERE \"company\" = ?", new { c = Company });
        inc.Execute("DELETE FROM PUB.muntyp WHERE \"bmf-type\" = 4101");
        inc.Execute("DELETE FROM PUB.muntdesc WHERE \"dt\" IN (4101, 4102)");
        inc.Execute("INSERT INTO PUB.muntyp (\"bmf-type\", \"des-eng\", \"age-limit\", \"arrear-occur\") VALUES (4101, 'Rates', 5, 1)");
        inc.Execute("INSERT INTO PUB.muntdesc (\"dt\", \"desc-eng\") VALUES (4101, 'Charge'), (4102, 'Payment')");
        // The bal column holds one amount per aging bucket, separated by semicolons, and muncmf's
        // balance is their sum. Acc1 gets 100+50+25 = 175 and Acc2 gets 30, with brought-forward
        // amounts of 40 and 0.
        foreach (var (acc, name, bal, bf) in new[] { (Acc1, "First Debtor", "100;50;25", 40m), (Acc2, "Second Debtor", "30", 0m) })
        {
            inc.Execute("INSERT INTO PUB.muncmf (\"acc\", \"name\", \"lang\", \"active\", \"print-acc\", \"balance\", \"company\") VALUES (?, ?, 'E', 1, 1, ?, ?)",
                new { acc, name, total = bal.Split(';').Sum(decimal.Parse), c = Company });
            inc.Execute("INSERT INTO PUB.munbmf (\"acc\", \"type\", \"bal\", \"bf-bal\", \"company\") VALUES (?, 4101, ?, ?, ?)", new { acc, bal, bf, c = Company });
        }
        // Acc1's history has charges of 100, 50 and 75 in periods 202501 to 202503 and a -25
        // payment in February; these periods are what the billing-period test reads back.
        foreach (var (date, amt, dt, period) in new[] { ("2025-01-10", 100m, 4101, 202501), ("2025-02-10", 50m, 4101, 202502), ("2025-02-20", -25m, 4102, 202502), ("2025-03-05", 75m, 4101, 202503) })
            inc.Execute("INSERT INTO PUB.munthf (\"acc\", \"tr-date\", \"ref\", \"amt\", \"dt\", \"bmf-type\", \"period\", \"company\") VALUES (?, ?, ?, ?, ?, 4101, ?, ?)",
                new { a = Acc1, d = DateTime.Parse(date), r = "H" + date, amt, dt, period, c = Company });
        // April's open lines: Acc1 is charged 60 and pays 20, and Acc2 is charged 30. Statements
        // dated in April read these rather than the history.
        foreach (var (acc, date, reference, amt, dt) in new[] { (Acc1, "2025-04-02", "INV4101", 60m, 4101), (Acc1, "2025-04-10", "RCT4101", -20m, 4102), (Acc2, "2025-04-03", "INV4102", 30m, 4101) })
            inc.Execute("INSERT INTO PUB.muntdf (\"acc\", \"tr-date\", \"ref\", \"amt\", \"dt\", \"bmf-type\", \"company\") VALUES (?, ?, ?, ?, ?, 4101, ?)",
                new { acc, d = DateTime.Parse(date), reference, amt, dt, c = Company });

        // Statements carry the base currency; add one only where the site has none flagged.
        using var promun = StandInDb.Open("promun");
        if (promun.ExecuteScalar<long>("SELECT COUNT(*) FROM PUB.procur WHERE \"base\" = 'Y'") == 0)
            promun.Execute("INSERT INTO PUB.procur (\"cur-code\", \"description\", \"base\", \"rate\") VALUES ('ZWG', 'Zimbabwe Gold', 'Y', 1)");
    }
}

/// <summary>
/// Debtors jobs through the module's static entry point, with services registered by the module's
/// registrar (as discovery does) on the stand-in.
/// </summary>
public class DebtorsTests(DebtorsData _) : IClassFixture<DebtorsData>
{
    /// <summary>
    /// Setting the company to 41 confines the module's queries to this file's rows. The provider
    /// comes from a created scope because ValidateScopes refuses scoped services such as
    /// IConnectionManager from the root.
    /// </summary>
    static IServiceProvider Services()
    {
        var config = StandInDb.Configuration();
        config.Company = DebtorsData.Company;
        var services = new ServiceCollection().AddLogging().AddSingleton(config)
            .AddSingleton<DatabaseSessionLimiter>().AddScoped<IConnectionManager, ConnectionManager>();
        new DebtorsServiceRegistrar().RegisterServices(services, new ConfigurationBuilder().Build());
        return services.BuildServiceProvider(new ServiceProviderOptions { ValidateScopes = true, ValidateOnBuild = true })
            .CreateScope().ServiceProvider;
    }

    [Fact]
    public async Task Enquiry_gives_the_history_within_the_dates_newest_first_and_age_buckets_summing_to_the_balance()
    {
        var sp = Services();
        var consumer = await DebtorsApi.Enquiry(DebtorsData.Acc1).GetConsumerAsync(sp);
        // 175 is muncmf's stored sum of Acc1's three buckets.
        Assert.Equal(("First Debtor", 175m, true), (consumer!.Name, consumer.Balance, consumer.IsActive));

        var history = await DebtorsApi.Enquiry(DebtorsData.Acc1).FromDate(new(2025, 2, 1)).ToDate(new(2025, 2, 28)).GetTransactionHistoryAsync(sp);
        // February holds only the 50 charge on the 10th and the -25 payment on the 20th, newest
        // first. Running balances of 50 then 25 show the total starts at zero at the range start
        // and leaves out January's 100.
        Assert.Equal(new DateTime[] { new(2025, 2, 20), new(2025, 2, 10) }, history.Select(h => h.Date));
        Assert.Equal(new[] { 25m, 50m }, history.Select(h => h.RunningBalance));
        Assert.Equal("Payment", history[0].Description);

        // With only an upper date, history runs from the earliest line, so up to 31 January it is
        // the single 100 charge.
        var upToJanuary = await DebtorsApi.Enquiry(DebtorsData.Acc1).ToDate(new(2025, 1, 31)).GetTransactionHistoryAsync(sp);
        Assert.Equal(100m, Assert.Single(upToJanuary).Amount);

        var age = await DebtorsApi.Enquiry(DebtorsData.Acc1).GetAgeAnalysisAsync(sp);
        // The buckets come out in bal's stored order (100;50;25) as current, 30 and 60 days; with
        // the rest zero they sum to the 175 balance.
        Assert.Equal((100m, 50m, 25m), (age.Current, age.Days30, age.Days60));
        Assert.Equal(consumer.Balance, age.Current + age.Days30 + age.Days60 + age.Days90 + age.Days120 + age.Days120Plus);
        Assert.Equal(consumer.Balance, age.Total);
        // The one balance type, 4101, gives a single service-type row carrying the full 175.
        Assert.Equal(175m, Assert.Single(await DebtorsApi.Enquiry(DebtorsData.Acc1).GetAgeAnalysisByServiceTypeAsync(sp)).Total);

        // The other enquiries run on the stand-in; this account has none of their rows.
        var enquiry = DebtorsApi.Enquiry(DebtorsData.Acc1);
        Assert.Empty(await enquiry.GetInvoicesAsync(sp));
        Assert.Empty(await enquiry.GetUnpostedReceiptsAsync(sp));
        Assert.Empty(await enquiry.GetLinkedAccountsAsync(sp));
        Assert.Empty(await enquiry.GetAttorneyHistoryAsync(sp));
    }

    [Fact]
    public async Task Billing_periods_come_from_the_history_file_latest_first()
    {
        var sp = Services();
        // The latest period is the highest in munthf, 202503, spanning the first to the last day
        // of March. Asking for two periods drops 202501.
        var latest = await DebtorsApi.GetLatestBillingPeriodAsync(sp);
        Assert.Equal((202503, new DateTime(2025, 3, 1), new DateTime(2025, 3, 31)), (latest!.Period, latest.StartDate, latest.EndDate));

        var periods = await DebtorsApi.GetBillingPeriodsAsync(sp, 2);
        Assert.Equal(new[] { 202503, 202502 }, periods.Select(p => p.Period));
    }

    [Fact]
    public async Task Statements_for_a_two_account_range_carry_each_accounts_lines_and_balances()
    {
        var sp = Services();
        // The range Acc1..Acc2 covers both seeded accounts, returned in account order.
        var statements = await DebtorsApi.StatementsForAccounts(DebtorsData.Acc1, DebtorsData.Acc2)
            .OnDate(new(2025, 4, 15)).GenerateAsync(sp);

        Assert.Equal(new[] { DebtorsData.Acc1, DebtorsData.Acc2 }, statements.Select(s => s.Consumer.AccountNumber));
        var first = statements[0];
        Assert.Equal(new[] { "INV4101", "RCT4101" }, first.Transactions.Select(t => t.Reference));
        // Running balances start from brought-forward: 40 + 60 = 100, then 100 - 20 = 80. Payments
        // are reported as a positive 20, while TotalDue is the account's 175 balance, not the 80
        // the lines reach.
        Assert.Equal(new[] { 100m, 80m }, first.Transactions.Select(t => t.RunningBalance));
        Assert.Equal((40m, 60m, 20m, 175m), (first.Balances.BroughtForward, first.Balances.CurrentCharges, first.Balances.PaymentsReceived, first.Balances.TotalDue));
        Assert.Equal((202504, "First Debtor"), (first.Header.Period, first.Consumer.Name));
        // The currency code comes from procur's base row, which DebtorsData adds when none is
        // flagged.
        Assert.False(string.IsNullOrEmpty(first.Header.CurrencyCode));
        Assert.Equal(30m, statements[1].Balances.TotalDue);

        // A closed period (in the history file) takes that period's history lines.
        var march = await DebtorsApi.StatementsForAccounts(DebtorsData.Acc1, DebtorsData.Acc1).OnDate(new(2025, 3, 31)).GenerateAsync(sp);
        Assert.Equal(75m, Assert.Single(Assert.Single(march).Transactions).Amount);
    }

    [Fact]
    public async Task Invoice_holds_the_one_transaction_and_the_accounts_balance()
    {
        var invoice = await DebtorsApi.Invoice(DebtorsData.Acc1).ForTransaction(new(2025, 4, 2), "INV4101")
            .OnDate(new(2025, 4, 5)).GenerateAsync(Services());

        Assert.Equal(60m, Assert.Single(invoice.Transactions).Amount);
        // The due date is one month after the invoice date, 5 April to 5 May. Total due is again
        // the account balance of 175, not the 60 line.
        Assert.Equal((175m, new DateTime(2025, 5, 5)), (invoice.Balances.TotalDue, invoice.Header.DueDate));
    }

    [Fact]
    public async Task An_unknown_account_has_no_consumer_and_gets_no_invoice()
    {
        var sp = Services();
        // 4199999 has the company's 41 prefix but no muncmf row. The enquiry returns null, while
        // invoice generation throws instead of producing an empty invoice.
        Assert.Null(await DebtorsApi.Enquiry(4199999).GetConsumerAsync(sp));
        await Assert.ThrowsAsync<InvalidOperationException>(() =>
            DebtorsApi.Invoice(4199999).ForTransaction(new(2025, 4, 2), "INV4101").OnDate(new(2025, 4, 5)).GenerateAsync(sp));
    }
}
